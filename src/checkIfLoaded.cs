/*
 * Watches the truck bed being filled by the excavator bucket. Each frame, Update counts the stones
 * in PickStone.bucketStone whose parent has this object's name. The first frame that count equals
 * three runs the handover once: it plays sounds, sets the objective text for the level and shows
 * it, and reveals Golds_Level2. It then schedules the excavator reset at 1.0 s and the switch to
 * the truck at 1.5 s. Most objects are found with GameObject.Find, so they must be active at that
 * moment.
 */
using UnityEngine;

public class checkIfLoaded: MonoBehaviour {
	public GameObject Bucket;
	public GameObject[] backOfTruck;
	public GameObject ElementsToCarry;
	public GameObject MainCamera;
	public GameObject UnLoadItems;
	// Wired in the scene: it is inactive when the third stone lands, and Find sees active objects only.
	public GameObject Golds_Level2;

	/// <summary>
	/// This is a count for the current frame only; Update sets it back to zero at the end.
	/// </summary>
	int isExistinTruck;
	/// <summary>
	/// The count stays at three on later frames, so this flag keeps the handover from running
	/// again.
	/// </summary>
	bool done;


	// Use this for initialization
	void Start () {
		isExistinTruck = 0;
		done = false;

	
	}
	
	// Update is called once per frame
	void Update () {

		foreach(GameObject o in Bucket.GetComponent<PickStone>().bucketStone)  // reading array containing the stone gameobjects and checking its parent
		{ 
			// Each stone needs a parent here. The match is by name, so any object with the same
			// name as this truck also counts.
			if(o.transform.parent.name == this.gameObject.transform.name )
				{
				isExistinTruck = isExistinTruck + 1; 
				}

		}
		// This needs exactly three, so a frame that counts four stones does not start the
		// handover.
		if(isExistinTruck == 3 && (!done))
			{
			done=true;

			print("Switch Control 2 Truck");
			GameObject.Find("StoneDump").GetComponent<AudioSource>().Play();
			// enableDumpSound stops the StoneDump clip, so it plays for only one second.
			Invoke("enableDumpSound",1.0f);


			PlayerPrefs.SetString("ExcavatorLevel", "0");
			// Level indices 6, 10 and 12 get the coal text and 8 gets the stones text; other
			// levels keep their current text, but the dialog is still shown.
			if(Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 12){
				FindObjectOfType<GameplayScript> ().objectiveText.text = "Drive the Mining Truck to it's Location and Dump the Coal";
			}
			else if(Application.loadedLevel == 8){
				FindObjectOfType<GameplayScript> ().objectiveText.text = "Drive the Mining Truck to it's Location and Dump the Stones";
			}
			FindObjectOfType<GameplayScript>().ShowObjectiveDialog ();


			GameObject.Find("Crane").GetComponent<AudioSource>().Stop();
			GameObject.Find("Ignition").GetComponent<AudioSource>().Play();
			GameObject.Find("Engine").GetComponent<AudioSource> ().enabled = true;
			GameObject.Find("Engine").GetComponent<AudioSource>().loop = true;
			GameObject.Find("Engine").GetComponent<AudioSource>().Play();

			Golds_Level2.SetActive(true);

			if (Application.loadedLevel == 10) {
				// Find skips inactive objects, so TruckArrow must be active on level 10 when this
				// runs.
				GameObject.Find ("TruckArrow").SetActive (false);
			}

			// The excavator is reset 0.5 s before control moves to the truck.
			Invoke("changeExcavatorPos",1.0f);
			Invoke("Switch2Truck",1.5f);
			
		}

		isExistinTruck = 0;
			
	}

	void enableDumpSound()
	{
		GameObject.Find("StoneDump").GetComponent<AudioSource>().Stop();
	}

	void StopRotation()
	{
	}

	/// <summary>
	/// Sets a fixed yaw on polySurface86 for levels 6, 8, 10 and 12. Other levels only get the
	/// kinematic change, which stops physics from moving the excavator.
	/// </summary>
	void changeExcavatorPos()
	{
		if (Application.loadedLevel == 6) {
			GameObject.Find ("polySurface86").gameObject.transform.localEulerAngles = new Vector3 (0, 357.0976f, 0);

		} else if (Application.loadedLevel == 8) {
			GameObject.Find ("polySurface86").gameObject.transform.localEulerAngles = new Vector3 (0, -86.41f, 0);
				
		} else if (Application.loadedLevel == 12) {
			GameObject.Find ("polySurface86").gameObject.transform.localEulerAngles = new Vector3 (0, 88, 0);
				
		} else if (Application.loadedLevel == 10) {
			
			GameObject.Find ("polySurface86").gameObject.transform.localEulerAngles = new Vector3 (0, 357.0976f, 0);
		}

		GameObject.Find ("Escavator").GetComponent<Rigidbody> ().isKinematic = true;

	}

	void Switch2Truck()
	{
		int bus =PlayerPrefs.GetInt ("Selected Bus" , 1);
		// The bus number is stored from 1, so bus 1 turns on backOfTruck[0].
		backOfTruck [bus - 1].SetActive (true);

		int childs = 0;
		
		childs= gameObject.transform.childCount;
		// Hides every child of this object, including the stones counted above, because they are
		// parented here.
		for(int i=0; i < childs; i++){
			
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
		
		
		ElementsToCarry.SetActive(true);
		MainCamera.SetActive(true);
		// Find only returns active objects, so the camera named "Main Camera" must be active by
		// this line.
		GameObject.Find("Main Camera").SendMessage("enableSmoothFollow");
		// Turns off rendering on the tagged loading animation camera after the main camera takes
		// over.
		GameObject.FindGameObjectWithTag("LoadingAnimationCamera").GetComponent<Camera>().enabled = false;
		UnLoadItems.SetActive(true);
	}
}
