/*
 * Ends the level when this object hits a collider tagged "hurdle" during play. It hides Playerdot,
 * switches from iCamera to mCamera, marks GameplayScript complete and makes mCamera follow this
 * object. Three seconds later smooth follow is turned off by message, and at four seconds GameOver
 * is called.
 */
using UnityEngine;


public class ObjectDropScript : MonoBehaviour {

	public Camera mCamera;
	public Camera iCamera;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Setting isGameComplete below makes this check reject any later hurdle hits, so the
		// sequence runs only once.
		if(other.GetComponent<Collider>().tag.Equals("hurdle") && !FindObjectOfType<GameplayScript>().isGameComplete && !FindObjectOfType<GameplayScript>().unLoadButtonClick)
        {
			print("ObjectDropScript");

			GameObject.Find("Playerdot").SetActive(false);
			mCamera.GetComponent<Camera>().enabled = true;
			iCamera.GetComponent<Camera>().enabled = false;
			FindObjectOfType<GameplayScript>().isGameComplete = true;
			FindObjectOfType<GameplayScript>().HideControls();

			mCamera.SendMessage("ChangeTarget",gameObject.transform);

			Invoke("disableSF",3.0f);
			Invoke("LevelComplete",4.0f);
        }
	}

	void disableSF()
	{
			mCamera.SendMessage("disableSmoothFollow");
	}

	void LevelComplete(){
		FindObjectOfType<GameplayScript>().GameOver();
	}

}
