/*
 * Runs a scripted camera sequence from animation events. Animation clips on this object call its
 * methods by name, and those methods flip text flags, play the next camera clip, or send messages
 * to scene objects. OnGUI reads the flags every frame to draw dialogue textures and the
 * trick/treat and friend/foe choice buttons, so a line stays on screen until a second toggle
 * clears it. Choices chain timed Invoke calls that either hand a level name to the fadeInOut
 * component on sceneFade or continue the camera path. Two static checkpoint flags let Start resume
 * at or past the bedroom door.
 */
using UnityEngine;

public class cameraAnimEvents : MonoBehaviour {

	/////
	// these are the lines the camera utters
	/////
	private bool _hey;
	private bool _cantFind;
	private bool _whereDid;
	private bool _iThinkISaw;
	private bool _theresADoorMonster;
	private bool _haveYouSeen_01;
	private bool _trickOrTreat;
	private bool _haveYouSeen_02;
	private bool _friendOrFoe;
	private bool _friendFoe;
	private bool _goIntoTheGardens;
	private bool _sheKnows;
	private bool _myTeddy;
	private bool _thankYou;
	private bool _wait;
	private bool _thisIsForYou;
	private bool _trick;
	private bool _treat;
	private bool _show_friendOrFoe;
	private bool _friend;
	private bool _foe;
	private bool _youLose;

	/// <summary>
	/// Drawn at their own pixel size: most sit 20 px in from the top-right corner, while
	/// tx_whereDid and both haveYouSeen lines sit at the top-left.
	/// </summary>
	public Texture2D tx_hey;
	public Texture2D tx_cantFind;
	public Texture2D tx_whereDid;
	public Texture2D tx_iThinkISaw;
	public Texture2D tx_theresADoorMonster;
	public Texture2D tx_haveYouSeen_01;
	public Texture2D tx_trick;
	public Texture2D tx_or;
	public Texture2D tx_treat;
	public Texture2D tx_haveYouSeen_02;
	public Texture2D tx_friendOrFoe;
	public Texture2D tx_friend;
	public Texture2D tx_foe;
	public Texture2D tx_goIntoTheGardens;
	public Texture2D tx_sheKnows;
	public Texture2D tx_myTeddy;
	public Texture2D tx_thankYou;
	public Texture2D tx_wait;
	public Texture2D tx_thisIsForYou;
	public Texture2D loseTexture;

	public AudioClip au_boo;
	public AudioClip au_friend;
	public AudioClip au_foe;

	public GameObject cam;
	public GameObject painting;
	public GameObject girl_heyhey;
	public GameObject secondFirefly;
	public GameObject bedroomDoor;
	public GameObject doorMonster;
	public GameObject wardrobe;
	public GameObject window;
	public GameObject box;
	public GameObject jellybeans;
	public GameObject mysterySound;
	public GameObject bedroomSound;
	public GameObject spiritParticles;
	public GameObject sceneFade;

	public bool animEvent = true;
	/// <summary>
	/// Stays true until either trick or treat is clicked, which hides both buttons so the choice
	/// can only be made once per scene load.
	/// </summary>
	bool _show_trickOrTreat = true;

	/// <summary>
	/// Static, so these keep their value when this scene is loaded again in the same run; Start
	/// reads them to skip ahead.
	/// </summary>
	static bool checkpoint_01;
	static bool checkpoint_02;

	/// <summary>
	/// Set by the ResetCameraFOV event and cleared by Update once the zoom-in is finished.
	/// </summary>
	bool _resetFOV;


	// Use this for initialization
	void Start () {
	
		// checkpoint_02 is tested first because Treat sets it after checkpoint_01, so the later
		// checkpoint wins; this branch replays Treat and Camera4 at once, without the 3 s wait.
		if (checkpoint_02)
		{
			bedroomDoor.SendMessage("ChangeTarget");
			bedroomDoor.SendMessage("AlertTheDoorMonster");
			ToggleAnimEvent ();
			animation.Play("camera_anim_04");
			bedroomSound.SendMessage("FadeIn");
			mysterySound.SendMessage("FadeOut");
			_treat = false;
			jellybeans.SendMessage("PlayEffect");
			doorMonster.animation.Play("doorMonster_youMayPass");
		} else if (checkpoint_01) {
			MoveToDoor();
		}
	}

