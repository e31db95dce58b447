using UnityEngine;

public class AccelerometerInput : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Sideways tilt is sent every frame as the steering value to the object named MAIN.
		GameObject.Find ("MAIN").SendMessage ( "SetSteeringVal",Input.acceleration.x);

	}
}
