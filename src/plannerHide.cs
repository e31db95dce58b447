using UnityEngine;

public class plannerHide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hides itself once a Bus leaves the trigger; nothing here turns it back on.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Bus") {
			gameObject.SetActive(false);
		}
	}
}
