/*
 * Spawns traffic prefabs from Resources. One traffic2 instance is created at start. After that,
 * while notinitialze is true, a random traffic0 or traffic1 is created each time a countdown runs
 * out. The object destroys itself when anything enters its trigger.
 */
using UnityEngine;

public class Taffic : MonoBehaviour {

    public GameObject  traffic;
    public float guitime;
    private int  r;
    public float seconds = 2;
    public float OFFTime = 0.01f;
    public bool notinitialze=true;
    // Use this for initialization
    void Start () {
        traffic = (GameObject)Instantiate(Resources.Load("traffic2"));
        
    }
    void OnTriggerEnter(Collider c)
    {
        Debug.Log("Enter"+  c.gameObject.name);

        Destroy(this.transform.gameObject);
    }
    public bool notcondition(bool variab)
    {
        return notinitialze = variab;
    }
    // Update is called once per frame
    void Update () {
        if (seconds >= 0)
        {
            // The countdown drops by OFFTime per frame rather than per second. Starting from 2
            // with a step of 0.01, it runs out after about 201 frames.
            seconds = seconds - OFFTime;
        }
        else
        {
            seconds = 2;
            if (notinitialze)
            {
                r = Random.Range(0, 2);
                traffic = (GameObject)Instantiate(Resources.Load("traffic" + r));

            }

        }
	}
}
