/*
 * Fills parkingfill while a "Bus" collider is inside the trigger and the stored CarSpeed is below
 * 1. At 0.3 per second, an empty bar takes about 3.3 seconds to fill, and a full bar completes the
 * level and destroys this object. In any frame where these conditions fail, the bar drops back to
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingScript : MonoBehaviour
{
    bool startFilling = false;
    public bool isParked = false;
    public Image parkingfill;

    // Use this for initialization
    void Start()
    {
        isParked = false;
        startFilling = false;
    }

    // Update is called once per frame
    void Update()
    {
        // CarSpeed is read from PlayerPrefs each frame, so it only works if something else keeps
        // writing it.
        if (startFilling && !isParked && PlayerPrefs.GetFloat("CarSpeed") < 1)
        {
            if (parkingfill.fillAmount < 1.0f)
                parkingfill.fillAmount += 0.3f * Time.deltaTime;
            else
            {
                // This guard keeps the level from being completed twice if another script already
                // ended it.
                if (!FindObjectOfType<GameplayScript>().isGameComplete)
                    LevelComplete();
            }
        }
        else
            parkingfill.fillAmount = 0.0f;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Bus"))
        {
            startFilling = true;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Bus"))
        {
            startFilling = false;
        }
    }

    void LevelComplete()
    {
        FindObjectOfType<GameplayScript>().GameComplete();
        // Destroying the object stops Update, so GameComplete is reached only once from here.
        Destroy(gameObject);
    }
}
