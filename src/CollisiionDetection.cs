/*
 * Ends the run when a collider tagged "Bus" enters this trigger: it stops the vehicle camera,
 * hides the player marker, spawns a splash and calls GameOver two seconds later.
 */
using UnityEngine;

public class CollisiionDetection : MonoBehaviour {
	public GameObject WaterSplash;
	public GameObject mainCamera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		if(!FindObjectOfType<GameplayScript>().isGameComplete && other.GetComponent<Collider>().tag.Equals("Bus")){
			print("CollisionDetection");
			mainCamera.GetComponent<EVP.VehicleCameraController>().enabled = false;			
			GameObject.Find("Playerdot").SetActive(false);
			Instantiate(WaterSplash,other.transform.position,Quaternion.identity);
			// Set before the delayed call, so further entries within those two seconds are
			// ignored.
			FindObjectOfType<GameplayScript>().isGameComplete = true;
			Invoke("ShowGameover",2);
		}
	}
	void ShowGameover(){
		FindObjectOfType<GameplayScript>().GameOver();

	}
}
