using UnityEngine;

public class StopAndStartCar : MonoBehaviour {

    public GameObject car;
    bool gameStarted;

	// Use this for initialization
	void Start () {

        gameStarted = false;

	}
	
	// Update is called once per frame
	void Update () {
        // The state is polled every frame; the local flag makes StartCar run only once.
        if (FindObjectOfType<GameplayScript>().IsGameStarted && !gameStarted)
        {
            StartCar();
        }
	}

    public void StartCar()
    {
        gameStarted = true;
        car.GetComponent<Rigidbody>().isKinematic = false;
    }
}
