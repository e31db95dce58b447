/*
 * On start, reads the saved bus choice and activates the matching one of four bus objects. A
 * missing key reads as 1, and any other value outside 1 to 3 shows Bus4. The other buses are never
 * hidden here.
 */
using UnityEngine;

public class SelectedBus : MonoBehaviour {

    public GameObject Bus1,Bus2,Bus3,Bus4;

	// Use this for initialization
	void Start () {
        SetSelectedBus();

    }

	// Update is called once per frame
	void Update () {
	
	}

    void SetSelectedBus()
    {
        int bus = PlayerPrefs.GetInt("Selected Bus", 1);
        if (bus == 1)
        {
            Bus1.SetActive(true);
        }else if (bus == 2)
        {
            Bus2.SetActive(true);
        }
        else if (bus == 3)
        {
            Bus3.SetActive(true);
        }
        else
        {
            Bus4.SetActive(true);
        }
    }
}
