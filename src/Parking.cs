/*
 * After a collider tagged "GameOver" enters the trigger, counts down two seconds. It then sets the
 * static Isparked flag and sends SetGameOverWithCrash with 1 to the object tagged "GamePlay".
 */
using UnityEngine;

public class Parking : MonoBehaviour {

    bool StartDetection;
    /// <summary>
    /// Static, so one value is shared by every Parking instance. Start resets it to false.
    /// </summary>
    public static bool Isparked;
    float Totaltime = 2.0f;

	// Use this for initialization
	void Start () {
        Isparked = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (StartDetection)
        {
            // There is no exit handler, so leaving the trigger does not stop the countdown.
            // Totaltime is never refilled, so each instance fires only once.
            if (Totaltime > 0)
                Totaltime -= Time.deltaTime;
            else
            {
                Isparked = true;
                GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 1);
                StartDetection = false;
            }
        }
	}

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "GameOver")
        {
            StartDetection = true;
        }
    }
}