	/////
	// update
	/////
	void Update () {
		

		// Narrows the field of view by one degree per frame until it is 38 or less, so the speed
		// depends on frame rate; from 60 it takes 22 frames, and a view already at or below 38 is
		// left as it is.
		if(_resetFOV)
		{
			if(cam.camera.fieldOfView > 38)
			{
				cam.camera.fieldOfView = cam.camera.fieldOfView - 1;
			} else {
				_resetFOV = false;
			}
		}
	}


	/////
	////////// clickable painting
	/////
	//called from cameraAnim_01
	void PaintingIsClickable()
	{
		painting.SendMessage("PaintingIsClickable");
	}


	/////
	////////// WOULD YOU HELP ME?
	/////

	// animation calls these events
	void ActivateGirlHey()
	{
		girl_heyhey.SetActive(true);
	}
	void DeActivateGirlHey()
	{
		girl_heyhey.SetActive(false);
	}
	
	// animation calls these events
	void Hey()
	{
		girl_heyhey.SendMessage("Hey");
	}
	void CantFindMyTeddySound()
	{
		girl_heyhey.SendMessage("CantFindMyTeddySound");
	}
	void IThinkISaw()
	{
		girl_heyhey.SendMessage("IThinkISaw");
	}


	/////
	////////////// IF YOU HELP ME, I'LL HELP YOU. 
	/////

	void PottedPlant_01_Complete()
	{
		animation.Play("camera_anim_02");
	}
	void FireflyToBedroom()
	{
		// Spawns the firefly at the camera's current position and rotation.
		Instantiate(secondFirefly, transform.position, transform.rotation);
	}
	void DoorIsClickable()
	{
		bedroomDoor.SendMessage("DoorIsClickable");
	}

	void Checkpoint_01()
	{
		// Being static, this makes a reload of the scene start from MoveToDoor instead of the
		// opening.
		checkpoint_01 = true;
	}

	/////
	////////// BEDROOM DOOR
	/////

	// you can lose dat teddy if u dont go b4 time runs out.
	// the camera moves towards the door and sets it as clickable.
	void MoveToDoor ()
	{
		animation.Play("camera_anim_03");
	}

	// the BLUE LIGHT will distract da door monster.
	void AlertTheDoorMonster()
	{
		bedroomDoor.SendMessage("AlertTheDoorMonster");
		doorMonster.SendMessage("AlertTheDoorMonster");
	}

	// you pick trick.
	void Trick()
	{
		// The scene change starts at 2 s, while OnGUI schedules Loser at 1.5 s, so the lose image
		// shows for about half a second before the fade begins.
		Invoke ("LoadSceneJo", 2.0f);
		doorMonster.animation.Play("doorMonster_fuckYou");
		bedroomDoor.SendMessage("DontAlertTheDoorMonster");
	}

	// you pick treat.
	void Treat()
	{
		// checkpoint_02 is set at once, so a reload even before Camera4 runs resumes past the
		// door.
		Invoke ("Camera4", 3.0f);
		jellybeans.SendMessage("PlayEffect");
		doorMonster.animation.Play("doorMonster_youMayPass");
		checkpoint_02 = true;
	}
	/// <summary>
	/// Shared by Treat's delayed call and by Start's checkpoint_02 path.
	/// </summary>
	void Camera4()
	{
		animation.Play("camera_anim_04");
		bedroomSound.SendMessage("FadeIn");
		mysterySound.SendMessage("FadeOut");
		_treat = false;

	}
	void ResetCameraFOV()
	{
		_resetFOV = true;
	}

	/////
	////// wardrobe and window are now clickable
	/////
	void MakeWardrobeAndWindowClickable()
	{
		wardrobe.SendMessage("MakeWardrobeAndWindowClickable");
		window.SendMessage("MakeWardrobeAndWindowClickable");
		box.SendMessage("MakeBoxClickable");
	}


