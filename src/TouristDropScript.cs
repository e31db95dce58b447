/*
 * Runs the passenger drop at a bus stop trigger. While a "Car"-tagged collider stays inside, the
 * Parking image's fillAmount grows each frame, and leaving resets it, so the car must stay in
 * place until the meter is full. When the meter is full, DropCop moves the three tourists to the
 * seat points of the selected bus, starts the walk animations and ends the level four seconds
 * later. Every per-bus array is indexed by the saved "Selected Bus" value minus one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TouristDropScript : MonoBehaviour
{
    public GameObject Parking;
    public GameObject[] rbBus;
    public GameObject[] DropCameraAnim;
    public float speed;
    public GameObject Tourist, Tourist1, Tourist2;
    public GameplayScript gamePlayHandler;
    public List<GameObject> Tourists;
    public GameObject[] DummyPessenger;
    public GameObject[] Pessenger1;
    public GameObject[] Pessenger2;
    public GameObject[] Pessenger3;
    int adcount;

    void OnTriggerStay(Collider other)
    {
        // The meter is shown for any collider that stays, but only "Car" moves it forward.
        Parking.SetActive(true);
        if (other.gameObject.tag.Equals("Car"))
        {
            // Image.fillAmount is clamped to 0..1, so adding deltaTime reaches exactly 1; at 60
            // fps that takes about 60 frames, or one second.
            if (Parking.GetComponent<Image>().fillAmount == 1)
            {
                Parking.SetActive(false);
                DropCop ();
            }
            else
            {
                Parking.GetComponent<Image>().fillAmount += Time.deltaTime;
                Debug.Log("parking image filling");
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Any exit empties the meter, so the fill has to start again.
        Parking.GetComponent<Image>().fillAmount = 0;
        Parking.SetActive(false);
    }
    void DropCop()
    {
        // The bus number is stored from 1, default 1 → index 0; a kinematic body is no longer
        // moved by physics during the drop.
        rbBus[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].GetComponent<Rigidbody> ().isKinematic = true;
        Tourist.transform.position = new Vector3(Pessenger1[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.x, 
            Pessenger1[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.y, Pessenger1[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.z);
        Tourist1.transform.position = new Vector3(Pessenger2[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.x, 
            Pessenger2[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.y, Pessenger2[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.z);
        Tourist2.transform.position = new Vector3(Pessenger3[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.x, 
            Pessenger3[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.y, Pessenger3[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].transform.position.z);

        DropCameraAnim[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].SetActive(true);
        DummyPessenger[PlayerPrefs.GetInt("Selected Bus" , 1) - 1].SetActive(false);
        foreach (GameObject TouristChildren in Tourists)
        {
            TouristChildren.SetActive(true);
            TouristChildren.GetComponent<Animator>().SetBool("idle", false);
            TouristChildren.GetComponent<Animator>().SetBool("walk", true);
        }
        // Turning off the trigger stops later stay events, so the drop and the GameComplete call
        // run once.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // Invoke calls the method by name; GameComplete hands off to gamePlayHandler.
        Invoke("GameComplete", 4);
    }
    void GameComplete()
    {
        gamePlayHandler.GameComplete();
    }
}
