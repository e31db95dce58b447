using UnityEngine;

public class TruckStuck : MonoBehaviour {
	private bool isFail;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "hurdle") {
			print ("TruckStuck");
			// The collision sound is skipped once the game is complete. A "Colliding" object must
			// exist in the scene.
			if(!FindObjectOfType<GameplayScript>().isGameComplete)
				GameObject.Find("Colliding").GetComponent<AudioSource>().Play();
		}
	}
}
