using UnityEngine;

public class LookAtScript : MonoBehaviour {
	public Transform[] BusCollider;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The stored value is 1-based: 1 aims at BusCollider[0]. It must stay within 1 to the
		// array length.
		this.transform.LookAt(BusCollider[PlayerPrefs.GetInt("Selected Bus",1)-1]);
	}
}
