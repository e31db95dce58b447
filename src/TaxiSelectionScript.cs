/*
 * Lets the player browse the bus models under `buses`, showing one at a time by its 1-based number
 * in selectedBusNum, and unlock them with saved XP, an in-app purchase or XP earned from a
 * rewarded video. All progress is held in PlayerPrefs: "BusN" set to 1 means owned, plus "Selected
 * Bus", "XP" and "Mode". Awake restores the saved bus and its arrow state. Start subscribes to the
 * ad event and shows XP. Each arrow click moves selectedBusNum and calls CheckForUnlock, which
 * shows that bus and either its lock and price or the Select button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaxiSelectionScript : MonoBehaviour, IGSSInAppPurchases {

	public GameObject buses;

	public GameObject rightButton;

	public GameObject leftButton ;

	int currentLevel;
	int totalLevelsUnlocked = 1;

	int selectedlevel;


	public GameObject unlockAllButton ;

	public GameObject lockedImg ;

	public GameObject Loading;

	public Text XPText ;

	public Text costText;

	public int[] cost;

	public GameObject VideoButton;
	public int selectedBusNum;

	public GameObject SelectButton ;

	bool isWatchVideoClicked ;

	void Awake () {

		// Bus 1 is marked owned on every load, so the default selection can always be used.
		PlayerPrefs.SetInt ("Bus1", 1);

		selectedBusNum = PlayerPrefs.GetInt ("Selected Bus", 1);
		hideAllBuses ();
		// Child index is bus number minus one, e.g. saved bus 3 shows child 2.
		buses.transform.GetChild(selectedBusNum-1).gameObject.SetActive(true);

		// Arrows are hidden by disabling their Image at the ends of the range 1 to 4.
		if (selectedBusNum == 4) {
			rightButton.GetComponent<Image> ().enabled = false;
		} else if (selectedBusNum == 1) {
			leftButton.GetComponent<Image> ().enabled = false;
		}

		// Once buses 2, 3 and 4 are all owned, the unlock-all offer and the lock image are hidden.
		if (PlayerPrefs.GetInt ("Bus3", 0) == 1 && PlayerPrefs.GetInt ("Bus2", 0) == 1 && PlayerPrefs.GetInt ("Bus4", 0) == 1) {
			unlockAllButton.SetActive (false);
			lockedImg.SetActive(false);
		}

	}

	void hideAllBuses(){
		for(int i = 0 ; i< buses.transform.childCount;i++){
			buses.transform.GetChild (i).gameObject.SetActive (false);
		}
	}

	// Use this for initialization
	void Start () {



		// The reward is granted only if this screen's video button set isWatchVideoClicked.
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShownEvent;

	

		currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		totalLevelsUnlocked = PlayerPrefs.GetInt ("TotalLevelsUnlocked", 1);
		// Starts at the last unlocked level, so selectedlevel + 1 equals totalLevelsUnlocked and
		// the guard in SelectButtonClicked lets selection through.
		selectedlevel = totalLevelsUnlocked - 1;

	


	

		int xp = PlayerPrefs.GetInt ("XP", 0);
		// "n0" groups thousands without decimals, e.g. 12500 shows "$ 12,500".
		XPText.text = "$ " + xp.ToString ("n0");

		ShowSelectedBus ();
	}

	public void VideoButtonClicked(){
		
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		isWatchVideoClicked = true;

		ConsoliGSSUtills.showRewardedVideo ();
		Debug.Log ("watch vedio after watching");

	}

	public void onRewardedVideoAdShownEvent(){
		
		// Adds 300 XP once per click and clears the flag, so a later ad event without a new click
		// grants nothing.
		if(isWatchVideoClicked){
			int xp = PlayerPrefs.GetInt ("XP", 0);
			PlayerPrefs.SetInt ("XP",xp + 300);
			isWatchVideoClicked = false;

			if (XPText != null) {
				XPText.text = " " + PlayerPrefs.GetInt ("XP", 0).ToString ("n0");
			} else {
				Debug.Log ("text is null " );
			}
		}
	}




	public void SelectButtonClicked () {
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		// The target scene is passed through "NextScene" and Loading is activated. Mode 1 goes to
		// LevelSelection, Mode 0 goes to GamePlay, and any other Mode does nothing.
		if (PlayerPrefs.GetInt ("Mode", 0) == 1) {
			if (selectedlevel + 1 > totalLevelsUnlocked) {
				return;
			}

			PlayerPrefs.SetString ("NextScene", "LevelSelection");
			Loading.SetActive (true);

				Debug.Log ("bus selcted " + PlayerPrefs.GetInt ("Selected Bus",1));

		} else if (PlayerPrefs.GetInt ("Mode", 0) == 0) {
			PlayerPrefs.SetString ("NextScene", "GamePlay");
			Loading.SetActive (true);
		}
	}

	public void BackButtonClicked () {
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();


		PlayerPrefs.SetString ("NextScene", "MainMenu");
		Loading.SetActive (true);
	}

	void ShowSelectedBus () {
	
			CheckForUnlock ();
		
	}



	public void LeftNavButton_OnClick () {
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Arrow images change only at boundaries: reaching 1 hides left, and stepping from 4 to 3
		// shows right again.
		selectedBusNum--;
		if (selectedBusNum == 1) {
			leftButton.GetComponent<Image> ().enabled = false;
		} 

		if (selectedBusNum == 3) {
			rightButton.GetComponent<Image> ().enabled = true;
		} 

		CheckForUnlock ();
	}

	public void RightNavButton_OnClick () {
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		// Reaching 4 hides the right arrow, and stepping from 1 to 2 shows the left one.
		selectedBusNum++;

		if (selectedBusNum == 4) {
			rightButton.GetComponent<Image> ().enabled = false;
		} 

		if (selectedBusNum == 2) {
			leftButton.GetComponent<Image> ().enabled = true;
		} 

		CheckForUnlock ();
	}


	public void UnlockAllBusClick(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// The outcome arrives through PurchaseSuccessful or PurchaseCanceled.
		handlerIAPItem ("com.elritro.extreme.offroad.tour.bus.sim.unlockall");
	}

	void CheckForUnlock () {

	
		hideAllBuses ();
		buses.transform.GetChild(selectedBusNum-1).gameObject.SetActive(true);



	
			// A locked bus shows its price from cost[n-1], e.g. bus 3 priced 10000 shows "Use $
			// 10,000 to unlock this Bus". Only an owned bus is saved as the selection.
			if (PlayerPrefs.GetInt ("Bus" + selectedBusNum, 0) == 0) {
				lockedImg.SetActive (true);
				SelectButton.SetActive (false);
			costText.text = "Use $ "  + cost [selectedBusNum-1].ToString ("n0") + " to unlock this Bus";
			} else {
				lockedImg.SetActive (false);
				SelectButton.SetActive (true);
			costText.text = string.Empty;
				PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);
			}
	


	}
	
	public void BuyButtonClicked () {

			int xp  = PlayerPrefs.GetInt ("XP", 0);


				// If XP covers the price it is deducted and the bus is marked owned and selected;
				// otherwise nothing changes. Example: 12000 XP and a price of 10000 leave 2000.
				if (xp >= cost [selectedBusNum-1]) {
					xp -= cost [selectedBusNum-1];
					PlayerPrefs.SetInt ("XP", xp);
				XPText.text = "$ " + xp;


					lockedImg.SetActive (false);
					SelectButton.SetActive (true);
				costText.text = string.Empty;
					PlayerPrefs.SetInt ("Bus" + selectedBusNum, 1);
					PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);
				}

    }





	public void PurchaseSuccessful(string Id)
	{
		
		if (Id.Equals ("com.elritro.extreme.offroad.tour.bus.sim.unlockall")) {
			Debug.Log ("success");
			// Marks Bus1 through BusN owned, where N is the number of bus children.
			for (int i = 1; i <= buses.transform.childCount; i++) {
				PlayerPrefs.SetInt ("Bus" + i, 1);
			}
			lockedImg.SetActive (false);

			PlayerPrefs.SetInt ("Selected Bus", selectedBusNum);
		}

	}

	public void handlerIAPItem(string id)
	{
		GSSInAppPurchases.PurchaseItem (id, this);
	}

	public void PurchaseCanceled(string sku)
	{

	}

}
