/*
 * Turns animation events from the camera's clips into scene actions, such as playing the next
 * camera clip, one-shot sounds, messages to other objects and spawned prefabs. The Toggle_ methods
 * run a speech chain: each shows a caption texture that OnGUI draws every frame in the top-right
 * corner and hides the one before. Toggle_MyTeddy calls Toggle_ThankYou after 2 seconds, which
 * calls TurnAway 2 seconds later. While the reset flag is set, Update narrows the camera's field
 * of view.
 */
using UnityEngine;

public class cameraAnimEvents_02 : MonoBehaviour {
	private bool _myTeddy;
	private bool _thankYou;
	private bool _wait;
	private bool _thisIsForYou;
	public Texture2D tx_myTeddy;
	public Texture2D tx_thankYou;
	public Texture2D tx_wait;
	public Texture2D tx_thisIsForYou;
	public AudioClip au_myTeddy;
	public AudioClip au_wait;
	public AudioClip au_thisIsForYou;
	public GameObject cam;
	public GameObject sceneFade;
	public GameObject fadeOutMusic;
	public GameObject fadeInMusic;
	private bool _resetFOV;
	public AudioClip torchDropSound;
	public GameObject firstPath;
	public GameObject statue_01;
	public GameObject statue_02;
	public GameObject statue_03;
	public GameObject moonlight;
	public GameObject moonbeam;
	public AudioClip pdfSound;
	public GameObject girlWithBear;
	public GameObject gift;
	public GameObject TheGirl;
	public bool animEvent = true;		
	
	
	void Start () {
	}
	
	
	void Update () {
		// The field of view drops one degree per frame until it is 38 or less, so from 45 it takes
		// 7 frames and the speed depends on frame rate.
		if(_resetFOV){
			if(cam.camera.fieldOfView > 38){
				cam.camera.fieldOfView -= 1;
			}else{
				_resetFOV = false;	
			}
		}
	}
	
	void ResetCameraFOV(){
		_resetFOV = true;
	}
	
	void DropTorch () {
		audio.PlayOneShot(torchDropSound);
	}
	
	void MakeFirstPathClickable () {
		firstPath.SendMessage("makeClickable");
	}
	
	void Camera7 () {
		animation.Play("camera_anim_07");
	}
	
	void StatuesReady () {
		statue_01.SendMessage("StatueReady");
		statue_02.SendMessage("StatueReady");
		statue_03.SendMessage("StatueReady");
	}
	
	void Camera8a () {
		animation.Play("camera_anim_08_a");
	}
	
	void Camera8b () {
		animation.Play("camera_anim_08_b");
	}
	
	void Camera8c () {
		animation.Play("camera_anim_08_c");
	}
	
	void Camera9 () {
		animation.Play("camera_anim_09");
	}
	
	void SpawnMoonLight () {
		Instantiate(moonlight);
		Instantiate(moonbeam);
		// The prefab reference is swapped for the spawned instance, found by the name Unity gives
		// clones, so MakeMoonClickable messages the object in the scene and must come after this.
		moonlight = GameObject.Find ("moonLight(Clone)");
	}
	
	void PDFSound () {
		audio.PlayOneShot(pdfSound);
	}
	
	void MakeMoonClickable () {
		moonlight.SendMessage("MakeClickable");
	}
	
	void FadeMusic() {
		fadeOutMusic.SendMessage("FadeOut");
		fadeInMusic.SendMessage("FadeIn");
	}
	
	void TurnAway () {
		animation.Play("camera_anim_11");
	}
	
	void FadeGirlIn () {
		TheGirl.SendMessage("FadeIn");
	}
	
	void FadeGirlOut () {
		TheGirl.SendMessage("FadeOut");
	}
	
	void GiftMe () {
		Instantiate(gift);	
	}
	
	void OnGUI () {
		GUI.backgroundColor = Color.clear;

		if(animEvent){
		}
		if(_myTeddy){
			// Each caption is right-aligned with a 20-pixel margin, so on an 800-pixel-wide screen
			// a 200-pixel texture starts at x 580.
			GUI.DrawTexture(new Rect(Screen.width-tx_myTeddy.width - 20, 20, tx_myTeddy.width, tx_myTeddy.height), tx_myTeddy);
		
		}
		if(_thankYou){
			GUI.DrawTexture(new Rect(Screen.width-tx_thankYou.width - 20, 20, tx_thankYou.width, tx_thankYou.height), tx_thankYou);
		
		}
		if(_wait){
			GUI.DrawTexture(new Rect(Screen.width-tx_wait.width - 20, 20, tx_wait.width, tx_wait.height), tx_wait);
		
		}
		if(_thisIsForYou){
			GUI.DrawTexture(new Rect(Screen.width-tx_thisIsForYou.width - 20, 20, tx_thisIsForYou.width, tx_thisIsForYou.height), tx_thisIsForYou);
		
		}
	}
	
	void ToggleAnimEvent () {
		if(animEvent){
			animEvent = false;
		}else{
			animEvent = true;	
		}
	}
	
	void Toggle_MyTeddy () {
		if(_myTeddy){
			_myTeddy = false;
		}else{
			Instantiate(girlWithBear);
			// The spawned clone is looked up by name so that FadeGirlIn and FadeGirlOut reach this
			// instance.
			TheGirl = GameObject.Find ("c_girl_with_back(Clone)");
			audio.PlayOneShot(au_myTeddy);
			_myTeddy = true;		
			Invoke("Toggle_ThankYou",2);
		}
	}
	
	void Toggle_ThankYou () {
		if(_thankYou){
			_thankYou = false;
		}else{
			_thankYou = true;
			// This clears the previous caption so only one shows, as Toggle_Wait and
			// Toggle_ThisIsForYou also do.
			_myTeddy = false;
			Invoke("TurnAway",2);
		}	
	}
	
	void Toggle_Wait () {
		if(_wait){
			_wait = false;
		}else{
			audio.PlayOneShot(au_wait);
			_thankYou = false;
			_wait = true;
		}	
	}
	
	void Toggle_ThisIsForYou () {
		if(_thisIsForYou){
			_thisIsForYou = false;
		}else{
			audio.PlayOneShot(au_thisIsForYou);
			_wait = false;
			_thisIsForYou = true;
		}
	}
}
