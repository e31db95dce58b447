/*
 * While a collider tagged Bus or Excavator stays inside this trigger, a fill image grows by 0.3
 * per second, so it fills in about 3.3 seconds. It resets to zero when the object leaves or the
 * stored CarSpeed preference is 1 or more. When full, it hides the bar and moves PickupBlue on
 * scenes 9 and 13. When unloading, it then either completes the game or swaps to the unload
 * button. When loading (isLoad), it freezes the excavator, stores the next excavator stage and
 * shows a new objective.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadItems : MonoBehaviour {

	private bool startFilling;
	public Image parkingfill;
	public GameObject unLoadButton;
	public GameObject arrow;
	public bool isLoad;
	public GameObject TruckArrow;
	public GameObject[] ElementsToCarry;
	private int currentBus;

	private bool done;

	public GameObject back;

	void Start ()
	{
		startFilling = false;
		done = false;
	}
	
	void Update () {

		// Resetting rather than pausing means leaving the area or moving too fast restarts the
		// wait from zero.
		if (!startFilling || PlayerPrefs.GetFloat ("CarSpeed") >= 1f) {
			parkingfill.fillAmount = 0;
			return;
		}
		if (parkingfill.fillAmount < 1)
		{
			parkingfill.fillAmount += 0.3f * Time.deltaTime;
			// The done flag makes this run once per trigger object, at about 1.7 seconds into a
			// fill.
			if(isLoad && parkingfill.fillAmount > 0.5f && !done)
			{
				GameObject.Find("Escavator").GetComponent<Rigidbody>().isKinematic = true;
				done = true;
			}
		}else
		{
			parkingfill.gameObject.SetActive (false);

			if(Application.loadedLevel ==  9)
			{
				GameObject.Find ("PickupBlue").transform.localPosition = new Vector3 (2658.043f, 54.354f , -29.59f);
				GameObject.Find ("PickupBlue").transform.localEulerAngles = new Vector3 (0.1411f, 186.8283f, 0.3844f);
			}else if(Application.loadedLevel ==  13)
			{
				GameObject.Find ("PickupBlue").transform.localPosition = new Vector3 (2048.473f, 39.189f , 160.85f);
				GameObject.Find ("PickupBlue").transform.localEulerAngles = new Vector3 (0.1408f, 21.9008f, 0.385f);
			}

			if(!isLoad)
			{
				// Scenes 5, 7 and 11 end the level here; any other scene moves on to the unload
				// step below.
				if(Application.loadedLevel == 5 )
				{
					FindObjectOfType<GameplayScript>().GameComplete();
				}else if(Application.loadedLevel == 7 ){
					FindObjectOfType<GameplayScript>().GameComplete();
				}
				else if(Application.loadedLevel == 11 ){
					FindObjectOfType<GameplayScript>().GameComplete();
				}
				else{
					GameObject.Find("PickupBlue").GetComponent<Rigidbody>().isKinematic = true;
					FindObjectOfType<GameplayScript>().HideControls1();
					FindObjectOfType<GameplayScript>().remainingControls[0].gameObject.SetActive(false);
					FindObjectOfType<GameplayScript>().remainingControls[1].gameObject.SetActive(false);



					// This trigger deactivates itself here, but the rest of this Update call still
					// runs.
					gameObject.transform.parent.GetChild(1).gameObject.SetActive(false);
					unLoadButton.SetActive(true);
					gameObject.SetActive(false);
					GameObject.Find("SmokeParticle").SetActive(false);
					
					// Each carried element switches from its box collider to its capsule collider.
					foreach(GameObject temp in ElementsToCarry)
					{
						temp.gameObject.GetComponent<CapsuleCollider>().enabled = true;
						temp.GetComponent<BoxCollider>().enabled = false;
					}
				}
			}else{

				
				GameObject.Find("LoadItems").SetActive(false);
				GameObject.Find("Escavator").GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("CraneEngine").GetComponent<AudioSource>().Stop();
				PlayerPrefs.SetString("ExcavatorLevel","2");
				FindObjectOfType<GameplayScript>().objectiveText.text = "Lift the Coal and Dump it into the Mining Truck";
				FindObjectOfType<GameplayScript>().ShowObjectiveDialog();

			}

			// Without this, the full bar would repeat the completion steps every frame.
			startFilling = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Bus") || other.GetComponent<Collider>().tag.Equals("Excavator"))
		{
			startFilling = true;
			arrow.SetActive(false);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Bus") || other.GetComponent<Collider>().tag.Equals("Excavator"))
		{
			startFilling = false;
			arrow.SetActive(true);
		}
	}

	/// <summary>
	/// Completes the game through GameplayScript, then destroys this object.
	/// </summary>
	void LevelComplete()
	{
		FindObjectOfType<GameplayScript>().GameComplete();
		Destroy(this.gameObject);
	}
}
