/*
 * Hides each StoneToPick collider that enters. The first one schedules enableScript three seconds
 * later. That method shows every bucket stone and adds CheckIsTruck to each stone's first
 * grandchild.
 */
using UnityEngine;

public class PickStone : MonoBehaviour {
	public GameObject[] bucketStone;
	private bool isOn=true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag == "StoneToPick") {
			other.gameObject.SetActive(false);
			// isOn is never set back to true, so only the first pickup schedules this.
			if(isOn)
				Invoke ("enableScript", 3);
			isOn = false;

			
		}
	}

	void invisbleStones()
	{
	}

	void enableScript()
	{
		foreach (GameObject stones in bucketStone) {
			stones.SetActive (true);
		}
		print ("Attached Script!! ");
		foreach (GameObject stones in bucketStone) {
			stones.transform.GetChild (0).GetChild(0).gameObject.AddComponent<CheckIsTruck> ();
		}
	}
}
