using UnityEngine;

public class RotateCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns about Y at 5 degrees per second, whatever the frame rate.
        transform.Rotate(new Vector3(0, 5 * Time.deltaTime, 0));
	}
}
