/*
 * A collider tagged Car entering marks the sound controller as outside the mine; inPlanfun calls
 * inPlan after 0.2 seconds.
 */
using UnityEngine;

public class OutSideMine : MonoBehaviour {
	public MineSoundController MineSoundControllerHandler;
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag.Equals("Car") ) {
			MineSoundControllerHandler.isOutSideMine = true;
		}
	}

	public void inPlan()
	{

	}

	public void inPlanfun()
	{

		Invoke ("inPlan", 0.2F);
	}
}
