/*
 * Runs a bus pickup stop. While a "Car" stays in the trigger, the Parking image fills by speed
 * times deltaTime at each physics step. When it is full, the selected bus is locked, its animated
 * camera is shown, this stop hides its children and collider, and the tourists start walking. The
 * bus index is "Selected Bus" minus 1, with a default of 1, and it indexes the parallel arrays
 * rgCar, Animatedcamera, DummyPessengers and checkInColliderScriptHandler. ResumeCar and
 * activeDestination are public, so outside callers can unlock the bus and show Destination.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class PickUpScript : MonoBehaviour {
	
	public CheckInColliderScript[] checkInColliderScriptHandler;
	bool once = false;
	public GameObject[] rgCar;
	public GameObject MainCamera,Parking;
	public GameObject[] Animatedcamera;
	public float speed;
	public List<GameObject> Tourists;
	public GameObject[] DummyPessengers;
	public GameplayScript GameplayHandler;
	public GameObject Destination;
	public GameObject pickUpSound;

	// Use this for initialization
	void Start () {

		// The selected bus's dummy passengers are hidden until ResumeCar shows them. The stored
		// index must be at least 1 and within each array's length.
		DummyPessengers[PlayerPrefs.GetInt("Selected Bus",1)-1].SetActive(false);
	}

	void OnTriggerStay(Collider other){

		if(other.gameObject.tag.Equals("Car"))
		{

			// Image.fillAmount is clamped to the range 0 to 1, so the last step lands exactly on
			// 1. For example, with speed 0.5 the bar fills in about two seconds of stay.
			if(Parking.GetComponent<Image>().fillAmount == 1 && !once)
			{
				once = true;

				Parking.SetActive(false);

				// The tourist count is copied into the selected bus's check-in handler before the
				// tourists are set walking.
				checkInColliderScriptHandler[PlayerPrefs.GetInt("Selected Bus",1)-1].count = Tourists.Count;
				PickUpCop();

			}
			else
			{
				Parking.GetComponent<Image>().fillAmount+=speed * Time.deltaTime;
			}
			
			// After the pickup fires, every further stay frame keeps the bar at zero and hidden.
			if(!once)
			{
				Parking.SetActive(true);
			}
			else
			{
				Parking.GetComponent<Image>().fillAmount = 0;
				Parking.SetActive(false);
			}

		}

	}


	void OnTriggerExit(Collider other){

		if(other.gameObject.tag.Equals("Car")){

			Parking.GetComponent<Image>().fillAmount = 0;
			Parking.SetActive(false);

		}


	}


	public void ResumeCar(){
		MainCamera.SetActive(true);
		Debug.Log("car resume");
		Animatedcamera[PlayerPrefs.GetInt("Selected Bus",1)-1].SetActive(false);
		Debug.Log("car resume*****");
		DummyPessengers[PlayerPrefs.GetInt("Selected Bus",1)-1].SetActive(true);
		Debug.Log("car resume********************");
		rgCar[PlayerPrefs.GetInt("Selected Bus",1)-1].GetComponent<Rigidbody>().isKinematic = false;
		Debug.Log("car resume******************************");
		pickUpSound.SetActive(true);
		// This undoes the HideControls call made in PickUpCop.
		GameplayHandler.ShowControls();

	}
	public void activeDestination(){
		Destination.SetActive(true);
	}

	void PickUpCop(){
		rgCar[PlayerPrefs.GetInt("Selected Bus",1)-1].GetComponent<Rigidbody>().isKinematic = true;
		Animatedcamera[PlayerPrefs.GetInt("Selected Bus",1)-1].SetActive(true);
		MainCamera.SetActive(false);

		for(int i=0;i<transform.childCount;i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
		// Turning off this object's BoxCollider ends its trigger callbacks, so the stop can fire
		// only once.
		gameObject.GetComponent<BoxCollider>().enabled = false;
		GameplayHandler.HideControls();
		foreach(GameObject objects in Tourists)
		{
			// Each tourist switches from idle to walk, and its BoxCollider is turned on so it can
			// take part in collisions again.
			objects.GetComponent<Animator>().SetBool("idle", false);
			objects.GetComponent<Animator>().SetBool("walk", true);
			objects.GetComponent<BoxCollider>().enabled = true;
		}

	}
}
