/*
 * Activates one of three bus objects at start, chosen by the stored "Selected Bus" preference
 * (default 1); stored values other than 1, 2 or 3 activate none.
 */
using UnityEngine;

public class FinalSelectedBus : MonoBehaviour {


	public GameObject Bus1;
	public GameObject Bus2;
	public GameObject Bus3;
	public GameObject[] ExtraWheels;
	
	// Use this for initialization
	void Start () {

		SetSelectedBus ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void HideExtraWheels(){
		foreach (GameObject w in ExtraWheels)
		{
			// Keeps each wheel's local x and y and moves only its local z to 1.
			w.transform.localPosition=new Vector3(w.transform.localPosition.x,w.transform.localPosition.y,1);
		}
	}

	void SetSelectedBus(){
		int selected_bus;

		selected_bus=PlayerPrefs.GetInt("Selected Bus",1);
		
		if(selected_bus==1)
		{
			Bus1.SetActive(true);
		}
		else if(selected_bus==2)
		{
			Bus2.SetActive(true);
			HideExtraWheels();
		}
		else if(selected_bus==3)
		{
			Bus3.SetActive(true);
		}
	}
}