	/////
	////// friend or foe
	/////
	void Friend()
	{
		// The friend button also schedules Loser at 1.5 s, so this ends the same way as Trick,
		// with a 3 s delay.
		Invoke ("LoadSceneJo", 3.0f);
		audio.PlayOneShot(au_friend);
	}

	void Foe()
	{
		// Timeline from the click: at 3 s the garden line appears, at 9 s SheKnows replaces it,
		// and at 14 s Camera5 plays. The garden text is only drawn inside OnGUI's friend/foe
		// block.
		Invoke ("SetFoeToTrue", 3.0f);
		Invoke ("SheKnows", 9.0f);
		audio.PlayOneShot(au_foe);
	}
	void SetFoeToTrue()
	{
		_foe = true;
		window.SendMessage("GoIntoTheGardens");

	}

	void SheKnows()
	{
		_foe = false;
		_sheKnows = true;
		Invoke ("Camera5", 5.0f);
	}

	void Camera5()
	{
		animation.Play("camera_anim_05");
		_sheKnows = false;
		_treat = false;
		// Replaces the Inspector reference with the spawned clone, looked up by name.
		spiritParticles = GameObject.Find ("spiritParticles(Clone)");
		spiritParticles.SendMessage("StopEffect");
	}

	void TheGreatOutdoors()
	{
		// levelToLoad and sceneEnding must be set before EndScene is sent so the fade knows which
		// scene comes next.
		fadeInOut fadeScript = (fadeInOut) sceneFade.GetComponent("fadeInOut");
		fadeScript.levelToLoad = "theGreatOutdoors";
		fadeScript.sceneEnding = true;
		sceneFade.SendMessage("EndScene");		
	}

	void Loser()
	{
		_youLose = true;
	}

	void LoadSceneJo()
	{
		fadeInOut fadeScript = (fadeInOut) sceneFade.GetComponent("fadeInOut");
		fadeScript.levelToLoad = "skeletonJo";
		fadeScript.sceneEnding = true;
		sceneFade.SendMessage("EndScene");
	}

