/*
 * Joins cab and trailer the first time this trigger meets a collider tagged Joint. The Front and
 * Back objects are hidden, FinalTruck is shown, and GameplayScript shows a transport objective and
 * records the trailer as attached. GoOn saves a checkpoint status and retargets the camera and
 * MAIN to the final truck.
 */
using UnityEngine;

public class JointScript : MonoBehaviour {

	/// <summary>
	/// Set on the first join so later Joint contacts are ignored.
	/// </summary>
	bool isJoint;
	public GameObject Front;
	public GameObject Back;
	public GameObject FrontPos;
	public GameObject FinalTruck;
	public GameObject ParkingPosition;
	// Use this for initialization
	void Start () {
		isJoint = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Joint") && !isJoint)
		{
			JointFixing();				
		}
	}

	void JointFixing()
	{
		isJoint = true;
		GameObject.Find ("MAIN").SendMessage ("ResetVals");
		Front.GetComponent<Rigidbody>().isKinematic = true;
		Front.transform.position = FrontPos.transform.position;
		Front.transform.rotation = FrontPos.transform.rotation;
		Front.SetActive(false);
		Back.SetActive(false);
		FinalTruck.SetActive(true);
		FindObjectOfType<GameplayScript>().ShowObjectiveDialog();
		FindObjectOfType<GameplayScript>().objectiveText.text = "Transport cargo to their destination";

		FindObjectOfType<GameplayScript>().isTrailerAttached=true;

		Destroy(GameObject.Find("Chekpoint").gameObject);
	}

	public void GoOn(){
		PlayerPrefs.SetInt("CheckPointStatus",1);
		GameObject.Find("Main Camera").SendMessage("ChangeTarget");
		GameObject.Find("MAIN").SendMessage("ChangeFinalTruck");
		ParkingPosition.SetActive(true);
	}
}
