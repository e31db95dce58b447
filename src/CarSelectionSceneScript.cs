/*
 * Runs the vehicle-selection screen. Start fills the shared static price and stat tables, marks
 * the first car as owned and shows one car model at a time. OnGUI draws stat bars, price labels
 * and buttons that step through the cars array. Ownership is kept in the PlayerPrefs keys "car1"
 * to "car3", and a locked car opens a dialog that spends saved cash to unlock it. Choosing an
 * owned car writes its name, index and stats to PlayerPrefs and loads the scene number stored
 * under "level". checkCarUnlock reads the same static tables that Start fills.
 */
using UnityEngine;
using System;
using System.Threading;

public class CarSelectionSceneScript : MonoBehaviour {
	public GUISkin skin_button_buycash;
	public GUISkin skin_button_buycoins;
	public GUISkin skin_button_next;
	public GUISkin skin_button_prev;
	public GUISkin skin_button_back;
	public GUISkin skin_button_play;
	public GUISkin skin_tapToUnlock;
	public Texture2D box_coins;
	public Texture2D box_cash;
	public Texture2D box_specs;
	public Texture2D bar_steering;
	public Texture2D bar_engine;
	public Texture2D bar_steering_back;
	public Texture2D bar_engine_back;
	public Texture2D texture_lockedStrip;
	public Texture2D texture_lock;
	public Texture2D texture_carselect;
	public Texture2D texture_background;
	public GameObject[] cars;

	public static int[] cashValues;  	// The cash value of all the cars
	public static int[] coinValues;     // The coin value of all the cars
	public static int[] carScoreValues; // The base car score. This value will get added to the eventual calculated game score
	public static int[] carSteerValues; // The steering value of all the cars
	public static int[] carEngineValues;// The engine value of all the cars
	/// <summary>
	/// steerValues and engineValues are the figures saved for gameplay, while carSteerValues and
	/// carEngineValues only size the bars drawn in OnGUI.
	/// </summary>
	public static int[] steerValues;
	public static int[] engineValues;
	public static int[] isFourWheelDrive;
	
	/// <summary>
	/// currentIndex is the car being shown and indexes cars and every value table in step, so it
	/// stays between 0 and cars.Length - 1.
	/// </summary>
	private int currentIndex;
	private int previousIndex;
	/// <summary>
	/// These hold the bar widths, in screen pixels, of the car shown before the last Next or Prev
	/// press; the bars lerp from these widths to the new car's widths.
	/// </summary>
	private float oldSteerValue;
	private float oldEngineValue;
	
	private int totalCoins;
	private int totalCash;
	private int dialogIndex;

	/// <summary>
	/// Set when the shown car has no "carN" flag of 1; it makes the Play button open the unlock
	/// dialog instead of loading the level.
	/// </summary>
	private bool isCurrentCarLocked;
	/// <summary>
	/// Copied to GUI.enabled on each OnGUI pass and set false when the unlock dialog opens, so the
	/// screen's own buttons ignore clicks meanwhile.
	/// </summary>
	private bool enableGUI;
	
	private NoCoinsDialog noCoinsDialog;
	private NotEnoughCashDialog notEnoughCashDialog;
	private NotEnoughCoinsDialog notEnoughCoinsDialog;
	private UnlockCarDialog unlockCarDialog;
	
