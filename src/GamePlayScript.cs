/*
 * Runs one level of a boat game in a Unity scene. Start (or ResetAll) reads the chosen boat and
 * trailer from PlayerPrefs, leaves those objects active, loads sounds, builds the game and coin
 * timers from per-level tables indexed by the scene index minus 3, and wires dialog events to the
 * button handlers below. Update keeps the camera's rotation matched to the boat or to Base, turns
 * Escape into a pause, and raycasts through hcamera to route taps on the result-screen objects.
 * SetGameOverWithCrash ends the level as a crash (0), a completion (1) or a time-up (2), scoring
 * the run and storing the results in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour
{
	/// <summary>
	/// Turned on by StartCameraHelp two seconds after Start begins.
	/// </summary>
	public GameObject CameraMovement;
	/// <summary>
	/// When true, the camera toggles also switch the RotatingArround component and isDockedInside,
	/// not just smooth follow.
	/// </summary>
	public bool isDocked=false;
	/// <summary>
	/// While true, Update copies Base's rotation onto MainCamera every frame, after any copy of the
	/// boat's rotation, so Base wins.
	/// </summary>
	public bool isDockedInside=false;
	public GameObject Base;
	public Vector3 OutsidePosition;
	public int AnimationMode;
	private GameTimer gameTimer;
	private GameObject prefab_timer;
	private GameObject prefab_game_timer;
	private GUISkin skin_font;
	public GameObject trailer1;
	
	/// <summary>
	/// These flags are static, so they keep their values across scene loads; ResetGame clears all
	/// three each time a level sets up.
	/// </summary>
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isCrashed;
	
	public GameObject selectedCar;
	public Camera MainCamera;
	private SmoothFollow smoothFollowScript;
	private Boat boat;
	
	private ArrayList cars_array;
	
	private int totalcash;
	private int totalcoins;
	
	private int highscore;
	private int level;
	private bool isGameStarted = false;
	
	private int totalCars = 5;
	
	/// <summary>
	/// The first f1 call delays the ignition sound by four seconds; PlayIgnition then clears this
	/// so later calls play it at once.
	/// </summary>
	public bool Car1Ignition=true;
	/// <summary>
	/// True while MainCamera sits at InsideCamera's position; the camera handlers flip it and
	/// Update reads it.
	/// </summary>
	public bool CameraClick=false;
	
	//dialogs
	private GamePauseDialog pauseDialog;
	private GameOverDialog gameOverDialog;
	private ConfirmationExitDialog exitDialog;
	private ConfirmationRestartDialog restartDialog;
	private GameGUI gameGUI;
	
	
	private SpritesheetAnimation lifebar;
	
	private Texture2D bg_transparent;
	/// <summary>
	/// Static, so it carries over between scenes: Start sets 5 for scene indices 9–13 and 3 for
	/// 14–23, and any other scene keeps whatever the last level left.
	/// </summary>
	public static int life=5;

	public GameObject loading;
	
	public GameObject CameraButton;
	
	//New variables
	public GameObject InsideCamera,GameOverDialogue;
	/// <summary>
	/// GameOverDialogue's SpriteRenderer shows one of these, picked by the outcome passed to
	/// SetGameOverWithCrash.
	/// </summary>
	public Sprite timeup,crashed,Completed;
	public GameObject Cashshow,Timeshow;
	public GameObject Mainmenu,Restart,Next;
	public Camera hcamera;
	/// <summary>
	/// Shown by CalculateMoney when it charges for a hit and hidden again by resetScale.
	/// </summary>
	public GameObject deductionMoney;
	
	/// <summary>
	/// Filled by Update's raycast each frame and then compared against the result-screen button
	/// objects.
	/// </summary>
	private RaycastHit hit;
	
	[HideInInspector]
	public static bool StopSteer = false;
	
	public GameObject leaderBoard;
	public GameObject submitScore;
	
	/// <summary>
	/// Every object tagged "trailers", found while still active so that the ones not chosen can be
	/// switched off afterwards.
	/// </summary>
	private GameObject[] Trailer;
	private GameObject selectedtrailer;
	private string selectedTrailername;
	
	public Camera Maincam;
	
	//audio clips
	private AudioClip sound_ignition;
	private AudioClip sound_win;
	private AudioClip sound_fail;
	private AudioClip sound_star;
	private AudioClip sound_touch;
	private AudioClip sound_crash;
	private AudioClip sound_coinMixer;
	private AudioClip gp_Sound;

	/// <summary>
	/// Runs near the end of Start and ResetAll, so totalcash ends up holding the stored "cash"
	/// value and not the "score" value read earlier there.
	/// </summary>
	private void ResetGame ()
	{
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;
		totalcash = PlayerPrefs.GetInt ("cash", 0);
		totalcoins = 0;
		isGameStarted = false;
	}
	
	/// <summary>
	/// Score of the last ended level; completion adds ten times this to the stored cash.
	/// </summary>
	int formula;
	
	/// <summary>
	/// Both time tables hold 20 entries and are read at the scene index minus 3, so only scene
	/// indices 3 to 22 have a row; scene 3 reads entry 0.
	/// </summary>
	private int[] Level_BestTime;
	
	/// <summary>
	/// Four times an entry here is the game timer's length; for scene 3 that is 4 × 30 = 120.
	/// </summary>
	private int[] Level_WorstTime;
		
	private int[] CoinDelay_Array;
	
	private Texture2D levelName;
	
	private GameObject coin;
	private CoinScript coinScript;
	
	/// <summary>
	/// Awake runs before Start, so Start always reads "boat1" as the selected boat, whatever an
	/// earlier scene stored.
	/// </summary>
	private void Awake ()
	{
		PlayerPrefs.SetString ("selected_car", "boat1");
        AnimationMode = 1;
	}
	
	/// <summary>
	/// Repeats most of Start's setup, with some differences: the title comes from "Namess/" on
	/// "Label1", "trailer1" stays on inside the loop, landscape orientation and the font size are
	/// set, gp_Sound is loaded and the device vibrates. It builds no GameGUI and does not wire a
	/// coin. Each call adds another AudioSource and SpritesheetAnimation to this object.
	/// </summary>
	public void ResetAll ()
	{
		PlayerPrefs.SetInt ("mode", 1);

        luggageColl.rotateCam = false;
		
        // A missing "trailer" key reads as 0, which gives "trailer0".
        selectedTrailername="trailer"+PlayerPrefs.GetInt("trailer").ToString();
        // The scene's build index; the level tables and PlayerPrefs keys below use level − 3, so
        // scene 5 is level slot 2.
        level = Application.loadedLevel;
		
		label = GameObject.Find("Label1");
		GUITexture _tex = (GUITexture)label.GetComponent (typeof(GUITexture));
		// For scene 5 this loads "Namess/l2".
		_tex.texture = (Texture)Resources.Load ("Namess/l" + (level - 3), typeof(Texture2D));
		
		Level_BestTime = new int[] {15, 18, 20, 23, 18, 18, 25, 20, 26, 19, 34, 42, 30, 42, 42, 32, 23, 28, 44, 34};
	
		Level_WorstTime = new int[] {30, 30, 30, 120, 60, 30, 50, 50, 55, 35, 50, 50, 60, 120, 120, 120, 60, 60, 120, 120};
		
		// Built next to the time tables with the same indexing. Start reads it for the coin's timer.
		CoinDelay_Array = new int[] {10, 10, 10, 10, 10, 17, 20, 17, 18, 15, 23, 21, 20, 21, 30, 35, 18, 20, 27, 27};
		
		string _tem = PlayerPrefs.GetString ("selected_car");
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		PlayerPrefs.SetFloat ("gametime", 2000);
		
		sound_ignition = (AudioClip)Resources.Load ("Sounds/car1", typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load ("Sounds/win", typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load ("Sounds/fail", typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load ("Sounds/star", typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load ("Sounds/click", typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load ("Sounds/crash", typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load ("Sounds/coins_mixdown5", typeof(AudioClip));
		gp_Sound = (AudioClip)Resources.Load ("Sounds/GP", typeof(AudioClip));
		
        Trailer = GameObject.FindGameObjectsWithTag("trailers");
        GameObject trailer0 = GameObject.Find("trailer0");
         
		// Hides every trailer except the selected one, then turns "trailer1" back on even when it
		// is not selected. GameObject.Find only finds active objects, so the selected trailer and
		// "trailer0" are looked up while they are still active.
		foreach (var _t in Trailer)
		{
			if (selectedTrailername == _t.name)
			{
				selectedtrailer = GameObject.Find(_t.name);
			}
			else
			{
				_t.SetActive(false);
                if (_t.name=="trailer1")
                {
                    _t.SetActive(true);
                }
			}
		}
		// Needs an active object tagged "trailers" whose name equals selectedTrailername; if none
		// matches, selectedtrailer keeps whatever value it already held.
		selectedtrailer.SetActive(true);
        if (PlayerPrefs.GetString("selected_car") == "boat1")
           {
               trailer0.SetActive(false);
           }

	
        // "trailer0" is hidden whatever the boat.
        trailer0.SetActive(false);
        
		// The boat must be active and tagged "Boats" to be found; if no name matches, selectedCar
		// keeps the object set in the Inspector.
		foreach (GameObject t in GameObject.FindGameObjectsWithTag ("Boats")) {
			if (t.name == _tem) {
				selectedCar = GameObject.Find (_tem);

			}
			
		}
		
		selectedCar.SetActive (true);
		// Moving onto the boat puts the AudioSource added next at the boat's spot; that source
		// uses linear rolloff.
		transform.position = selectedCar.transform.position;
		
		this.transform.gameObject.AddComponent (typeof(AudioSource));
		this.transform.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
		
		cars_array = new ArrayList ();
		
		// Overwritten by ResetGame further down with the stored "cash".
		totalcash = PlayerPrefs.GetInt ("score", 0);
		
		totalcoins = 0;
		
		PlayerPrefs.SetInt ("car1", 1);
		
		// A template object: CreateTimer copies it, and lifebar.Animate receives it directly.
		prefab_timer = new GameObject ("Timer");
		prefab_timer.AddComponent<Timer> ();
		
		
		
		prefab_game_timer = new GameObject ("GameTimer");
		prefab_game_timer.AddComponent<GameTimer> ();
		
		// The copy is made before the template is deactivated two lines down, so the game timer
		// stays active; it does not count until f2 calls StartTime.
		gameTimer = CreateGameTimer (4 * Level_WorstTime [level - 3]);
		
		prefab_game_timer.SetActive (false);
		prefab_timer.SetActive (false);
		
		//game over dialog

		gameOverDialog = new GameOverDialog ();
		gameOverDialog.Button_Restart_OnClick += Button_Restart_OnClick;
		gameOverDialog.Button_MainMenu_OnClick += Button_MainMenu_OnClick;
		gameOverDialog.Button_Next_OnClick += Button_Next_OnClick;
		gameOverDialog.Audio_Star += Audio_Star;
		
		pauseDialog = new GamePauseDialog ();
		pauseDialog.Button_Restart_OnClick += Button_Restart_OnClick;
		pauseDialog.Button_Resume_OnClick += Button_Resume_OnClick;
		pauseDialog.Button_MainMenu_OnClick += Button_MainMenu_OnClick;
		
		exitDialog = new ConfirmationExitDialog ();
		exitDialog.Exit_Button_Yes_OnClick += Exit_Button_Yes_OnClick;
		exitDialog.Exit_Button_No_OnClick += Exit_Button_No_OnClick;
		
		restartDialog = new ConfirmationRestartDialog ();
		restartDialog.Restart_Button_Yes_OnClick += Restart_Button_Yes_OnClick;
		restartDialog.Restart_Button_No_OnClick += Restart_Button_No_OnClick;
		
		this.transform.gameObject.AddComponent<SpritesheetAnimation>();
		
		lifebar = (SpritesheetAnimation)this.transform.gameObject.GetComponent("SpritesheetAnimation");

		// The life bar stays hidden until DecreaseLife animates it.
		lifebar.SetActive(false);
		
		// Scene indices 9–13 give 5 lives and 14–23 give 3; for example, scene 15 starts with 3.
		if (level > 8 && level <= 23)
        {
			life = 5;
            if (level > 13)
            {
                life = 3;
            }	
		}
		
		bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
		
		skin_font = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Menu", typeof(GUISkin));

		
		ResetGame ();
		
		this.transform.tag = "GamePlay";

		// Scales the label font to screen height through UtilsGame.getY.
		skin_font.label.fontSize = (int) UtilsGame.getY (20.0f);
		
		// Rescales x by 480/800 and then by the screen aspect, evaluated left to right in float: x
		// = 10 on a 1600×900 screen gives 10 × 480 / 800 × 1600 / 900 ≈ 10.67.
		float temX = loading.transform.localPosition.x * 480/800 * Screen.width/Screen.height;
		
		loading.transform.localPosition = new Vector3(temX, loading.transform.localPosition.y, loading.transform.localPosition.z);

        trailer1.SetActive(true);

        Handheld.Vibrate();
        
	}
	
	/// <summary>
	/// Waits two seconds of scaled time, so a zero timeScale would hold it back, then switches on
	/// CameraMovement.
	/// </summary>
	private IEnumerator StartCameraHelp()
    {
        yield return new WaitForSeconds(2.0f);
        CameraMovement.SetActive(true);

    }

	// Use this for initialization
	private void Start ()
	{
        // Start differs from ResetAll in that it also builds the GameGUI used by OnGUI and hooks
        // up the level's coin; OnGUI needs Start to have run first.
        StartCoroutine(StartCameraHelp());
		// The camera button's touch event runs the same toggle as MyCameraButtonClicked.
		CameraButton.GetComponent<DialogButton>().TouchDown_Click_Event += (Sender) => {
			CameraButtonClickListener(Sender);
		};
		PlayerPrefs.SetInt ("mode", 1);
        selectedTrailername="trailer"+PlayerPrefs.GetInt("trailer").ToString();
        level = Application.loadedLevel;
		
		// Replaces whatever label was set in the Inspector; LoadHintDialog later moves this
		// object.
		label= GameObject.Find("Label");
		GUITexture _tex = (GUITexture)label.GetComponent(typeof(GUITexture));
        _tex.texture = (Texture)Resources.Load("Names/l"+(level-3),typeof(Texture2D));
		
		Level_BestTime = new int[] {15, 18, 20, 23, 18, 18, 25, 20, 26, 19, 34, 42, 30, 42, 42, 32, 23, 28, 44, 34};
	
		Level_WorstTime = new int[] {30, 30, 30, 120, 60, 30, 50, 50, 55, 35, 50, 50, 60, 120, 120, 120, 60, 60, 120, 120};
		
		CoinDelay_Array = new int[] {10, 10, 10, 10, 10, 17, 20, 17, 18, 15, 23, 21, 20, 21, 30, 35, 18, 20, 27, 27};

        levelName = (Texture2D)Resources.Load("Names/l" + (level-3), typeof(Texture2D));
		
		string _tem = PlayerPrefs.GetString ("selected_car");
		
		
		
		
		PlayerPrefs.SetFloat ("gametime", 2000);
		
		sound_ignition = (AudioClip)Resources.Load ("Sounds/car1", typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load ("Sounds/win", typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load ("Sounds/fail", typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load ("Sounds/star", typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load ("Sounds/click", typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load ("Sounds/crash", typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load ("Sounds/coins_mixdown5", typeof(AudioClip));
         
        Trailer = GameObject.FindGameObjectsWithTag("trailers");
        GameObject trailer0 = GameObject.Find("trailer0");
        
		// Unlike ResetAll, this loop leaves "trailer1" off when it is not selected; the last line
		// of Start switches it back on.
		foreach (var _t in Trailer)
		{
			if (selectedTrailername == _t.name)
			{
				selectedtrailer = GameObject.Find(_t.name);
			}
			else
			{
				_t.SetActive(false);
			}
		}
		// Awake has stored "boat1", so the check below normally passes and "trailer0" is hidden.
		selectedtrailer.SetActive(true);

        if (PlayerPrefs.GetString("selected_car") == "boat1")
           {
               trailer0.SetActive(false);
           }
	
		
		foreach (GameObject t in GameObject.FindGameObjectsWithTag ("Boats")) {
			if (t.name == _tem) {
				selectedCar = GameObject.Find (_tem);

			}
			
		}
		
		selectedCar.SetActive (true);
		
		transform.position = selectedCar.transform.position;
		
		this.transform.gameObject.AddComponent (typeof(AudioSource));
		this.transform.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
		
		cars_array = new ArrayList ();
		
		totalcash = PlayerPrefs.GetInt ("score", 0);
		
		totalcoins = 0;
		
		PlayerPrefs.SetInt ("car1", 1);
		
		prefab_timer = new GameObject ("Timer");
		prefab_timer.AddComponent<Timer> ();
		
		
		
		
		
		prefab_game_timer = new GameObject ("GameTimer");
		prefab_game_timer.AddComponent<GameTimer> ();
		// The game timer is built here, but only f2 starts it, and PauseGame and ResumeGame act on
		// it.
		gameTimer = CreateGameTimer (4 * Level_WorstTime [level - 3]);
		prefab_game_timer.SetActive (false);
		prefab_timer.SetActive (false);
		
		//game over dialog

		gameOverDialog = new GameOverDialog ();
		gameOverDialog.Button_Restart_OnClick += Button_Restart_OnClick;
		gameOverDialog.Button_MainMenu_OnClick += Button_MainMenu_OnClick;
		gameOverDialog.Button_Next_OnClick += Button_Next_OnClick;
		gameOverDialog.Audio_Star += Audio_Star;
		
		
		pauseDialog = new GamePauseDialog ();
		pauseDialog.Button_Restart_OnClick += Button_Restart_OnClick;
		pauseDialog.Button_Resume_OnClick += Button_Resume_OnClick;
		pauseDialog.Button_MainMenu_OnClick += Button_MainMenu_OnClick;
	

		exitDialog = new ConfirmationExitDialog ();
		exitDialog.Exit_Button_Yes_OnClick += Exit_Button_Yes_OnClick;
		exitDialog.Exit_Button_No_OnClick += Exit_Button_No_OnClick;
		
		restartDialog = new ConfirmationRestartDialog ();
		restartDialog.Restart_Button_Yes_OnClick += Restart_Button_Yes_OnClick;
		restartDialog.Restart_Button_No_OnClick += Restart_Button_No_OnClick;
		
		
		// The only GameGUI instance; its pause button is one of the two ways into
		// MainMenu_Button_Pause_OnClick, the other being Escape in Update.
		gameGUI = new GameGUI ();
		gameGUI.MainMenu_Button_Pause_OnClick += MainMenu_Button_Pause_OnClick;
		
		// The level's coin reports its pick-up to Coin_Tick and hides itself after the level's coin
		// delay.
		coinScript = (CoinScript)FindObjectOfType (typeof(CoinScript));
		// With no CoinScript in the scene, totalcoins stays 0 and the box rewards in
		// SetGameOverWithCrash are never granted.
		if (coinScript) {
			coinScript.Coin_Tick += Coin_Tick;
			// The coin timer is copied from the now-deactivated template; scene 8 reads slot 5 and
			// gets 17.
			coinScript.SetTimer (CreateTimer (CoinDelay_Array [level - 3]));
		}
		
		this.transform.gameObject.AddComponent<SpritesheetAnimation>();
		
		lifebar = (SpritesheetAnimation)this.transform.gameObject.GetComponent("SpritesheetAnimation");
		
		lifebar.SetActive(false);
		
		if (level > 8 && level <= 23)
        {
			life = 5;
            if (level > 13)
            {
                life = 3;
            }	
		}

		bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
		
		skin_font = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		
		ResetGame ();
		
		this.transform.tag = "GamePlay";
		
		float temX = loading.transform.localPosition.x * 480/800 * Screen.width/Screen.height;
		
		loading.transform.localPosition = new Vector3(temX, loading.transform.localPosition.y, loading.transform.localPosition.z);

        // Ensures "trailer1" ends active even after the loop above switched it off.
        trailer1.SetActive(true);
	}
	
	/// <summary>
	/// Returns from the inside view to the follow camera; does nothing when CameraClick is already
	/// false.
	/// </summary>
	public void CameraChange()
	{
		if(CameraClick == true)
		{
			isDockedInside=false;
			MainCamera.SendMessage("EnableSmoothFollow");
			MainCamera.GetComponent<RotatingArround>().enabled = true;
			CameraClick = false;
		}
	}
	
	/// <summary>
	/// Moves to the inside view and sets isDockedInside, so Update then copies Base's rotation;
	/// does nothing if already inside.
	/// </summary>
	public void InsideViewSwitchOn()
	{
		if(CameraClick==false)
		{
			isDockedInside=true;	
			MainCamera.transform.position = InsideCamera.transform.position;
			MainCamera.SendMessage("DisableSmoothFollow");
			MainCamera.GetComponent<RotatingArround>().enabled = false;
			CameraClick = true;
		} 
	}
	
	/// <summary>
	/// Toggles the inside view. When undocked only smooth follow changes, and Update then copies
	/// the boat's rotation each frame; when docked it also toggles RotatingArround and
	/// isDockedInside.
	/// </summary>
	public void MyCameraButtonClicked()
	{
		if(isDocked==false)
		{
			if(CameraClick == false)
			{
				MainCamera.transform.position = InsideCamera.transform.position;
				MainCamera.SendMessage("DisableSmoothFollow");
				CameraClick = true;
			}
			else
			{
				MainCamera.SendMessage("EnableSmoothFollow");
				CameraClick = false;
			}
		}
		else if(isDocked==true)
		{
			if(CameraClick == false)
			{
				isDockedInside=true;
				MainCamera.transform.position = InsideCamera.transform.position;
				MainCamera.SendMessage("DisableSmoothFollow");
				MainCamera.GetComponent<RotatingArround>().enabled = false;
				CameraClick = true;
			}
			else
			{
				isDockedInside=false;
				MainCamera.SendMessage("EnableSmoothFollow");
				MainCamera.GetComponent<RotatingArround>().enabled = true;
				CameraClick = false;
			}
		}
	}
	
	/// <summary>
	/// Same as MyCameraButtonClicked; the camera button raises it.
	/// </summary>
	public void CameraButtonClickListener(GameObject Sender)
	{
		// Sender is not read; the branches match MyCameraButtonClicked exactly.
		if(isDocked==false)
		{
			if(CameraClick == false)
			{
				MainCamera.transform.position = InsideCamera.transform.position;
				MainCamera.SendMessage("DisableSmoothFollow");
				CameraClick = true;
			}
			else
			{
				MainCamera.SendMessage("EnableSmoothFollow");
				CameraClick = false;
			}
		}
		else if(isDocked==true)
		{
			if(CameraClick == false)
			{
				isDockedInside=true;
				MainCamera.transform.position = InsideCamera.transform.position;
				MainCamera.SendMessage("DisableSmoothFollow");
				MainCamera.GetComponent<RotatingArround>().enabled = false;
				CameraClick = true;
			}
			else
			{
				isDockedInside=false;
				MainCamera.SendMessage("EnableSmoothFollow");
				MainCamera.GetComponent<RotatingArround>().enabled = true;
				CameraClick = false;
			}		
		}
	}
	
	/// <summary>
	/// Five seconds in total: it turns smooth follow off after three and turns RotatingArround on
	/// two seconds after that.
	/// </summary>
	IEnumerator Disable_SFforDock()
	{
		yield return new WaitForSeconds(3);
		MainCamera.SendMessage("DisableSmoothFollow");
		
		yield return new WaitForSeconds(2);
		MainCamera.GetComponent<RotatingArround>().enabled = true;
	}
	
	private void FixedUpdate ()
	{
		
	}
	
	/// <summary>
	/// Hands control back after a start: the ignition sound (delayed on the first call),
	/// isGameStarted false to the CarController, then the game timer resumes.
	/// </summary>
	public void f1()
	{
		if(Car1Ignition==true)
		StartCoroutine(PlayIgnition());
		else
		GetComponent<AudioSource>().PlayOneShot (sound_ignition);
		
		selectedCar.GetComponent("CarController").SendMessage("isGameStarted",false);
		
		ResumeGame ();
	}
	
	/// <summary>
	/// Clears Car1Ignition only after the delay, so a second f1 within those four seconds starts
	/// another delayed sound.
	/// </summary>
	private IEnumerator PlayIgnition()
	{
		yield return new WaitForSeconds(4);
		GetComponent<AudioSource>().PlayOneShot (sound_ignition);
		Car1Ignition=false;
	}
	
	/// <summary>
	/// Lets the boat drive, allows pausing from now on, and starts the game timer built in Start.
	/// </summary>
	private void f2 ()
	{
		selectedCar.GetComponent("CarController").SendMessage("isGameStarted",true);

		isGameStarted = true;
		gameTimer.StartTime ();
	}
	
	/// <summary>
	/// The coin reports a running count, so this replaces totalcoins rather than adding to it.
	/// </summary>
	private void Coin_Tick (int coins)
	{
		totalcoins = coins;
		
	}
	
	private void Audio_Star ()
	{
		GetComponent<AudioSource> ().PlayOneShot (sound_star);
	}
	
	/// <summary>
	/// Only scene indices 9–23 use lives. Each call takes one and plays the bar animation; it
	/// returns true once none are left. Starting from 3 lives, the third call returns true, and
	/// later calls return true without animating.
	/// </summary>
	private bool DecreaseLife ()
	{
		if (level > 8 && level <= 23)
        {
			if (life > 0)
			{
				life--;
				lifebar.Animate(4, prefab_timer);
			}
			
			if (life <= 0)
			{
				return true;
			}	
		}
		
		return false;
	}

	/// <summary>
	/// The scene named "Level10" leads back to the main menu; any other scene loads the next build
	/// index.
	/// </summary>
	private void Button_Next_OnClick ()
	{
		loading.SetActive(true);
		
		Play_ButtonClickSound ();
		
		gameOverDialog.Hide ();
		
		if (Application.loadedLevelName == "Level10")
        {
			Application.LoadLevel("MainMenuScene");
		}
		else
        {
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		
	}
	
	/// <summary>
	/// After game over it reloads the scene straight away; mid-game it swaps the pause dialog for
	/// the restart confirmation.
	/// </summary>
	private void Button_Restart_OnClick ()
	{
		Play_ButtonClickSound ();
		
		if (isGameOver)
		{	
			loading.SetActive(true);
			
			gameOverDialog.Hide ();
			// Uses the game timer built in Start.
			gameTimer.Pause ();
			StopGameObjects (false);
			Application.LoadLevel (Application.loadedLevel);
		} 
		else
		{
			restartDialog.Show();
			pauseDialog.Hide();
		}
	}
	
	/// <summary>
	/// Reloads without unpausing; the new scene runs Start again and ResetGame clears the static
	/// flags.
	/// </summary>
	private void Restart_Button_Yes_OnClick ()
	{
		loading.SetActive(true);
		
		Play_ButtonClickSound ();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	private void Restart_Button_No_OnClick ()
	{
		Play_ButtonClickSound ();
		restartDialog.Hide();
		pauseDialog.Show();
	}
	
	/// <summary>
	/// After game over it goes to scene 0; mid-game it swaps the pause dialog for the exit
	/// confirmation.
	/// </summary>
	private void Button_MainMenu_OnClick ()
	{
		Play_ButtonClickSound ();
		
		if (isGameOver)
		{
			loading.SetActive(true);
			
			// A "rateus" value of -1 stops the count; any other value goes up by one on each exit
			// to the menu.
			if (PlayerPrefs.GetInt ("rateus", 0) != -1)
            {
				PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus", 0) + 1);
			}
			
			PlayerPrefs.SetInt("ad_flag",2);
			PlayerPrefs.Save ();
			
			Application.LoadLevel (0);
		}
		else
		{
			exitDialog.Show();
			pauseDialog.Hide();
		}
	}
	
	/// <summary>
	/// PauseGame freezes the boat, but ResumeGame only restarts the timer, so the boat is unfrozen
	/// here first.
	/// </summary>
	private void Button_Resume_OnClick ()
	{
		Play_ButtonClickSound ();
		StopGameObjects (false);
		pauseDialog.Hide ();
		isGamePaused = false;
		
		ResumeGame ();
	}
	
	/// <summary>
	/// Does nothing until f2 has run, so the start sequence cannot be paused.
	/// </summary>
	private void MainMenu_Button_Pause_OnClick ()
	{
		if (isGameStarted)
		{
			Play_ButtonClickSound ();
			pauseDialog.Show ();	
			isGamePaused = true;
			PauseGame ();
		}
	}
	
	private void Exit_Button_Yes_OnClick ()
	{
		loading.SetActive(true);
		Play_ButtonClickSound ();
		
		if (PlayerPrefs.GetInt ("rateus", 0) != -1)
        {
			PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus", 0) + 1);
		}
		
		PlayerPrefs.SetInt("ad_flag",2);
		PlayerPrefs.Save ();
		
		Application.LoadLevel (0);
	}
	
	private void Exit_Button_No_OnClick ()
	{
		Play_ButtonClickSound ();
		exitDialog.Hide();
		pauseDialog.Show();
	}
	
	/// <summary>
	/// Stops the timer and freezes the boat's Rotation and CarController; LoadHintDialog also calls
	/// this.
	/// </summary>
	private void PauseGame ()
	{
		gameTimer.Pause ();
		StopGameObjects (true);
	}
	
	/// <summary>
	/// Restarts only the timer; callers that froze the boat must call StopGameObjects(false)
	/// themselves.
	/// </summary>
	private void ResumeGame ()
	{
		gameTimer.Resume ();
	}
	
	/// <summary>
	/// selectedCar needs components named "Rotation" and "CarController", because the string lookup
	/// returns null for a missing one before SendMessage is called.
	/// </summary>
	private void StopGameObjects (bool stop)
	{
		selectedCar.GetComponent("Rotation").SendMessage("Pause",stop);
		
		selectedCar.GetComponent("CarController").SendMessage("Pause",stop);
	}
	
	private void RateUs_Button_Sure_OnClick ()
	{
		Play_ButtonClickSound ();
	}
	
	private void Button_Continue_OnClick ()
	{
		Play_ButtonClickSound ();
	}
	
	/// <summary>
	/// Shows the crash result three seconds after the crash; the cash shown is the 0 just stored
	/// for this level.
	/// </summary>
	IEnumerator wait()
    {
		yield return new WaitForSeconds(3);
		Cashshow.SetActive(true);
		GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
		GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);
		GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3(1.1f, -0.9703928f, -0.01385f);
		GameOverDialogue.GetComponent<SpriteRenderer>().sprite  = crashed;
		Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level"+(Application.loadedLevel-3)).ToString();
		Timeshow.SetActive(true);
		Timeshow.GetComponent<TextMesh>().text =  PlayerPrefs.GetString("time");
	}

    //gasButton press//
	public void gasTrue()
	{
	}
	
    //brakeButton Press//
	public void brakeTrue()
	{
	}
	
    /// <summary>
    /// val 0 is a crash, 1 completion and 2 time-up; any other value only stores the time and
    /// computes formula.
    /// </summary>
    public void SetGameOverWithCrash(int val)
    {
		GameOverDialogue.SetActive(true);
        
		// The elapsed time here is 0, so "time" is stored as "0 sec" and mm and ss as 0.
		int _t = 0;
        PlayerPrefs.SetString("time", _t+ " sec");
		PlayerPrefs.SetInt("mm", _t / 60);
        PlayerPrefs.SetInt("ss", _t % 60);
		
		Handheld.Vibrate(); 
		
		// Score = 100 per level slot + time bonus + the car's score; slots above 4 also add a
		// lives bonus. Slot 2: 200 + (int)(30 / 60 × 100) = 250 plus carscore.
		int _level = (Application.loadedLevel-3)*100;
		int _time = (int)(((Level_WorstTime[Application.loadedLevel-3] - _t)/60f)*100);
        int _carCash = PlayerPrefs.GetInt("carscore");
        // Indexed by life − 1, so 1 life adds 25, 2 add 50, and 3 to 5 add 100; with no life left
        // the first entry, 25, is used.
        int[] _lives = { 25, 50, 100,100,100,100 };
        // Slot 6 (scene 9) with 3 lives: 600 + (int)(50 / 60 × 100) = 683, + 100 = 783, plus
        // carscore.
        if (Application.loadedLevel - 3 <= 4)
        {
            formula = _level + _time + _carCash;
        }
        else
        {
            if (life > 0)
            {
                formula = _level + _time + _lives[life - 1] + _carCash;
            }
            else
            {
                formula = _level + _time + _lives[0] + _carCash;
            }
        }
        
        bool levelEnded = false;
		
         if (val == 0)
        {
			GetComponent<AudioSource>().PlayOneShot (sound_crash);
			selectedCar.GetComponent("CarController").SendMessage("isGameStarted",false);

			// Removing SmoothFollow leaves the camera where it is after a crash.
			Destroy(Maincam.GetComponent<SmoothFollow>());
			StartCoroutine("wait");
			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");

			StopGameObjects (true);
		

			isCrashed = true;
			isGameOver = true;

			GetComponent<AudioSource>().PlayOneShot (sound_fail);

			// A crash or time-up stores 0 as the level's cash, which the result screen then shows.
			PlayerPrefs.SetInt ("cash_level" + (Application.loadedLevel - 3), 0);
			PlayerPrefs.Save ();

			levelEnded = true;
		} 
		else if (val == 1) {
			StopGameObjects (true);
			selectedCar.GetComponent ("CarController").SendMessage ("isGameStarted", false);

			GameOverDialogue.GetComponent<SpriteRenderer> ().sprite = Completed;
			GameOverDialogue.transform.GetChild (0).gameObject.SetActive (true);
			GameOverDialogue.transform.GetChild (2).gameObject.SetActive (true);

			if (Application.loadedLevel < 23)
				GameOverDialogue.transform.GetChild (1).gameObject.SetActive (true);
			else
				GameOverDialogue.transform.GetChild (2).transform.localPosition = new Vector3(1.1f, -0.9703928f, -0.01385f);
			
			// Completion adds formula × 10 to the stored cash; a score of 783 adds 7830.
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + formula*10);
			
			
			// Unlocks at most one more level per completion, and only while the unlocked count is
			// not ahead of this scene: in scene 5, a "levels" value of 3 or less goes up by one.
			int _temLevel = PlayerPrefs.GetInt ("levels", 1);
			if (_temLevel <= (Application.loadedLevel - 2)) {
				_temLevel = _temLevel + 1;
				PlayerPrefs.SetInt ("levels", _temLevel);
				Debug.Log ("Level Locked.." + _temLevel);
			}
			
			PlayerPrefs.SetInt ("cash_level" + (Application.loadedLevel - 3), formula*10);
			PlayerPrefs.Save ();
			isGameOver = true;
			isCrashed = false;
			
			// With the elapsed time at 0, the three-star branch below is always taken.
			int _bestTime = 4 * Level_BestTime [(level - 3)];
			int _worstTime = 4 * Level_WorstTime [(level - 3)];
			
			
			// A default of -1 means no time is stored yet, so the first completion always writes
			// one; after that only a smaller time replaces it.
			if (PlayerPrefs.GetInt ("time_level" + (Application.loadedLevel - 3), -1) == -1) {
				PlayerPrefs.SetInt ("time_level" + (Application.loadedLevel - 3), _t);
				PlayerPrefs.Save ();
			}
			
			if (_t < PlayerPrefs.GetInt ("time_level" + (Application.loadedLevel - 3), 0)) {
				PlayerPrefs.SetInt ("time_level" + (Application.loadedLevel - 3), _t);
				PlayerPrefs.Save ();
			}
			
			if (_t <= _bestTime) {
				
				Cashshow.SetActive (true);
				Cashshow.GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("cash_level" + (Application.loadedLevel - 3)).ToString ();
				Timeshow.SetActive (true);
				Timeshow.GetComponent<TextMesh> ().text = PlayerPrefs.GetString ("time");
				// A box is given from slot 5 upward, only if a coin was picked up and only to
				// raise the stored box tier; the coins added match the tier (300, 200 or 100).
				if (((level - 3) >= 5) && (PlayerPrefs.GetInt ("box_level" + (Application.loadedLevel - 3), 0) < 3) && (totalcoins >= 1)) {
					PlayerPrefs.SetInt ("box_level" + (Application.loadedLevel - 3), 3);
					PlayerPrefs.SetInt ("coins_level" + (Application.loadedLevel - 3), 300);
					PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") + 300));
				}
				
				if (PlayerPrefs.GetInt ("level_star" + (Application.loadedLevel - 3), 0) < 3) {
					PlayerPrefs.SetInt ("level_star" + (Application.loadedLevel - 3), 3);
				}
				
			} else if (_t <= _bestTime + (_worstTime - _bestTime) / 2) {
				
				Cashshow.SetActive (true);
				Cashshow.GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("cash_level" + (Application.loadedLevel - 3)).ToString ();
				Timeshow.SetActive (true);
				Timeshow.GetComponent<TextMesh> ().text = PlayerPrefs.GetString ("time");
				
				if (((level - 3) >= 5) && (PlayerPrefs.GetInt ("box_level" + (Application.loadedLevel - 3), 0) < 2) && (totalcoins >= 1)) {
					PlayerPrefs.SetInt ("box_level" + (Application.loadedLevel - 3), 2);
					PlayerPrefs.SetInt ("coins_level" + (Application.loadedLevel - 3), 200);
					PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") + 200));
				}
				
				if (PlayerPrefs.GetInt ("level_star" + (Application.loadedLevel - 3), 0) < 2) {
					PlayerPrefs.SetInt ("level_star" + (Application.loadedLevel - 3), 2);
				}
				
			} else if (_t > _bestTime + (_worstTime - _bestTime) / 2) {
				
				Cashshow.SetActive (true);
				Cashshow.GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("cash_level" + (Application.loadedLevel - 3)).ToString ();
				Timeshow.SetActive (true);
				Timeshow.GetComponent<TextMesh> ().text = PlayerPrefs.GetString ("time");
				
				if (((level - 3) >= 5) && (PlayerPrefs.GetInt ("box_level" + (Application.loadedLevel - 3), 0) < 1) && (totalcoins >= 1)) {
					PlayerPrefs.SetInt ("box_level" + (Application.loadedLevel - 3), 1);
					PlayerPrefs.SetInt ("coins_level" + (Application.loadedLevel - 3), 100);
					PlayerPrefs.SetInt ("coins", (PlayerPrefs.GetInt ("coins") + 100));
				}
				
				if (PlayerPrefs.GetInt ("level_star" + (Application.loadedLevel - 3), 0) < 2) {
					PlayerPrefs.SetInt ("level_star" + (Application.loadedLevel - 3), 1);
				}
				
			}
			
			PlayerPrefs.Save ();	
			
			levelEnded = true;
			GetComponent<AudioSource>().PlayOneShot (sound_win);
		} else if (val == 2) {
			selectedCar.GetComponent("CarController").SendMessage("isGameStarted",false);
			GameOverDialogue.GetComponent<SpriteRenderer>().sprite  = timeup;
			GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
			GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);

			GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3(1.1f, -0.9703928f, -0.01385f);
			StopGameObjects (true);
			PlayerPrefs.SetInt ("cash_level" + (Application.loadedLevel - 3), 0);
			PlayerPrefs.Save ();
			GetComponent<AudioSource>().PlayOneShot (sound_fail);
			Cashshow.SetActive(true);
			Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level"+(Application.loadedLevel-3)).ToString();
			Timeshow.SetActive(true);
			Timeshow.GetComponent<TextMesh>().text =  PlayerPrefs.GetString("time");
			levelEnded = true;
		}
		
		if (levelEnded && Application.platform == RuntimePlatform.Android)
        {
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		
		PlayerPrefs.Save ();
		
	}
	
	
	// Update is called once per frame
	private void Update ()
	{
		// In the inside view while undocked, the camera takes the boat's rotation each frame;
		// docked-inside then overrides it with Base's rotation.
		if(CameraClick && !isDockedInside)
		{
		MainCamera.transform.eulerAngles = new Vector3(selectedCar.transform.eulerAngles.x, selectedCar.transform.eulerAngles.y, selectedCar.transform.eulerAngles.z);
		}
		if(isDockedInside)
		{
		MainCamera.transform.eulerAngles = new Vector3(Base.transform.eulerAngles.x, Base.transform.eulerAngles.y, Base.transform.eulerAngles.z);
		}

        if (!isGameOver)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                MainMenu_Button_Pause_OnClick();
            }

        }

        // Raycasts every frame but reacts only on a left-button or touch press that lands on one
        // of the four result-screen objects; hitting Restart or Mainmenu mid-game opens their
        // confirmation dialogs.
        Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject == Restart)
                {

                    Button_Restart_OnClick();


                }

                if (hit.collider.gameObject == Mainmenu)
                {

                    Button_MainMenu_OnClick();


                }

                if (hit.collider.gameObject == Next)
                {

                    Button_Next_OnClick();


                }

                if (hit.collider.gameObject == leaderBoard)
                {
                    Play_ButtonClickSound();
                    button_Leaderboard();

                }
            }
        }
		
	}
	
	private void button_Leaderboard ()
	{
	}
	
	/// <summary>
	/// The copy takes the template's active state, so timers made after Start deactivates
	/// prefab_timer start inactive.
	/// </summary>
	private Timer CreateTimer (int delay_)
	{
		GameObject obj = (GameObject)Instantiate (prefab_timer, Vector3.zero, Quaternion.identity);
		Timer _timer = (Timer)obj.GetComponent ("Timer");
		_timer.SetTimeDuration (delay_);
		return _timer;
	}
	
	/// <summary>
	/// Same as CreateTimer, but for the game-timer template.
	/// </summary>
	private GameTimer CreateGameTimer (int delay_)
	{
		GameObject obj = (GameObject)Instantiate (prefab_game_timer, Vector3.zero, Quaternion.identity);
		GameTimer _timer = (GameTimer)obj.GetComponent ("GameTimer");
		_timer.SetTimeDuration (delay_);
		return _timer;
	}
	
	
	
	/// <summary>
	/// Charges 500 only when the stored cash is above 500 and Parking.Isparked is false: 501
	/// becomes 1, while exactly 500 is left alone. totalcash drops by the same amount.
	/// </summary>
	public void CalculateMoney()
	{
		if (PlayerPrefs.GetInt("cash")>500 && !Parking.Isparked){
			GetComponent<AudioSource>().PlayOneShot (sound_crash);
		deductionMoney.SetActive(true);
		totalcash = totalcash - 500;
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")-500);
		}
	}
	
	/// <summary>
	/// Hides the deduction display that CalculateMoney shows.
	/// </summary>
	private void resetScale()
    {
		deductionMoney.SetActive(false);

	}
	
	void Disappear()
    {
	}

    /// <summary>
    /// Draws the four immediate-mode dialogs on every GUI event; they all come from Start.
    /// </summary>
    private void OnGUI()
    {
		gameGUI.OnGUI ();
		pauseDialog.OnGUI ();
		exitDialog.OnGUI ();
		restartDialog.OnGUI ();
    }
	
	/* START CARUNLOCK DIALOGS: this part is useful for hint and car unlocking */
	
	private Texture2D texture_dialog_carUnlock;
	private Texture2D texture_dialog_carHint;
	private Texture2D texture_Bike;
	private Texture2D texture_dialog_sureUnlock;
	private Texture2D texture_dialog_useit;
	private GUISkin button_Ok;
	private GUISkin button_Dismiss;
	private GUISkin button_UnlockIt;
	private GUISkin button_GetIt;
	private GUISkin button_UseIt;
	private GUISkin button_Later;
	private GUISkin skin_font_hint;
	/// <summary>
	/// 0 shows no unlock dialog, 1 the unlock offer and 2 the "use it" dialog; see GUI_CarUnlock.
	/// </summary>
	private int showUnlockDialog = 0;
	private int unlockedCash;
	private int unlockedCoins;
	private string unlockedName;
	private UnlockCarDialog unlockCarDialog;
	private bool showHintDialog = false;
	
	/// <summary>
	/// Chooses a boat hint image from the level and the boat's number, loads the hint skins if one
	/// applies, and pauses the game either way.
	/// </summary>
	private void LoadHintDialog()
    {
		texture_Bike = null;
		skin_font_hint = (GUISkin)Resources.Load("GUISkins/Hint/Skin_Font", typeof(GUISkin));
		skin_font_hint.label.fontSize = (int) UtilsGame.getX (20.0f);
		
		// This offset is one lower than the − 3 used elsewhere: scene 10 gives 6.
		int _tLevel = Application.loadedLevel-4;
		// The last character of the boat's name must be a digit, as in "boat1", or int.Parse
		// throws.
		int _tCar = int.Parse(selectedCar.name[selectedCar.name.Length-1].ToString());
		
		// Boat 1 in scene 10 (_tLevel 6) takes the first branch; a later branch is reached only if
		// the ones before it fail.
		if (_tCar < 2 && _tLevel>4 && _tLevel <= 9)
        {
			texture_Bike = (Texture2D) Resources.Load ("Help/bus2", typeof(Texture2D));
			showHintDialog = true;
		}
		else if (_tCar < 3 && _tLevel > 9)
        {
			texture_Bike = (Texture2D) Resources.Load ("Help/bus3", typeof(Texture2D));
			showHintDialog = true;
		}
		else if (_tCar < 4 && _tLevel > 16)
        {
			texture_Bike = (Texture2D) Resources.Load ("Help/bus4", typeof(Texture2D));
			showHintDialog = true;
		}
		//i want to load hint buttons only if showhintDialog is true
		if (showHintDialog)
        {
			button_Ok = (GUISkin) Resources.Load ("GUISkins/Hint/CarHint/Button_Ok", typeof(GUISkin));
			button_GetIt = (GUISkin) Resources.Load ("GUISkins/Hint/CarHint/Button_GetIt", typeof(GUISkin));
			texture_dialog_carHint = (Texture2D) Resources.Load ("Help/dialog_can_hint", typeof(Texture2D));
			// Shown hints also reset this level's play count in PlayerPrefs.
			PauseGame ();
			PlayerPrefs.SetInt ("level_play_count" + level, 0);
		}
		else
        {
			PauseGame ();
			label.transform.localPosition = new Vector3(0.2f, label.transform.localPosition.y,label.transform.localPosition.z);
		}
	}
	
	public GameObject label;
	
	/// <summary>
	/// checkCarUnlock names a car the stored cash and coins can buy; with none, the next level
	/// loads at once. The price and image come from PlayerPrefs keys starting with
	/// "checkCarUnlock_".
	/// </summary>
	private void loadCarUnlockDialog()
    {
		if ((unlockedName = CarSelectionSceneScript.checkCarUnlock (PlayerPrefs.GetInt ("cash"), PlayerPrefs.GetInt ("coins"))) != string.Empty)
        {
			showUnlockDialog = 1;
			texture_dialog_carUnlock = (Texture2D) Resources.Load ("Help/dialog_can_unlock", typeof(Texture2D));
			texture_dialog_useit = (Texture2D) Resources.Load ("Help/dialog_useit", typeof(Texture2D));
			button_UnlockIt = (GUISkin) Resources.Load ("GUISkins/Hint/CarUnlock/Button_UnlockIt", typeof(GUISkin));
			button_Dismiss = (GUISkin) Resources.Load ("GUISkins/Hint/CarUnlock/Button_Dismiss", typeof(GUISkin));
			button_UseIt = (GUISkin) Resources.Load ("GUISkins/Hint/CarUnlock/Button_UseIt", typeof(GUISkin));
			button_Later = (GUISkin) Resources.Load ("GUISkins/Hint/CarUnlock/Button_Later", typeof(GUISkin));
			texture_Bike = (Texture2D) Resources.Load ("Help/" + PlayerPrefs.GetString ("checkCarUnlock_Name"), typeof(Texture2D));
			unlockedCash = PlayerPrefs.GetInt ("checkCarUnlock_Cash");
			unlockedCoins = PlayerPrefs.GetInt ("checkCarUnlock_Coins");
			
			unlockCarDialog = new UnlockCarDialog ();
			unlockCarDialog.UnlockCar_Yes_OnClick += UnlockCar_Yes_OnClick;
		    unlockCarDialog.UnlockCar_No_OnClick += UnlockCar_No_OnClick;
		}
		else
        {
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
	
	/// <summary>
	/// Marks the car unlocked, charges its price and moves the GUI to the "use it" dialog.
	/// </summary>
	public void UnlockCar_Yes_OnClick ()
	{
		GetComponent<AudioSource>().PlayOneShot (sound_coinMixer);
		PlayerPrefs.SetInt (unlockedName, 1);
		
		totalcash = totalcash - unlockedCash;
		totalcoins = totalcoins - unlockedCoins;
		
		// The conditional also stores 0 back into the field when it went negative: totalcash 300
		// minus a price of 500 gives -200, so 0 is saved. Coins are taken from the level's coin
		// count, not from the stored "coins".
		PlayerPrefs.SetInt ("cash", (totalcash<0?totalcash=0:totalcash));
		PlayerPrefs.SetInt ("coins", (totalcoins<0?totalcoins=0:totalcoins));
		
		PlayerPrefs.SetInt ("car" + PlayerPrefs.GetInt ("checkCarUnlock_car"), 1);
		
		showUnlockDialog = 2;
		
		PlayerPrefs.Save ();
		
		unlockCarDialog.Hide ();
	}
	
	public void UnlockCar_No_OnClick ()
	{
		unlockCarDialog.Hide ();
		Play_ButtonClickSound ();
	}
	
	/// <summary>
	/// Centres the dialog using the unlock texture's scaled size, and draws a full-screen
	/// transparent layer behind it.
	/// </summary>
	private void GUI_CarUnlock()
    {
		float x = Screen.width/2 - UtilsGame.getX(texture_dialog_carUnlock.width)/2;
		float y = Screen.height/2 - UtilsGame.getY(texture_dialog_carUnlock.height)/2;
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bg_transparent);
		
		if (showUnlockDialog == 1)
        {
			GUI.DrawTexture (new Rect (x, y, UtilsGame.getX(texture_dialog_carUnlock.width), UtilsGame.getY(texture_dialog_carUnlock.height)), texture_dialog_carUnlock);
			GUI.DrawTexture (new Rect (x + UtilsGame.getX(40), y + UtilsGame.getY(70), UtilsGame.getX(texture_Bike.width), UtilsGame.getY(texture_Bike.height)), texture_Bike);
			
			GUI.skin = button_Dismiss;
			if (GUI.Button (new Rect (x + UtilsGame.getX (230), y + UtilsGame.getY (280), UtilsGame.getX (button_Dismiss.button.active.background.width),UtilsGame.getY (button_Dismiss.button.active.background.height)), string.Empty))
            {
				Play_ButtonClickSound ();
			    Application.LoadLevel (Application.loadedLevel + 1);
		    }
			
			GUI.skin = button_UnlockIt;
			
			if (GUI.Button (new Rect (x + UtilsGame.getX (80), y + UtilsGame.getY (280), UtilsGame.getX (button_UnlockIt.button.active.background.width),UtilsGame.getY (button_UnlockIt.button.active.background.height)), string.Empty))
            {
				Play_ButtonClickSound ();
				showHintDialog = false;
				unlockCarDialog.Show ();
		    }
			
			GUI.skin = skin_font_hint;
			GUI.Label (new Rect (x + UtilsGame.getX (280), y + UtilsGame.getY (100), 200, 100), unlockedCash + "");
			GUI.Label (new Rect (x + UtilsGame.getX (280), y + UtilsGame.getY (145), 200, 100), unlockedCoins + "");
		}
		else if (showUnlockDialog == 2)
        {
			GUI.DrawTexture (new Rect (x, y, UtilsGame.getX(texture_dialog_useit.width), UtilsGame.getY(texture_dialog_useit.height)), texture_dialog_useit);
		
			GUI.skin = button_Dismiss;
			if (GUI.Button (new Rect (x + UtilsGame.getX (240), y + UtilsGame.getY (270), UtilsGame.getX (button_Dismiss.button.active.background.width),UtilsGame.getY (button_Dismiss.button.active.background.height)), string.Empty))
            {
				Play_ButtonClickSound ();
			    Application.LoadLevel (Application.loadedLevel + 1);
		    }
			
			GUI.skin = button_UseIt;
			
			if (GUI.Button (new Rect (x + UtilsGame.getX (70), y + UtilsGame.getY (270), UtilsGame.getX (button_UnlockIt.button.active.background.width),UtilsGame.getY (button_UnlockIt.button.active.background.height)), string.Empty))
            {
				Play_ButtonClickSound ();
				showHintDialog = false;
				
				Debug.Log (PlayerPrefs.GetInt ("checkCarUnlock_car"));
				
				// Copies the unlocked car's settings into the keys the game reads for the current
				// car, then loads the next level.
				PlayerPrefs.SetString ("selected_car", PlayerPrefs.GetString ("checkCarUnlock_selected_car"));
				PlayerPrefs.SetInt ("steer", PlayerPrefs.GetInt ("checkCarUnlock_steer"));
				PlayerPrefs.SetInt ("engine", PlayerPrefs.GetInt ("checkCarUnlock_engine"));
				PlayerPrefs.SetInt ("carscore", PlayerPrefs.GetInt ("checkCarUnlock_carscore"));
				PlayerPrefs.SetInt ("fourwheeldrive", PlayerPrefs.GetInt ("checkCarUnlock_fourwheeldrive"));
				PlayerPrefs.Save ();
			
				Application.LoadLevel (Application.loadedLevel + 1);
		    }
		}
	}
	
	/// <summary>
	/// Centred like GUI_CarUnlock; the hint art sits 100 by 170 scaled units in from the dialog's
	/// corner.
	/// </summary>
	private void GUI_CarHint()
    {
		float x = Screen.width/2 - UtilsGame.getX(texture_dialog_carHint.width)/2;
		float y = Screen.height/2 - UtilsGame.getY(texture_dialog_carHint.height)/2;
		
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bg_transparent);
		GUI.DrawTexture (new Rect (x, y, UtilsGame.getX(texture_dialog_carHint.width), UtilsGame.getY(texture_dialog_carHint.height)), texture_dialog_carHint);
		GUI.DrawTexture (new Rect (x + UtilsGame.getX(100), y + UtilsGame.getY(170), UtilsGame.getX(texture_Bike.width), UtilsGame.getY(texture_Bike.height)), texture_Bike);
		
		GUI.skin = button_Ok;
		if (GUI.Button (new Rect (Screen.width/2 - UtilsGame.getX (button_Ok.button.active.background.width)/2 , y + UtilsGame.getY (240), UtilsGame.getX (button_Ok.button.active.background.width),UtilsGame.getY (button_Ok.button.active.background.height)), string.Empty))
        {
			Play_ButtonClickSound ();
			// Closing the hint also resets the unlock dialog state to 0.
			showHintDialog = false;
			showUnlockDialog = 0;
		}
	}
	
	/* END CARUNLOCK DIALOGS */
	
	private void Play_ButtonClickSound ()
	{
		// Uses the AudioSource that Start or ResetAll adds to this object.
		GetComponent<AudioSource>().PlayOneShot (sound_touch);
	}
}
