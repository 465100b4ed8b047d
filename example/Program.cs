// The engine's part for a run of the camera scripts: it lays out each scene as the engine would
// load it, and plays the animation events, waits, clicks and level loads typed on standard input.
using System;
using System.Reflection;
using UnityEngine;

public static class Program {
	static string shown = "";

	static Program () {
		Host.layOut = LayOut;
	}

	public static void Main () {
		for (string line = "load house"; line != null; line = Console.ReadLine()) {
			Do(line);
		}
	}

	// One input line, then its frames, writing what was drawn each time it changes.
	public static void Do (string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0;
		if (word.Length == 0) {
			return;
		} else if (word[0] == "wait") {
			seconds = float.Parse(word[1]);
		} else if (word[0] == "click") {
			Host.Click(float.Parse(word[1]), float.Parse(word[2]));
		} else if (word[0] == "load") {
			Application.LoadLevel(word[1]);
		} else {
			// An animation clip's event: a message to the camera.
			GameObject.Find("cam")?.SendMessage(word[0]);
		}
		float end = Host.time + seconds;
		do {
			Host.Frame();
			string drawn = string.Join("; ", Host.drawn);
			if (drawn != shown) {
				Console.WriteLine(Host.time.ToString("0.000") + " drew " + (drawn == "" ? "nothing" : drawn));
				shown = drawn;
			}
		} while (Host.time < end);
	}

	// The camera with its script, and an object, a blank texture or a clip for each public field of
	// the script, named after the field; house and theGreatOutdoors are the levels with a scene.
	public static void LayOut (string level) {
		if (level != "house" && level != "theGreatOutdoors") {
			return;
		}
		GameObject cam = new GameObject("cam");
		cam.AddComponent<Camera>();
		cam.AddComponent<Animation>();
		cam.AddComponent<AudioSource>();
		MonoBehaviour script = level == "house" ? cam.AddComponent<cameraAnimEvents>() : cam.AddComponent<cameraAnimEvents_02>();
		foreach (FieldInfo field in script.GetType().GetFields()) {
			// SpawnMoonLight and Toggle_MyTeddy find the clones of these two by these names.
			string name = field.Name == "moonlight" ? "moonLight" : field.Name == "girlWithBear" ? "c_girl_with_back" : field.Name;
			if (field.FieldType == typeof(GameObject)) {
				field.SetValue(script, GameObject.Find(name) ?? new GameObject(name));
			} else if (field.FieldType == typeof(Texture2D)) {
				field.SetValue(script, new Texture2D(300, 100) { name = name });
			} else if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(script, new AudioClip { name = name });
			}
		}
		GameObject.Find("sceneFade").AddComponent<fadeInOut>();
		if (level == "house") {
			GameObject.Find("doorMonster").AddComponent<Animation>();
			// Another part of the game spawns these; Camera5 finds them by this name.
			new GameObject("spiritParticles(Clone)");
		}
	}
}