	private Timer time;
	public GameObject texture_loading;
	public GameObject texture_loading2;
	public AudioClip sound_touch;
	public AudioClip sound_carselect;
	private bool hasNewLevelLoaded = false;
  public GameObject Loading;
	bool Car2Purchased = false;
	bool Car3Purchased = false;
	bool isInAppPurchasing = false;
	/// <summary>
	/// Finds the most expensive car not yet owned among indexes 2 and 1 that the given cash and
	/// coins can pay for. It returns that car's name as "bus" plus its number and mirrors its price
	/// and stats into checkCarUnlock_* preferences; index 0 is never checked. Example: 40000 cash
	/// and 0 coins fails index 2 (70000) and picks "bus2" if "car2" is below 1. It returns an empty
	/// string when nothing fits. The static tables must already be filled, or the lookups throw.
	/// </summary>
	public static string checkCarUnlock(int cash, int coins) {
		string selected = string.Empty;
		
		// Reset the playerprefs
		PlayerPrefs.SetString("checkCarUnlock_Name", string.Empty);
		PlayerPrefs.SetInt("checkCarUnlock_Cash", 0);
		PlayerPrefs.SetString("checkCarUnlock_Coins", string.Empty);
		
		// Check if the car selected can be unlocked with total cache and coins
		for (int i = 2; i > 0; i--) {
			// GetInt returns 0 for a missing key, so a car that was never bought counts as not
			// owned.
			if (cash >= cashValues[i] && coins >= coinValues[i] && PlayerPrefs.GetInt("car" + (i + 1)) < 1) {
				selected = "bus" + (i + 1);
				
				PlayerPrefs.SetString("checkCarUnlock_Name", selected);
				PlayerPrefs.SetInt("checkCarUnlock_Cash", cashValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_Coins", coinValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_car", i+1);
				
				PlayerPrefs.SetString("checkCarUnlock_selected_car", selected);
				PlayerPrefs.SetInt("checkCarUnlock_steer", steerValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_engine", engineValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_carscore", carScoreValues[i]);
				PlayerPrefs.SetInt("checkCarUnlock_fourwheeldrive", isFourWheelDrive[i]);
				PlayerPrefs.Save();
				
				// Breaking on the first match keeps the higher-priced car when both qualify.
				break;
			}
		}
		
		PlayerPrefs.Save();
		
		// Return the string
		return selected;
	}
	public void FailPurchaseEventListener()
	{
		 isInAppPurchasing = false;
	}
/// <summary>
/// Order matters here. The dialogs and the buy-button handler are wired first, car1 is forced to
/// owned, and only cars[0] is left active to match currentIndex 0. The tables are then filled
/// before LoadLevel, which reads them at the end to save car 0's settings and load the "level"
/// scene straight away.
/// </summary>
void Start() {
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		InitializeDialogs();
		GameObject.Find("BuyButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(this.BuyButton_OnClick);
		Screen.orientation = ScreenOrientation.LandscapeRight;
		oldSteerValue = oldEngineValue = 0;
		PlayerPrefs.SetInt("car1", 1);
		PlayerPrefs.Save();
		isCurrentCarLocked = false;
		// The shared Timer drives the stat-bar animation: OnGUI reads its elapsed seconds, and
		// Next and Prev reset it.
		time = (Timer)GameObject.Find("Timer").GetComponent("Timer");
		time.Start();
		
		for (int i = 0; i < cars.Length; i++) {
			cars[i].SetActive(false);
		}
		cars[0].SetActive(true);
		currentIndex = previousIndex = 0;
		
		// The tables hold three entries, so cars must not have more than three models, or stepping
		// to a fourth would index past them.
		int size = 3;
		
		cashValues = new int[size];
		coinValues = new int[size];
		carScoreValues = new int[size];
		
		steerValues = new int[size];
		engineValues = new int[size];
		
		carSteerValues = new int[size];
		carEngineValues = new int[size];
		
	
		
		totalCash = PlayerPrefs.GetInt("cash");
		totalCoins = PlayerPrefs.GetInt("coins");
		
	
	
		
		
		cashValues[0] = 0;
		cashValues[1] = 31000;
		cashValues[2] = 70000;
		
		coinValues[0] = 0;
		coinValues[1] = 0;
		coinValues[2] = 1200;
		
		steerValues[0] = 20;
		steerValues[1] = 23;
		steerValues[2] = 28;
		
		engineValues[0] = 22;
		engineValues[1] = 32;
		engineValues[2] = 33;
		
		carScoreValues[0] = 250;
		carScoreValues[1] = 500;
		carScoreValues[2] = 1000;
		
		carSteerValues[0] = 20;
		carSteerValues[1] = 30;
		carSteerValues[2] = 35;
		
		carEngineValues[0] = 20;
		carEngineValues[1] = 30;
		carEngineValues[2] = 35;
		
		// Read at the same index as the other tables; entries 0 to 2 are 0, so none of the three
		// selectable cars is saved as four-wheel drive.
		isFourWheelDrive = new int[] {0, 0, 0, 1};
	
		// Setting button skins		
		skin_button_play.label.fontSize = (int)UtilsGame.getY(22);
    	skin_button_play.label.fontStyle = FontStyle.Normal;
		skin_button_back.label.fontSize = (int)UtilsGame.getY(22);
   		skin_button_back.label.fontStyle = FontStyle.Normal;
		enableGUI = true;
		LoadLevel ();
	}
	
  /// <summary>
  /// Marks the car at currentIndex as owned after a store purchase and clears the purchasing flag.
  /// Unlike UnlockCar_Yes_OnClick, it deducts no cash or coins and does not call PlayerPrefs.Save.
  /// </summary>
  public void StoreSuccessfullPurchaseEventListener(string productId)
  {
    isInAppPurchasing = false;
    PlayerPrefs.SetInt("car" + (currentIndex + 1), 1);
    isCurrentCarLocked = false;
    if (currentIndex == 1)
    {
      print("Truck Purchased 2.");
      
    }
    else if(currentIndex == 2)
    {
      print("Truck Purchased 3.");
      
    }
  }
	void BuyButton_OnClick(GameObject sender)
	{
		if (isCurrentCarLocked) {
		}
	}
	
	/// <summary>
	/// Builds the four dialogs and subscribes their buttons. The not-enough-cash OK button reuses
	/// the no-coins Later handler, which hides only noCoinsDialog and re-enables the GUI.
	/// </summary>
	private void InitializeDialogs(){
		noCoinsDialog = new NoCoinsDialog();
		noCoinsDialog.NoCoins_Button_Later_OnClick += new NoCoinsDialog.OnClickEvent(NoCoins_Button_Later_OnClick);
		noCoinsDialog.NoCoins_Button_Morecoins_OnClick += new NoCoinsDialog.OnClickEvent(NoCoins_Button_Morecoins_OnClick);
		
		notEnoughCashDialog = new NotEnoughCashDialog();
		notEnoughCashDialog.NoCash_Button_Ok_OnClick += new NotEnoughCashDialog.OnClickEvent(NoCoins_Button_Later_OnClick);
		
		notEnoughCoinsDialog = new NotEnoughCoinsDialog();
		
		unlockCarDialog = new UnlockCarDialog();
		unlockCarDialog.UnlockCar_Yes_OnClick += new UnlockCarDialog.OnClickEvent(UnlockCar_Yes_OnClick);
		unlockCarDialog.UnlockCar_No_OnClick += new UnlockCarDialog.OnClickEvent(UnlockCar_No_OnClick);
	}
	
	private void NoCoins_Button_Morecoins_OnClick(){
		 Play_ButtonClickSound();
		enableGUI = true;
		texture_loading.SetActive(true);
		Application.LoadLevel(3);
	}
	
	private void NoCoins_Button_Later_OnClick(){
		 Play_ButtonClickSound();
		noCoinsDialog.Hide();
		enableGUI = true;
	}
	
	/// <summary>
	/// Only cash is checked before unlocking, but the coin price is still subtracted, and the saved
	/// totals are clamped at 0. Example: 40000 cash buying index 1 (31000 cash, 0 coins) leaves
	/// 9000 cash and unchanged coins. When cash is short, the unlock dialog closes and the
	/// not-enough-cash dialog opens with enableGUI still false.
	/// </summary>
	private void UnlockCar_Yes_OnClick(){
		 Play_ButtonClickSound();
		if(totalCash >= cashValues[currentIndex]){
			PlayerPrefs.SetInt("car" + (currentIndex + 1), 1);
			isCurrentCarLocked = false;
			unlockCarDialog.Hide();
			enableGUI = true;
			totalCash = totalCash - cashValues[currentIndex];
			totalCoins = totalCoins - coinValues[currentIndex];
			PlayerPrefs.SetInt("cash", totalCash < 0 ? 0 : totalCash);
			PlayerPrefs.SetInt("coins", totalCoins < 0 ? 0 : totalCoins);
			PlayerPrefs.Save();
		}else{
			unlockCarDialog.Hide();
			if(totalCash < cashValues[currentIndex]){
				notEnoughCashDialog.Show();
			}
		}
	}
	
	private void UnlockCar_No_OnClick(){
		Play_ButtonClickSound();
		unlockCarDialog.Hide();
		enableGUI = true;
	}
	
	void Update() {
		// Activates texture_loading2 on every frame; OnGUI draws the selection screen only while
		// that object is inactive.
		texture_loading2.SetActive(true);
		// While a store purchase is in progress, the Escape key is ignored.
		if(isInAppPurchasing){
			return;
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			texture_loading.SetActive(true);
			Application.LoadLevel(1);
		}
	}
	
	void OnGUI() {
		
		// The first pass that finds texture_loading2 active only sets hasNewLevelLoaded; no pass
		// draws anything while it is active.
		if(texture_loading2.activeSelf && !hasNewLevelLoaded){
			hasNewLevelLoaded = true;
		} else if(!texture_loading2.activeSelf){
			GUI.enabled = enableGUI;

			GUI.DrawTexture(new Rect(Screen.width - UtilsGame.getX(box_cash.width + 60), UtilsGame.getY(60), UtilsGame.getX(box_cash.width), UtilsGame.getY(box_cash.height)), box_cash);
			GUI.DrawTexture(new Rect(Screen.width - UtilsGame.getX(box_cash.width + 550), UtilsGame.getY(70), UtilsGame.getX(box_cash.width), UtilsGame.getY(box_cash.height)), box_cash);
			
			GUI.DrawTexture(new Rect(UtilsGame.getX(60), UtilsGame.getY(430), UtilsGame.getX(bar_steering_back.width - 2), UtilsGame.getY(bar_steering_back.height)), bar_steering_back);
			GUI.DrawTexture(new Rect(UtilsGame.getX(60), UtilsGame.getY(380), UtilsGame.getX(bar_engine_back.width - 2), UtilsGame.getY(bar_engine_back.height)), bar_engine_back);
			// Mathf.Lerp clamps its third argument to [0,1], so each bar grows from the previous
			// car's width to the new one over the first second after time.reset(). The steering
			// target is carSteerValues/50 of the scaled (width+40), so 30 gives 0.6 of it. The
			// engine target is /100 of (width+50), so 30 gives 0.3 of it.
			GUI.DrawTexture(new Rect(UtilsGame.getX(67), UtilsGame.getY(433), Mathf.Lerp(oldSteerValue, (carSteerValues[currentIndex] * UtilsGame.getX(bar_steering.width + 40)) / (50), time.GetElapsedSeconds()), UtilsGame.getY(bar_steering.height / 2)), bar_steering);
			GUI.DrawTexture(new Rect(UtilsGame.getX(67), UtilsGame.getY(383), Mathf.Lerp(oldEngineValue, (carEngineValues[currentIndex] * UtilsGame.getX(bar_steering.width + 50)) / (100), time.GetElapsedSeconds()), UtilsGame.getY(bar_steering.height / 2)), bar_steering);
			
			if (isCurrentCarLocked) {
				GUI.DrawTexture(new Rect(UtilsGame.getX(480), UtilsGame.getY(250), UtilsGame.getX(texture_lock.width), UtilsGame.getY(texture_lock.height)), texture_lock);
			}
			
			// Next is hidden on the last car and Prev on the first, which keeps currentIndex
			// inside the cars array.
			if (currentIndex != cars.Length - 1) {
				GUI.skin = skin_button_next;
				if (GUI.Button(new Rect(UtilsGame.getX(680), UtilsGame.getY(270), UtilsGame.getX(skin_button_next.button.normal.background.width), UtilsGame.getY(skin_button_next.button.normal.background.height)), string.Empty)) {
					Play_ButtonClickSound();
					time.reset();
					// The old bar widths are taken, as the bars draw them, before the index
					// changes so the animation starts from the previous car's value.
					oldSteerValue = (carSteerValues[currentIndex] * UtilsGame.getX(bar_steering.width + 40)) / (50);
					oldEngineValue = (carEngineValues[currentIndex] * UtilsGame.getX(bar_steering.width + 50)) / (100);
					
					previousIndex = currentIndex;
					currentIndex++;
					// The new model is activated before the old one is hidden, so one car stays
					// active after each step.
					cars[currentIndex].SetActive(true);
					cars[previousIndex].SetActive(false);
					
					isCurrentCarLocked = false;
					
					// Check if the car is unlocked or not
					if (PlayerPrefs.GetInt("car" + (currentIndex + 1), 0) == 0) {
						isCurrentCarLocked = true;
					}
				}
			}
			
			
			if (currentIndex != 0) {
				GUI.skin = skin_button_prev;
				if (GUI.Button(new Rect(UtilsGame.getX(200), UtilsGame.getY(270), UtilsGame.getX(skin_button_prev.button.normal.background.width), UtilsGame.getY(skin_button_prev.button.normal.background.height)), string.Empty)) {
					Play_ButtonClickSound();
					time.reset();
					oldSteerValue = (carSteerValues[currentIndex] * UtilsGame.getX(bar_steering.width + 40)) / (50);
					oldEngineValue = (carEngineValues[currentIndex] * UtilsGame.getX(bar_steering.width + 50)) / (100);
					
					previousIndex = currentIndex;
					currentIndex--;
					cars[currentIndex].SetActive(true);
					cars[previousIndex].SetActive(false);
					
					// Check if the car is unlocked or not
					isCurrentCarLocked = false;
					if (PlayerPrefs.GetInt("car" + (currentIndex + 1), 0) == 0) {
						isCurrentCarLocked = true;
					}
				}
			}
			
			GUI.skin = skin_button_back;
			if (GUI.Button(new Rect(UtilsGame.getX(270), Screen.height - UtilsGame.getY(110), UtilsGame.getX(skin_button_back.button.normal.background.width), UtilsGame.getY(skin_button_back.button.normal.background.height)), string.Empty)) {
				Play_ButtonClickSound();
				Application.LoadLevel(1);
			}
			
			GUI.skin = skin_button_play;
			if (GUI.Button(new Rect(Screen.width - UtilsGame.getX(220), Screen.height - UtilsGame.getY(110), UtilsGame.getX(skin_button_play.button.normal.background.width), UtilsGame.getY(skin_button_play.button.normal.background.height)), string.Empty)) {
				Play_ButtonClickSound();
				if(Application.platform == RuntimePlatform.Android && !Application.isEditor){
				}
				
				// A locked car disables the screen's buttons and opens the unlock dialog. An owned
				// car writes the same settings as LoadLevel and loads the saved "level" scene.
				if (isCurrentCarLocked) {
					enableGUI = false;
					unlockCarDialog.Show();
				} else {
					PlayerPrefs.SetString("selected_car", cars[currentIndex].name);
					PlayerPrefs.SetInt("trailer", currentIndex);
					PlayerPrefs.SetInt ("steer", steerValues[currentIndex]);
					PlayerPrefs.SetInt ("engine", engineValues[currentIndex]);
					PlayerPrefs.SetInt ("carscore", carScoreValues[currentIndex]);
					PlayerPrefs.SetInt ("fourwheeldrive", isFourWheelDrive[currentIndex]);
					PlayerPrefs.Save();
					texture_loading2.SetActive(true);
					Application.LoadLevel(PlayerPrefs.GetInt("level"));
				}
			}
			
			GUI.skin = skin_button_play;
			// Shows the player's current cash in the top-right box and, on the left, the price of
			// the shown car.
			GUI.Label(new Rect(Screen.width - UtilsGame.getX(125), UtilsGame.getY(60), UtilsGame.getX(220), UtilsGame.getY(200)), totalCash + string.Empty);

			GUI.skin = skin_button_back;
			// Sets the shared skin's label style to bold on every pass, overriding the Normal
			// style set in Start.
			skin_button_back.label.fontStyle = FontStyle.Bold;
			GUI.Label (new Rect (UtilsGame.getX(100), UtilsGame.getY(70), UtilsGame.getX(85), UtilsGame.getY(150)), " " + cashValues[currentIndex]);
			 
			// Only one dialog is drawn per pass, checked in this order. GUI.enabled is forced true
			// before the last three so their buttons work while enableGUI is false; noCoinsDialog
			// is drawn under whatever enableGUI holds.
			if (noCoinsDialog.isShown) {
				noCoinsDialog.OnGUI();
			}
			else {
				if(notEnoughCashDialog.isShown){
					GUI.enabled = true;
					notEnoughCashDialog.OnGUI();
				}else{
					if(notEnoughCoinsDialog.isShown){
						GUI.enabled = true;
						notEnoughCoinsDialog.OnGUI();
					}else{
						if(unlockCarDialog.isShown){
							GUI.enabled = true;
							unlockCarDialog.OnGUI();
						}
					}
				}
			}
			
		}
	}
	
	void Play_ButtonClickSound()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}
	
	/// <summary>
	/// Saves the car at currentIndex as the chosen vehicle: its name, its index as "trailer",
	/// steering, engine, score and drive flag. It then loads the scene number stored under "level",
	/// and a missing key gives scene 0.
	/// </summary>
	void LoadLevel () {
		PlayerPrefs.SetString("selected_car", cars[currentIndex].name);
		PlayerPrefs.SetInt("trailer", currentIndex);
		PlayerPrefs.SetInt("steer", steerValues[currentIndex] );
		PlayerPrefs.SetInt("engine",engineValues[currentIndex]);
		PlayerPrefs.SetInt ("carscore", carScoreValues[currentIndex]);
		
		PlayerPrefs.SetInt ("fourwheeldrive", isFourWheelDrive[currentIndex]);
		PlayerPrefs.Save();
		texture_loading2.SetActive(true);
		Application.LoadLevel(PlayerPrefs.GetInt("level"));	
	}
}
