using UnityEngine;

public class check : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Subscribes once at start; Start throws if no object named "Mainmenu" exists or it lacks
		// a Dailogesbutton.
		GameObject.Find("Mainmenu").GetComponent<Dailogesbutton>().Touch_down_click += new System.Action(Play_ButtonClick);
	}
	
	void Play_ButtonClick () {

		Debug.Log ("works");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
