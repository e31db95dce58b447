using UnityEngine;
using UnityEngine.UI;

public class DropPassenger : MonoBehaviour {

	bool startFilling;

	/// <summary>
	/// Once PickPassenger sets it, the fill never restarts.
	/// </summary>
	public bool isParked;

	public Image parkingfill;


	public GameObject PlayerTaxi,FakeCar,MainCamera,PassengerPickingCamera,PoliceCamera,Passenger,PoliceCar,Arrow;

	/// <summary>
	/// Static, and reset in Start so a reloaded scene begins false.
	/// </summary>
	public static bool startRunning;

	void Start () {
		startRunning = false;
		isParked = false;
		startFilling = false;

	}

	void Update () {
		if (startFilling && isParked == false && PlayerPrefs.GetFloat ("CarSpeed") < 1) {
			if (parkingfill.fillAmount < 1) {
				// At 0.3 per second an empty fill takes about 3.3 seconds to fill.
				parkingfill.fillAmount += 0.3f * Time.deltaTime;
			} else {
				PickPassenger ();
			}
		} else {
			// Leaving, moving at speed 1 or more, or being parked drops progress to zero on each
			// such frame.
			parkingfill.fillAmount = 0;
		}
	}

	void PickPassenger()
	{
		FindObjectOfType<GameplayScript> ().IsGameStarted = false;
		FindObjectOfType<GameplayScript> ().HideControls ();
		Arrow.SetActive (false);
        isParked = true;
		PlayerTaxi.transform.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		PlayerTaxi.SetActive (false);
		FakeCar.SetActive (true);
		parkingfill.fillAmount = 0;
		MainCamera.SetActive (false);
		PassengerPickingCamera.SetActive (true);
		GetComponent<MeshRenderer> ().enabled = false;
		FakeCar.GetComponent<Animation> ().Play ("Take 001");
		// Speed -1 with time at the clip length plays the passenger clip backward from its end.
		Passenger.GetComponent<Animation> () ["Take 001"].speed = -1;
		Passenger.GetComponent<Animation> () ["Take 001"].time = Passenger.GetComponent<Animation> () ["Take 001"].length;
		Passenger.GetComponent<Animation> ().Play ("Take 001");
		Invoke ("PassengerPickingComplete", FakeCar.GetComponent<Animation> () ["Take 001"].length);
	}

	void PassengerPickingComplete()
	{
		FindObjectOfType<GameplayScript> ().IsGameStarted = true;
		Passenger.SetActive (false);
		 PlayerTaxi.SetActive (true);
		PlayerTaxi.transform.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		FakeCar.SetActive (false);
		PoliceCar.SetActive (true);
		PoliceCamera.SetActive (true);
		PassengerPickingCamera.SetActive (false);
		Invoke ("StartRunning", 3f);
	}

	void StartRunning()
	{

		FindObjectOfType<GameplayScript> ().GameOver ();
		// The upper bound is exclusive, so randomtext is 1 to 4 and every value picks a branch.
		int randomtext=Random.Range(1,5);
		string txt="Escape from the Police Sight";
		if(randomtext==1)
			txt="Escape from the Police Sight";
		else if(randomtext==2)
			txt="Evade the Airport Safely without being Caught by Police";
		else if(randomtext==3)
			txt="Deceive the Police Car and Escape from Airport";
		else if(randomtext==4)
			txt="Drive fast and Escape from the Police Sight";

		FindObjectOfType<GameplayScript> ().objectiveText.text = txt;
		PoliceCamera.SetActive (false);
		MainCamera.SetActive (true);
		startRunning = true;
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Car")) {
						startFilling = true;

				}

	}
	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Car")) {
			startFilling = false;
			parkingfill.fillAmount=0;
		}
	}
}
