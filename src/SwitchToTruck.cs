/*
 * Runs a parking checkpoint. While a Car-tagged collider is inside this trigger and the saved
 * CarSpeed is below 1, a fill image grows. When it is full, the car is hidden and FakeCar plays an
 * animation under ParkingCamera. When that animation reaches its End state, the final parking area
 * and gates are swapped in. Other objects are then messaged to switch to the final truck, and the
 * checkpoint is saved before this object disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchToTruck : MonoBehaviour {

    bool startFilling ;
    public bool isParked ;
    public Image parkingfill;
    public GameObject Car;
    public GameObject FakeCar;
    public GameObject FakeCar2;
    public GameObject FinalParking;
    public GameObject playerDot;
    public GameObject closeGate;
    public GameObject openGate;
    public GameObject MainCamera;
    public GameObject ParkingCamera;

    bool isCarSwitched;
	// Use this for initialization
	void Start () {
        isCarSwitched = false;
        isParked = false;
        startFilling = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(startFilling && !isParked && PlayerPrefs.GetFloat("CarSpeed")<1)
        {
            if (parkingfill.fillAmount < 1)
            {
                // At 0.3 per second, the bar fills from 0 in about 3.3 seconds.
                parkingfill.fillAmount += 0.3f * Time.deltaTime;
            }else
            {
                MakeReadyAnimation();
            }
        }else
        {
            // Leaving the trigger, reaching a speed of 1 or more, or being parked resets the bar
            // to empty.
            parkingfill.fillAmount = 0;
        }
        if(FakeCar.activeInHierarchy)
        {
            // isCarSwitched guards SwitchCar against a second call while the animator stays in
            // End.
            if(FakeCar.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("End") && !isCarSwitched)
            {
                SwitchCar();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Car"))
        {
            startFilling = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Car"))
        {
            startFilling = false;
        }
    }
    void MakeReadyAnimation()
    {
        GetComponent<MeshRenderer>().enabled = false;
        MainCamera.SetActive(false);
        ParkingCamera.SetActive(true);
        Car.SetActive(false);
        FakeCar.SetActive(true);
        // Setting isParked stops the fill branch, so this sequence runs only once.
        isParked = true;
        // The animator is enabled half a second after the camera switch.
        Invoke("PlayNow", 0.5f);
    }

    void PlayNow()
    {
        FakeCar.GetComponent<Animator>().enabled = true; 
    }
    public void SwitchCar()
    {
        FakeCar.SetActive(false);
        FakeCar2.SetActive(true);
        ParkingCamera.SetActive(false);
        MainCamera.SetActive(true);
        isCarSwitched = true;
        FinalParking.SetActive(true);
        playerDot.SetActive(true);
        openGate.SetActive(false);
        closeGate.SetActive(true);
        GameObject.Find("MAIN").SendMessage("ChangeFinalTruck");
        MainCamera.SendMessage("ChangeTargetWithCar");
        // Disabling this object stops its Update, so the checkpoint does nothing more.
        this.gameObject.SetActive(false);
        PlayerPrefs.SetInt("CheckPointStatus", 1);
    }


}
