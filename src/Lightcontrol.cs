using UnityEngine;

public class Lightcontrol : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		transform.GetComponent<Light>().intensity = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.GetComponent<Light>().intensity <0.9f )
		{
			// The step is per frame, not per second. Going from 0 to 0.9 takes about 900 frames,
			// roughly 15 s at 60 fps.
			transform.GetComponent<Light>().intensity += 0.001f;					
		}
	}
}
