/*
 * Runs a pickup point. While a "Car" is inside the trigger with CarSpeed below 1, parkingfill
 * grows by 0.3 per second. When the bar is full, the real taxi is swapped for FakeCar, the view
 * moves to PassengerPickingCamera and the passenger clip plays. After FakeCar's clip length, the
 * taxi and main camera come back, DropPosition becomes the arrow target, a random objective is
 * shown and the pickup destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassengerPicking : MonoBehaviour {

	public Image parkingfill;
	public GameObject PlayerTaxi;
	public GameObject FakeCar;
	public GameObject MainCamera;
	public GameObject PassengerPickingCamera;
	public GameObject Passenger;
	public GameObject DropPosition;
	public GameObject arrow;
	bool startFilling=false;
	public bool isParked=false;
	
	// Use this for initialization
	void Start () {
		isParked = false;
		startFilling = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// If the car speeds up to 1 or more, the bar resets to zero and filling starts over.
		if(startFilling && !isParked && PlayerPrefs.GetFloat("CarSpeed") < 1)
		{
			if(parkingfill.fillAmount<1.0f)
				parkingfill.fillAmount = parkingfill.fillAmount + 0.3f*Time.deltaTime;
			else
				PickPassenger();
		}
		else
			parkingfill.fillAmount = 0.0f;
	}
	
	void PickPassenger()
	{
		arrow.SetActive(false);
		// Setting isParked stops Update from calling PickPassenger again while the animation runs.
		isParked = true;
		// The Rigidbody on the taxi's parent is made kinematic so it stays still while hidden.
		// PassengerPickingComplete turns physics back on.
		PlayerTaxi.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		PlayerTaxi.SetActive(false);
		FakeCar.SetActive(true);
		parkingfill.fillAmount =0.0f;
		MainCamera.SetActive(false);
		PassengerPickingCamera.SetActive(true);
		GetComponent<MeshRenderer>().enabled=false;
		Passenger.GetComponent<Animation>().Play("Take 001");
		// The wait uses the length of FakeCar's "Take 001" clip, not the Passenger clip that is
		// playing.
		Invoke("PassengerPickingComplete",FakeCar.GetComponent<Animation>()["Take 001"].length);
	}
	
	void PassengerPickingComplete()
	{
		arrow.SetActive(true);
		Passenger.SetActive(false);
		PlayerTaxi.SetActive(true);
		PlayerTaxi.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		FakeCar.SetActive(false);
		MainCamera.SetActive(true);
		PassengerPickingCamera.SetActive(false);
		DropPosition.SetActive(true);
		GameObject.Find("arrowP").SendMessage("ChangeToEndTarget",DropPosition.transform);
		// The int overload of Random.Range excludes its maximum, so i is 1 to 4 and every branch
		// can run. The default text matches case 1.
		int i = Random.Range(1,5);
		string text="She needs to catch her flight so Hurry Up!!!";
		if(i==1)
			text= "She needs to catch her flight so Hurry Up!!!";
		else if(i==2)
			text= "Hurry Up!!! Drive her to the Airport";
		else if(i==3)
			text= "Drive the lady to the Airport so she can Catch her flight on time.";
		else if(i==4)
			text= "Let's Drive to the Airport and Drop the Lady on time";
		FindObjectOfType<GameplayScript>().objectiveText.text = text;
		FindObjectOfType<GameplayScript>().ShowObjectiveDialog();
		// Destroying the pickup ends its trigger and Update callbacks for good.
		Destroy(gameObject);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Car"))
		{
			startFilling = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Car"))
		{
			startFilling = false;
			// Leaving the trigger also clears the bar at once, matching the reset in Update.
			parkingfill.fillAmount =0.0f;
		}
	}
}
