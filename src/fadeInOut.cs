using UnityEngine;

/// <summary>
/// The scene's screen fader: it fades the scene in from black when the scene starts, and EndScene
/// fades it out to black over a second, then loads levelToLoad.
/// </summary>
public class fadeInOut : MonoBehaviour {
	public string levelToLoad;
	public bool sceneEnding;

	float alpha = 1.0f;
	Texture2D black = new Texture2D(1, 1) { name = "black" };

	void Update () {
		if (sceneEnding) {
			alpha += Time.deltaTime;
			if (alpha >= 1) {
				Application.LoadLevel(levelToLoad);
			}
		} else if (alpha > 0) {
			alpha -= Time.deltaTime;
		}
	}

	void EndScene () {
		sceneEnding = true;
	}

	void OnGUI () {
		if (alpha > 0) {
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);
		}
	}
}
