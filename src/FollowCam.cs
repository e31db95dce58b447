using UnityEngine;

public class FollowCam : MonoBehaviour {

	GameObject MainCamera;

	// Use this for initialization
	void Start () {
		MainCamera=GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps this object 50 units above the camera each frame; Start must have found "Main
		// Camera".
		this.transform.position=new Vector3(MainCamera.transform.position.x,MainCamera.transform.position.y+50,MainCamera.transform.position.z);
	}
}
