/*
 * When a collider tagged "hurdle" enters, plays the collision sound unless the game is already
 * complete, then ends the game two seconds later.
 */
using UnityEngine;

public class excavatorStuck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag == "hurdle") {
		
			print ("Excavator");
			if(!(FindObjectOfType<GameplayScript>().isGameComplete))
			{
				GameObject.Find("Colliding").GetComponent<AudioSource>().Play();
			}
			
			// GameOver is scheduled whether or not the game is complete, and each hurdle entry
			// schedules another call.
			Invoke("LevelComplete",2.0f);
		}
	}
	
	void LevelComplete()
	{
		FindObjectOfType<GameplayScript>().GameOver ();
	}

}
