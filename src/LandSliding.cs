/*
 * Starts a rock slide when a Car-tagged collider enters: it vibrates, shows the warning, shakes
 * the camera and lets every child rock rigidbody fall. It then destroys itself so it cannot fire
 * again.
 */
using UnityEngine;

public class LandSliding : MonoBehaviour {

	public GameObject RockParnet;
	public GameObject Warning;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Car"))
		{
			StartLandSliding();
		}
	}

	void StartLandSliding()
	{
		Handheld.Vibrate ();
		Warning.SetActive (true);
		FindObjectOfType<CameraShake>().Shake();
		Rigidbody[] childRocks = RockParnet.GetComponentsInChildren<Rigidbody> ();
		foreach (Rigidbody r in childRocks) {
						r.isKinematic=false;
				}
		Destroy(this.gameObject);
	}
}
