using UnityEngine;

public class Colliding : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision other){
		// Plays the sound on an object named "Colliding", which must exist in the scene.
		if(other.collider.tag.Equals ("hurdle"))
		GameObject.Find ("Colliding").GetComponent<AudioSource> ().Play ();

	}
}
