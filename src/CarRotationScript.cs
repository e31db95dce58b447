using UnityEngine;

public class CarRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins one degree per frame around y, so the speed follows the frame rate.
		transform.Rotate(0,-1,0);
	}
}
