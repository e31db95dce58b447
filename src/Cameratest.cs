using UnityEngine;

public class Cameratest : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns the yaw back at 10 degrees per second and stops once it is 1 degree or less.
		if (gameObject.transform.localEulerAngles.y > 1) {
			gameObject.transform.localEulerAngles = new Vector3 (gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y - 10 * Time.deltaTime, gameObject.transform.localEulerAngles.z);
		}
	}
}
