/*
 * Runs the gameplay scene. On start it reads the saved mode, control scheme, bus and level from
 * PlayerPrefs, places the chosen bus and shows the objective dialog with the controls hidden.
 * Pressing OK hides the dialog, shows the controls and sets IsGameStarted. In mission mode that
 * lets Update count the timer down, and running out leads through TimeOver and GameOver to the
 * fail dialog. GameComplete awards XP, may unlock the next level and shows the complete dialog.
 * The next, restart and home buttons store a scene name under NextScene and activate Loading,
 * while pause sets Time.timeScale to 0 until resume restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameplayScript : MonoBehaviour {
	/// <summary>
	/// Indexed by bus number: free mode converts "Selected Bus" to zero-based once, while mission
	/// mode keeps it one-based and subtracts 1 at each use.
	/// </summary>
	public 	GameObject[] buses;
	/// <summary>
	/// One spawn marker per level, indexed by CurrentLevel minus 1; its localPosition is copied
	/// into the bus's world position.
	/// </summary>
	public	GameObject[] busSpawnPosition;

	/// <summary>
	/// levels, levelTimings and busSpawnPosition are indexed in parallel by CurrentLevel minus 1;
	/// each levelTimings entry is a time limit in seconds, since Update subtracts Time.deltaTime
	/// from it.
	/// </summary>
	public GameObject[] levels;
	public int[] levelTimings;

	/// <summary>
	/// Seconds left in the mission level, counted down by Update only while IsGameStarted is true
	/// and isGameComplete is false.
	/// </summary>
	float currentLevelTime;
	/// <summary>
	/// Controls shown beside the driving panels; ShowControls and HideControls switch them all
	/// together, and index 1 is also toggled alone in scenes 6, 8, 10 and 12.
	/// </summary>
	public GameObject[] remainingControls;
	public GameObject ObjectiveDialog;
	public GameObject pauseDialog;
	public GameObject LevelFailDialog;
	public GameObject LevelCompleteDialog;
	/// <summary>
	/// Driving panels: 0 is the default, and 1 and 2 are chosen in the excavator scenes by the
	/// ExcavatorLevel preference.
	/// </summary>
	public GameObject[] controls;
	public GameObject MainCamera;
	public GameObject TruckInnerCamera;

	public Text objectiveText;
	public Text LevelFailText;
	public GameObject EvadeUI;
	public GameObject greenBar;
	public GameObject redBar;
	public bool isGameComplete;
	/// <summary>
	/// One-based control scheme, cycling between 1 and 2; it selects controlsArr[selectedControls -
	/// 1] and the button sprite.
	/// </summary>
	int selectedControls;
	public GameObject[] controlsArr;
	public GameObject ControlsButton;
	public Sprite control1;
	public Sprite control2;
	public GameObject Map;
	public GameObject playerdot;
	public Material currentMat;
	public Material fakeCarMat;
	public Material Mat1;
	public Material Mat2;
	public Material Mat3;
	public GameObject TimeBar;
	public Text TimeText;
	public Text GameOverText;
	public float totalTime;
	public bool IsGameStarted;
	public GameObject PauseButton;
	public bool isTrailerAttached;
	bool isForward;
	bool isLoad;
	int currentBus = 0;
	public GameObject headLight;
	public Image headLightButton;
	public Sprite headLightOn;
	public Sprite headLightOff;
	public bool unLoadButtonClick = false;
	public Camera AnimationCamera;
	public GameObject truck;
	public Camera mapCamera;
	public Sprite timeUp;
	public GameObject VehicleManagerHandler;
	public GameObject Loading;
	/// <summary>
	/// One-based level read from CurrentLevel; NextButtonClicked increments and saves it.
	/// </summary>
	int currentLevel;
	public Transform[] LongDriveRandomPositions;
	public GameObject ObjectiveDialoge_FreeMode;

	// Use this for initialization
	void Start () {
		

			// Free drive spawns at a random entry of LongDriveRandomPositions, so that array must
			// not be empty. Here currentBus is zero-based: "Selected Bus" less 1.
			if(PlayerPrefs.GetInt ("Mode",0)==0)
			{
				FreeMode.SetActive(true);	
				isForward = true;
			PlayerPrefs.SetInt("IsForward",1);
				isGameComplete = false;
			selectedControls = PlayerPrefs.GetInt("SelectedControls",1);
			SetControls();
			currentBus = PlayerPrefs.GetInt("Selected Bus",1)-1;
			
			ShowObjectiveDialog();
			
				int freeEnviroment = UnityEngine.Random.Range(0,LongDriveRandomPositions.Length);

				buses[currentBus].transform.position = LongDriveRandomPositions[freeEnviroment].position;
				buses[currentBus].transform.rotation = LongDriveRandomPositions[freeEnviroment].rotation;

				Debug.Log("current bus  "+currentBus);

				
				// The message name uses the one-based bus number, so 1 is added back; with bus 0
				// it sends setCoordinatesOfCameraBus1.
				MainCamera.SendMessage("setCoordinatesOfCameraBus"+(currentBus+1));
				Debug.Log("free mode men aya ha");
			}
		else if(PlayerPrefs.GetInt ("Mode",0)==1){
			
			// Scenes 6, 8 and 12 store ExcavatorLevel "2" and scene 10 stores "1". okButtonClicked
			// reads this string to pick a panel, and other scenes leave the saved value unchanged.
			if(Application.loadedLevel == 6 || Application.loadedLevel == 8 || Application.loadedLevel == 12){
			PlayerPrefs.SetString("ExcavatorLevel","2");
			}
			else if(Application.loadedLevel == 10){
			
			PlayerPrefs.SetString("ExcavatorLevel","1");
			}

			isForward = true;
			PlayerPrefs.SetInt("IsForward",1);
			isTrailerAttached = false;
			isLoad = true;
			IsGameStarted = false;
			unLoadButtonClick = false;
			selectedControls = PlayerPrefs.GetInt("SelectedControls",1);
			SetControls();
			ShowObjectiveDialog();
			// Here currentBus stays one-based, so the array accesses below subtract 1 and the
			// camera message uses it unchanged.
			currentBus = PlayerPrefs.GetInt("Selected Bus",1);
			currentLevel = PlayerPrefs.GetInt("CurrentLevel",1);
			
			print("GameStart : "+PlayerPrefs.GetInt("TotalLevelsUnlocked",1));
			
			// CurrentLevel must lie between 1 and the length of levels, levelTimings and
			// busSpawnPosition; level 3 activates levels[2] and reads levelTimings[2].
			levels[currentLevel-1].SetActive(true);

			currentLevelTime = levelTimings[currentLevel-1];
			buses[currentBus-1].transform.position = busSpawnPosition[currentLevel-1].transform.localPosition;
			buses[currentBus-1].transform.localEulerAngles = busSpawnPosition[currentLevel-1].transform.localEulerAngles;
			// A status of 1, saved by JointScript.GoOn, moves play to the checkpoint after the
			// normal spawn; NextButtonClicked and homeButtonClicked reset it to 0.
			if(PlayerPrefs.GetInt("CheckPointStatus",0)==1)
			{
				StartFromCheckPoint();
			}

			Debug.Log("current bus  "+currentBus);

			MainCamera.SendMessage("setCoordinatesOfCameraBus"+currentBus);
		}

	}


	/// <summary>
	/// While the main camera renders, its VehicleCameraController cycles views; otherwise the inner
	/// truck camera is in use, so this switches back to the main camera.
	/// </summary>
	public void changeCamera(){

		if (MainCamera.GetComponent<Camera>().enabled){
			MainCamera.GetComponent<EVP.VehicleCameraController>().changeCamera();
		}
		else{
			Debug.Log("else men aya");
			MainCamera.GetComponent<Camera>().enabled = true;
			TruckInnerCamera.GetComponent<Camera>().enabled = false;
		}
	}

	void enableMapCamera(){
		mapCamera.enabled = true;
	}
	/// <summary>
	/// Toggles the headlight and swaps the button sprite to match, reading the current state from
	/// activeInHierarchy.
	/// </summary>
	public void headLightButtonClicked(){

		if (headLight.activeInHierarchy)
		{
			headLight.SetActive(false);
			headLightButton.sprite = headLightOff;
		}
		else
		{
			headLight.SetActive(true);
			headLightButton.sprite = headLightOn;
		}
	}

	/// <summary>
	/// Activates the chosen panel, sets the sprite (control1 for scheme 1, control2 otherwise) and
	/// saves the choice. It does not hide the other panel; ControlSelectedButtonClicked does that
	/// before calling it.
	/// </summary>
	void SetControls()
	{
		controlsArr[selectedControls-1].SetActive(true);
		ControlsButton.GetComponent<Image>().sprite = selectedControls == 1 ? control1 : control2;
		PlayerPrefs.SetInt("SelectedControls",selectedControls);
	}

	// Update is called once per frame
	void Update () {

		// Free mode has no countdown.
		if(PlayerPrefs.GetInt ("Mode")==0)
		{
			Debug.Log("time count "+currentLevelTime);
		}
		// The timer runs only in mission mode, after OK and before the level ends; TimeOver clears
		// IsGameStarted, so it fires once.
		if (( PlayerPrefs.GetInt ("Mode")==1) && (isGameComplete == false) && (IsGameStarted == true)) {
			
			// Counting goes on while the value is zero or above, so TimeOver runs on the first
			// negative frame; with 90.4 left the text reads 1 : 30.
			if (currentLevelTime >= 0) {
				currentLevelTime = currentLevelTime-Time.deltaTime;
				TimeText.text = ToMinuteSeconds((int)currentLevelTime);
			}
			else{
				TimeOver();
			}
		}

	}

	/// <summary>
	/// Closes the dialog, starts the timer and picks panels. In the excavator scenes ExcavatorLevel
	/// "0" shows controls[0] and the map, while "1" or "2" hides remainingControls[1] and shows
	/// controls[1] or controls[2]. This runs after HideObjectiveDialog has re-shown
	/// remainingControls, so hiding index 1 sticks; other scenes start smooth follow.
	/// </summary>
	public void okButtonClicked ()
	{
		HideObjectiveDialog();
		IsGameStarted = true;
		if(Application.loadedLevel == 6 || Application.loadedLevel == 8 || Application.loadedLevel == 12 || Application.loadedLevel == 10)
		{
			string excavatorLevel = PlayerPrefs.GetString("ExcavatorLevel");
			if (excavatorLevel == "0")
			{
				controls[0].SetActive(true);
				Map.SetActive(true);
			}
			else if (excavatorLevel == "1")
			{
				remainingControls[1].SetActive(false);
				controls[1].SetActive(true);
			}
			else if (excavatorLevel == "2")
			{
				remainingControls[1].SetActive(false);
				controls[2].SetActive(true);
			}
		}
		else
		{
			GameObject.Find("Main Camera").SendMessage("enableSmoothFollow");
		}
	}

	/// <summary>
	/// Freezes play with timeScale 0 and mutes the main camera's AudioListener; resumeButtonClicked
	/// undoes both.
	/// </summary>
	public void pauseButtonClicked ()
	{
		ConsoliGSSUtills.showAd(3);
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		MainCamera.GetComponent<AudioListener>().enabled = false;
		Time.timeScale = 0 ;

		ShowPauseDialog();
	}
	
	/// <summary>
	/// Clears the checkpoint, advances and saves CurrentLevel, resets timeScale to 1 in case it was
	/// paused, stores the current scene under NextScene and activates Loading.
	/// </summary>
	public void NextButtonClicked (){
		PlayerPrefs.SetInt("CheckPointStatus",0);
		
		currentLevel ++;
		PlayerPrefs.SetInt("CurrentLevel",currentLevel);
				
		DropPassenger.startRunning = false;
		isGameComplete = false;
		Time.timeScale = 1 ;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetString("NextScene",Application.loadedLevelName);
		Loading.SetActive(true);
	}

	/// <summary>
	/// Same as NextButtonClicked but keeps CurrentLevel and the checkpoint status, so Start resumes
	/// from a saved checkpoint.
	/// </summary>
	public void restartButtonClicked (){

		DropPassenger.startRunning = false;
		isGameComplete = false;
		Time.timeScale = 1 ;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetString("NextScene",Application.loadedLevelName);
		Loading.SetActive(true);
	}

	/// <summary>
	/// Acts only in the scene named Gameplay1 and only when a CheckPointScript is found; that
	/// script is told to start from its checkpoint.
	/// </summary>
	void StartFromCheckPoint(){

		CheckPointScript checkPointScript = FindObjectOfType<CheckPointScript>();
		GameObject checkPoint = checkPointScript != null ? checkPointScript.gameObject : null;
	
		if (Application.loadedLevelName.Equals("Gameplay1"))
		{
			if(checkPoint!=null)
			{
				checkPoint.GetComponent<CheckPointScript>().StartFromCheckPoint();
			}
		}
	}


	/// <summary>
	/// In the excavator scenes smooth follow is re-enabled only if the main camera object is
	/// active.
	/// </summary>
	public void resumeButtonClicked ()
	{
		
		MainCamera.GetComponent<AudioListener>().enabled = true;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
			if (Application.loadedLevel == 6 || Application.loadedLevel == 8 || Application.loadedLevel == 12 || Application.loadedLevel == 10) {
					if (MainCamera.activeInHierarchy) {
							MainCamera.SendMessage ("enableSmoothFollow");
					}
			} else {
				MainCamera.SendMessage("enableSmoothFollow");
			}
		Time.timeScale = 1 ;

		HidePauseDialog();
	}

	/// <summary>
	/// Clears the checkpoint so the level next starts from its spawn, and stores MainMenu as the
	/// next scene.
	/// </summary>
	public void homeButtonClicked ()
	{
		ConsoliGSSUtills.showAd(1);
		PlayerPrefs.SetInt("CheckPointStatus",0);
		DropPassenger.startRunning = false;
		isGameComplete = false;
		Time.timeScale = 1 ;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetString("NextScene","MainMenu");
		Loading.SetActive(true);
	}


	/// <summary>
	/// Hides the controls and shows the free or mission dialog by the saved Mode; other Mode values
	/// do nothing.
	/// </summary>
	public void ShowObjectiveDialog ()
	{
		
		if(PlayerPrefs.GetInt ("Mode",0)==0)
		{
			HideControls();
			ObjectiveDialoge_FreeMode.SetActive(true);
			objectiveText.color = Color.white;
		}
		else if(PlayerPrefs.GetInt ("Mode",0)==1){
			HideControls();
			ObjectiveDialog.SetActive(true);
			objectiveText.color = Color.white;
		}
	}
	
	public GameObject FreeMode;

	/// <summary>
	/// Shows controls and closes the dialog for the mode; free mode then hides the time bar that
	/// ShowControls just turned on.
	/// </summary>
	public void HideObjectiveDialog ()
	{
		
		if(PlayerPrefs.GetInt ("Mode",0)==0)
		{
			ShowControls();
			TimeBar.SetActive(false);
			ObjectiveDialoge_FreeMode.SetActive(false);
		}
		else if(PlayerPrefs.GetInt ("Mode",0)==1){
			ShowControls();
			ObjectiveDialog.SetActive(false);
		}
	}

	/// <summary>
	/// Controls are hidden only while the main camera object is active.
	/// </summary>
	public void ShowPauseDialog ()
	{
		
		if(MainCamera.activeInHierarchy)
		{
			HideControls();
		}
		pauseDialog.SetActive(true);
	}

	/// <summary>
	/// Mirrors ShowPauseDialog per mode; free mode again hides the time bar after ShowControls.
	/// </summary>
	public void HidePauseDialog ()
	{
		if(PlayerPrefs.GetInt ("Mode",0)==0)
		{
			
			if(MainCamera.activeInHierarchy)
			{
				ShowControls();
			}
			TimeBar.SetActive(false);
			pauseDialog.SetActive(false);
		}

		if(PlayerPrefs.GetInt ("Mode",0)==1){

			if(MainCamera.activeInHierarchy)
			{
				ShowControls();
			}
			pauseDialog.SetActive(false);
		}
	}

	public void ShowControls1 ()
	{
		controls[0].SetActive(true);
	}
	
	public void HideControls1 ()
	{
		controls[0].SetActive(false);
	}

	public void ShowControls2 ()
	{
		controls[1].SetActive(true);
	}
	
	public void HideControls2 ()
	{
		controls[1].SetActive(false);
	}
	
	public void ShowControls3 ()
	{
		controls[2].SetActive(true);
	}
	
	public void HideControls3 ()
	{
		controls[2].SetActive(false);
	}

	private UnityEngine.UI.Button[] arr;

	/// <summary>
	/// Caches the buttons under controls[2] for the Up and Down methods below, which use indices 2
	/// and 3. It must run before them, and the panel needs at least four buttons for the print.
	/// </summary>
	public void setButtonArr(){
		arr = controls[2].GetComponentsInChildren<UnityEngine.UI.Button>();
		print (arr.Length+" "+arr[0].name+" "+arr[1].name+" "+arr[2].name+" "+arr[3].name+" ");
	}

	public void HideUpButton(){
		arr[2].gameObject.SetActive(false);
	}

	public void ShowUpButton(){
		arr[2].gameObject.SetActive(true);
	}

	public void HideDownButton(){
		arr[3].gameObject.SetActive(false);
	}
	
	public void ShowDownButton(){
		arr[3].gameObject.SetActive(true);
	}

	/// <summary>
	/// Turns on the time bar and every remaining control; excavator scenes leave the driving panels
	/// to okButtonClicked, and other scenes show controls[0].
	/// </summary>
	public void ShowControls ()
	{
		TimeBar.SetActive(true);
		foreach (GameObject r in remainingControls)
		{
			r.SetActive(true);
		}
		int controlsIndex = PlayerPrefs.GetInt ("SelectedControls", 1);
		if(Application.loadedLevel == 6 || Application.loadedLevel == 8 || Application.loadedLevel == 12 || Application.loadedLevel == 10)
		{
			hideControlsLoad();
		}
		else{
			controls[0].SetActive (true);

		}
	}
	
	/// <summary>
	/// Turns off the time bar and every entry in controls and remainingControls.
	/// </summary>
	public void HideControls ()
	{
		TimeBar.SetActive(false);
		foreach (GameObject c in controls)
		{
			c.SetActive(false);
		}
		foreach (GameObject r in remainingControls)
		{
			r.SetActive(false);
		}

	} 


	/// <summary>
	/// Shows the time bar, controls[0] and every remaining control, with panels 1 and 2 hidden.
	/// </summary>
	public void showControlsLoad()
	{
		TimeBar.SetActive(true);
		HideControls2();
		HideControls3();
		ShowControls1();
		
		foreach (GameObject r in remainingControls)
		{
			r.SetActive(true);
		}
	}

	public void hideControlsLoad()
	{
		remainingControls[1].SetActive(true);
		foreach (GameObject r in remainingControls)
		{
			r.SetActive(true);
		}
	}


	/// <summary>
	/// Clearing IsGameStarted stops the timer; HideEvadeUI does not bring back the pause button.
	/// </summary>
	public void ShowEvadeUI()
	{
		EvadeUI.SetActive(true);
		TimeBar.SetActive(false);
		IsGameStarted = false;
		PauseButton.SetActive(false);
	}
	
	public void HideEvadeUI()
	{
		EvadeUI.SetActive(false);
	}
	
	/// <summary>
	/// Marks the level complete, which stops the timer, and adds 500 XP. It reads CurrentLevel from
	/// PlayerPrefs into a local and unlocks the next level only when the finished level is the
	/// highest unlocked and below 10. Finishing level 4 with 4 unlocked stores 5, while replaying
	/// level 2 changes nothing.
	/// </summary>
	public void GameComplete()
	{
		isGameComplete = true;

		int xps = PlayerPrefs.GetInt ("XP", 0);
		xps += 500;
		PlayerPrefs.SetInt ("XP", xps);
				
		int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
		int totalLevelsCompleted = PlayerPrefs.GetInt ("TotalLevelsUnlocked", 1);

		if (currentLevel == totalLevelsCompleted && currentLevel < 10) {
						totalLevelsCompleted++;
						PlayerPrefs.SetInt ("TotalLevelsUnlocked", totalLevelsCompleted);
		} 
		
		GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
		ShowLevelCompleteDialog();
		ConsoliGSSUtills.showAd(2);

	}
	
	/// <summary>
	/// Only increments the shared GameConstants.AdShowTime counter.
	/// </summary>
	public void ShowAds()
	{
		GameConstants.AdShowTime = GameConstants.AdShowTime + 1;
	}
	
	public void ShowLevelCompleteDialog()
	{
		HideControls();
		LevelCompleteDialog.SetActive(true);
	}
	
	public void GameOver()
	{
		print("GameOver");
		MainCamera.SendMessage("disableSmoothFollow");
		ShowGameOverDialog();
		EvadeUI.SetActive(false);
	}

	/// <summary>
	/// Setting isGameComplete stops the timer; the GPSound, Crane and LevelFailSound objects are
	/// looked up by name and must exist in the scene.
	/// </summary>
	public void ShowGameOverDialog()
	{
		isGameComplete = true;
		print("ShowGameOverDialog");
		GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("Crane").GetComponent<AudioSource>().Stop();
		GameObject.Find("LevelFailSound").GetComponent<AudioSource>().Play();
		HideControls();
		LevelFailDialog.SetActive(true);
		ConsoliGSSUtills.showAd(2);	
	}
	
	/// <summary>
	/// Puts the time-up sprite on the fail dialog's first child before the common game-over path.
	/// </summary>
	public void TimeOver()
	{
		print("Time Over");
		IsGameStarted = false;
		LevelFailDialog.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = timeUp;
		GameOver();
		
	}

	/// <summary>
	/// Hides the current panel and steps the scheme from 1 to 2 or from 2 back to 1; SetControls
	/// then shows and saves the new one.
	/// </summary>
	public void ControlSelectedButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		controlsArr[selectedControls-1].SetActive(false);
		selectedControls++;
		if (selectedControls == 3)
		{
			selectedControls = 1;
		}
		SetControls();
	}

	public void HideTimeBar()
	{
		TimeBar.SetActive(false);
	}

	/// <summary>
	/// Splits seconds into minutes and a two-digit seconds part: 125 gives "2 : 05".
	/// </summary>
	string ToMinuteSeconds(float time)
	{
		int minutes = (int)(time / 60f);
		int seconds = (int)(time % 60f);
		if (seconds >= 10)
		{
			return minutes + " : " + seconds;
		}
		return minutes + " : 0" + seconds;
	}

	 void OnApplicationQuit() {
	}

	void onApplicationPause(bool isPaused) {
	}

	void onApplicationResume(bool isPaused) {
	}
}
