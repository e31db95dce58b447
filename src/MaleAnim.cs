using UnityEngine;

public class MaleAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs an Animator on this object. Play runs once, here at start.
		this.gameObject.GetComponent<Animator>().Play(0);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
