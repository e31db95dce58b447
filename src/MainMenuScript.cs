/*
 * Runs the main menu. Each public handler plays the shared click sound, found by the object name
 * "buttonclick", and then opens or closes a panel or writes PlayerPrefs. Picking a mode stores
 * "Mode" and "NextScene" and then shows the Loading object. Escape asks for an exit ad at most
 * once per second, using the once flag and the allowAgain coroutine. Purchases go through
 * GSSInAppPurchases with this object as the receiver, and PurchaseSuccessful hides the remove-ads
 * button when the matching id comes back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour, IGSSInAppPurchases{
	public GameObject PlayButton;
	public GameObject SettingButton;
	public GameObject AboutButton;
	public GameObject SettingDialog;
	public GameObject AboutUsDialog;
	public GameObject Loading;
	public GameObject RemoveAds;
	public GameObject RateDialog;
	public GameObject ModeSelection;
	
    // Use this for initialization
	void Awake(){

	}

    void Start()
    {
        // The banner is requested as soon as the menu starts, before any button is pressed.
        ConsoliGSSUtills.showBanner();
    }
	
	// Update is called once per frame
    bool once = false;
    void Update()
    {
        Debug.Log("once outside "+once);
        if (Input.GetKey(KeyCode.Escape) && !once)
        {
            once = true;
            ConsoliAds.Instance.LogScreen("Exit Game");
            ConsoliGSSUtills.showExitAd();
            // The coroutine is started by its string name, so this string must match the
            // allowAgain method below.
            StartCoroutine("allowAgain");
        }
	}

    IEnumerator allowAgain()
    {
        // After one second the flag clears, so holding Escape down triggers the exit ad again
        // about once per second.
        yield return new WaitForSeconds(1);
        once = false;
    }
	
	public void FreeMode(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        ModeSelection.SetActive(false);
        // Free mode stores Mode 0 and careerMode stores 1, and both set NextScene to TaxiSelection
        // before the Loading object is shown.
        PlayerPrefs.SetInt("Mode", 0);
        PlayerPrefs.SetString("NextScene", "TaxiSelection");
        Loading.SetActive(true);
	}

    public void careerMode()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        ModeSelection.SetActive(false);
        PlayerPrefs.SetInt("Mode", 1);
        PlayerPrefs.SetString("NextScene", "TaxiSelection");
        Loading.SetActive(true);
    }

    public void CrossButton()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        ModeSelection.SetActive(false);
    }

	public void PlayButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
        ModeSelection.SetActive(true);
	}
	
	public void SettingButtonClicked(){
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
        SettingDialog.SetActive(true);
	}

    public void AboutUsButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        AboutUsDialog.SetActive(true);
    }

    public void CarSelectionButtonClicked(){
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
		PlayerPrefs.SetString ("NextScene", "TaxiSelection");
        // Unlike the mode handlers, this loads the "Loading" scene directly, after NextScene has
        // been stored for it to read.
        UnityEngine.Application.LoadLevel("Loading");
	}
	
	public void RatebuttonClicked(){
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
        RateDialog.SetActive(true);
	}
	
	public void MoreAppsButtonClicked(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
	}
	
	public void NotNowButtonClicked(){
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
        SettingDialog.SetActive(false);
	}

    public void NotNowButtonClicked2()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        AboutUsDialog.SetActive(false);
    }
	
	public void FeedBackButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
        // Feedback closes the rate dialog through HideRateDialog, which also brings the main
        // buttons back.
        HideRateDialog();
	}
	
	public void RemoveAdsButtonClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play ();
        // Passing this object lets the purchase library call back into PurchaseSuccessful or
        // PurchaseCanceled.
        handlerIAPItem("com.elritro.extreme.offroad.tour.bus.sim.removeads");
	}

    public void PurchaseSuccessful(string Id)
    {
        // Only the same id that RemoveAdsButtonClicked requests is handled; any other id is
        // ignored.
        if (Id.Equals("com.elritro.extreme.offroad.tour.bus.sim.removeads")){
            RemoveAds.SetActive(false);
            Debug.Log("remove ads succees");
            ConsoliGSSUtills.removeAds();
        }
    }

    public void handlerIAPItem(string id)
    {
        GSSInAppPurchases.PurchaseItem(id, this);
    }

    /// <summary>
    /// A cancelled purchase changes nothing, so the remove-ads button stays visible.
    /// </summary>
    public void PurchaseCanceled(string sku)
    { }

	/// <summary>
	/// ShowRateDialog and HideRateDialog pair with HideAll and ShowAll, so the play, settings and
	/// about buttons are hidden while the rate dialog is open.
	/// </summary>
	private void ShowRateDialog(){
		HideAll ();
		RateDialog.SetActive (true);
	}
	
	private void HideRateDialog(){
		ShowAll ();
		RateDialog.SetActive (false);
	}
	
	private void HideAll(){
		PlayButton.SetActive (false);
		SettingButton.SetActive (false);
		AboutButton.SetActive (false);
	}
	
	private void ShowAll(){
		PlayButton.SetActive (true);
		SettingButton.SetActive (true);
		AboutButton.SetActive (true);
	}
}