	void OnGUI () 
	{
		// A clear background makes the buttons show only their textures.
		GUI.backgroundColor = Color.clear;
		
		
		// this the animation event for displaying text
		if (animEvent) 
		{
		}
		if (_hey) {
			// Right-aligned: on a 1280 px wide screen, a 400 px texture gets x = 1280 - 400 - 20 =
			// 860.
			GUI.DrawTexture(new Rect(Screen.width - tx_hey.width - 20, 20, tx_hey.width, tx_hey.height), tx_hey);
		}
		
		if (_cantFind) {
			GUI.DrawTexture(new Rect(Screen.width - tx_cantFind.width - 20, 20, tx_cantFind.width, tx_cantFind.height), tx_cantFind);
		}
		
		if (_whereDid) {
			GUI.DrawTexture(new Rect(20, 20, tx_whereDid.width, tx_whereDid.height), tx_whereDid);
		}
		
		if (_iThinkISaw) {
			GUI.DrawTexture(new Rect(Screen.width - tx_iThinkISaw.width - 20, 20, tx_iThinkISaw.width, tx_iThinkISaw.height), tx_iThinkISaw);
		}
		
		if (_theresADoorMonster) {
			GUI.DrawTexture(new Rect(Screen.width - tx_theresADoorMonster.width - 20, 20, tx_theresADoorMonster.width, tx_theresADoorMonster.height), tx_theresADoorMonster);
		}
		
		if (_haveYouSeen_01) {
			GUI.DrawTexture(new Rect(20, 20, tx_haveYouSeen_01.width, tx_haveYouSeen_01.height), tx_haveYouSeen_01);
		}
		if (_trickOrTreat && _show_trickOrTreat)
		{
			// "or" is centered and trick and treat sit 50 px to its left and right. On 1280x720,
			// with "or" 100 px wide and trick 200 px wide, the trick button's x is 640 - 50 - 50 -
			// 200 = 340.
			GUI.DrawTexture(new Rect(Screen.width/2-tx_or.width/2, Screen.height/2-tx_or.height/2, tx_or.width, tx_or.height), tx_or);

			// GUI.Button returns true only in the frame it is clicked, so each branch runs once
			// per click.
			if (GUI.Button(new Rect(Screen.width/2-tx_or.width/2-50-tx_trick.width, Screen.height/2-tx_trick.height/2, tx_trick.width, tx_trick.height), tx_trick) )
			{
				Trick();
				_show_trickOrTreat = false;
				_trick = true;
				audio.PlayOneShot(au_boo);
				Invoke ("Loser", 1.5f);
			}
			if (GUI.Button(new Rect(Screen.width/2+tx_or.width/2+50, Screen.height/2-tx_treat.height/2, tx_treat.width, tx_treat.height), tx_treat) )
			{
				Treat();
				_show_trickOrTreat = false;
				_treat = true;
			}
		}
		
		if (_haveYouSeen_02) {
			GUI.DrawTexture(new Rect(20, 20, tx_haveYouSeen_02.width, tx_haveYouSeen_02.height), tx_haveYouSeen_02);
		}
		
		if (_friendOrFoe) {
			if (_show_friendOrFoe)
			{
				// The title sits just above the screen center, while the buttons below are drawn
				// only after Toggle_FriendFoe sets _friendFoe 4 s later.
				GUI.DrawTexture(new Rect(Screen.width/2-tx_friendOrFoe.width/2, Screen.height/2-tx_friendOrFoe.height, tx_friendOrFoe.width, tx_friendOrFoe.height), tx_friendOrFoe);
			}
			if (_friendFoe) {
				if (GUI.Button(new Rect(Screen.width/2-tx_friendOrFoe.width/2-tx_friend.width/2, Screen.height/2+tx_friend.height/2, tx_friend.width, tx_friend.height), tx_friend) )
				{
					Friend();
					_show_friendOrFoe = false;
					_friendFoe = false;
					_friend = true;
					Invoke ("Loser", 1.5f);
				}
				if (GUI.Button(new Rect(Screen.width/2+tx_friendOrFoe.width/2-tx_foe.width/2, Screen.height/2+tx_foe.height/2, tx_foe.width, tx_foe.height), tx_foe) )
				{
					Foe();
					_show_friendOrFoe = false;
					_friendFoe = false;
				}
			}
			if (_friend) {
			}
			if (_foe) {
				GUI.DrawTexture(new Rect(Screen.width - tx_goIntoTheGardens.width - 20, 20, tx_goIntoTheGardens.width, tx_goIntoTheGardens.height), tx_goIntoTheGardens);
			}
		}
		
		if (_sheKnows) {
			GUI.DrawTexture(new Rect(Screen.width - tx_sheKnows.width - 20, 20, tx_sheKnows.width, tx_sheKnows.height), tx_sheKnows);
		}
		
		if (_sheKnows) {
			GUI.DrawTexture(new Rect(Screen.width - tx_sheKnows.width - 20, 20, tx_sheKnows.width, tx_sheKnows.height), tx_sheKnows);
		}
		
		if (_myTeddy) {
			GUI.DrawTexture(new Rect(Screen.width - tx_myTeddy.width - 20, 20, tx_myTeddy.width, tx_myTeddy.height), tx_myTeddy);
		}
		
		if (_thankYou) {
			GUI.DrawTexture(new Rect(Screen.width - tx_thankYou.width - 20, 20, tx_thankYou.width, tx_thankYou.height), tx_thankYou);
		}
		
		if (_wait) {
			GUI.DrawTexture(new Rect(Screen.width - tx_wait.width - 20, 20, tx_wait.width, tx_wait.height), tx_wait);
		}
		
		if (_thisIsForYou) {
			GUI.DrawTexture(new Rect(Screen.width - tx_thisIsForYou.width - 20, 20, tx_thisIsForYou.width, tx_thisIsForYou.height), tx_thisIsForYou);
		}

		if (_youLose) {
			// A square the height of the screen, centered across it and 1% of the height from the
			// top.
			GUI.DrawTexture(new Rect(Screen.width/2-Screen.height/2, Screen.height/100, Screen.height, Screen.height), loseTexture);
		}
		
	}
	
