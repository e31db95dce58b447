/*
 * When a collider tagged Car enters, it sets the sound controller's flag to false, so that
 * controller's next trigger switches to outside lighting and sound.
 */
using UnityEngine;

public class InSideMineScript : MonoBehaviour {
	public MineSoundController MineSoundControllerHandler;
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.Equals("Car")){
			MineSoundControllerHandler.isOutSideMine = false;
		}
	}
	
	public void outPlan(){
		
		
	}
	public 	void outPlanFun(){
		
		Invoke("outPlan",0.2f);
	}
}
