/*
 * Handles a rating dialog's three buttons: each hides the dialog, one also opens the store page in
 * the browser, and one stores 1 under the NeverRateUs preference key.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {

    public GameObject RateUsDialogue;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void RateClicked()
    {
        RateUsDialogue.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroad.bus.game");
    }
    public void NotNowClicked()
    {
        RateUsDialogue.SetActive(false);
    }
    public void NeverClicked()
    {
        PlayerPrefs.SetInt("NeverRateUs",1);
        RateUsDialogue.SetActive(false);
    }
}