	void ToggleAnimEvent()
	{
		if (animEvent) 
		{
			animEvent = false;
		} else {
			animEvent = true;
		}
	}
	/// <summary>
	/// Animation events call each Toggle_ method once to show its line and again to hide it.
	/// </summary>
	void Toggle_Hey()
	{
		if (_hey) 
		{
			_hey = false;
		} else {
			_hey = true;
		}
	}
	void Toggle_CantFind()
	{
		if (_cantFind) 
		{
			_cantFind = false;
		} else {
			_cantFind = true;
		}
	}
	void Toggle_WhereDid()
	{
		if (_whereDid) 
		{
			_whereDid = false;
		} else {
			_whereDid = true;
		}
	}
	void Toggle_IThinkISaw()
	{
		if (_iThinkISaw) 
		{
			_iThinkISaw = false;
		} else {
			_iThinkISaw = true;
		}
	}
	void Toggle_TheresADoorMonster()
	{
		if (_theresADoorMonster) 
		{
			_theresADoorMonster = false;
		} else {
			_theresADoorMonster = true;
		}
	}
	void Toggle_HaveYouSeen_01()
	{
		if (_haveYouSeen_01) 
		{
			_haveYouSeen_01 = false;
		} else {
			_haveYouSeen_01 = true;
			// Four seconds later Toggle_TrickOrTreat calls this again, which hides the line
			// through the first branch and shows the choice.
			Invoke ("Toggle_TrickOrTreat", 4.0f);
		}
	}
	void Toggle_TrickOrTreat()
	{
		Toggle_HaveYouSeen_01();
		if (_trickOrTreat) 
		{
			_trickOrTreat = false;
		} else {
			_trickOrTreat = true;
		}
	}
	void Toggle_HaveYouSeen_02()
	{
		if (_haveYouSeen_02) 
		{
			_haveYouSeen_02 = false;
		} else {
			_haveYouSeen_02 = true;
			// Hides itself after 4 s at the moment the friend/foe title appears; the buttons
			// follow 4 s after that, 8 s after this line was shown.
			Invoke ("Toggle_HaveYouSeen_02", 4.0f);
			Invoke ("Toggle_FriendOrFoe", 4.0f);
		}
	}
	void Toggle_FriendOrFoe()
	{
		if (_friendOrFoe) 
		{
			_friendOrFoe = false;
		} else {
			_friendOrFoe = true;
			// Reset on every opening so the title shows again even after a previous choice hid it.
			_show_friendOrFoe = true;
			Invoke ("Toggle_FriendFoe", 4.0f);
		}
	}
	void Toggle_FriendFoe()
	{
		if (_friendFoe) 
		{
			_friendFoe = false;
		} else {
			_friendFoe = true;
		}
	}
	void Toggle_GoInToTheGardens()
	{
		if (_goIntoTheGardens) 
		{
			_goIntoTheGardens = false;
		} else {
			_goIntoTheGardens = true;
		}
	}
	void Toggle_SheKnows()
	{
		if (_sheKnows) 
		{
			_sheKnows = false;
		} else {
			_sheKnows = true;
		}
	}
	void Toggle_MyTeddy()
	{
		if (_myTeddy) 
		{
			_myTeddy = false;
		} else {
			_myTeddy = true;
		}
	}
	void Toggle_ThankYou()
	{
		if (_thankYou) 
		{
			_thankYou = false;
		} else {
			_thankYou = true;
		}
	}
	void Toggle_Wait()
	{
		if (_wait) 
		{
			_wait = false;
		} else {
			_wait = true;
		}
	}
	void Toggle_ThisIsForYou()
	{
		if (_thisIsForYou) 
		{
			_thisIsForYou = false;
		} else {
			_thisIsForYou = true;
		}
	}
}
