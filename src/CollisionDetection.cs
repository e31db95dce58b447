/*
 * Watches collisions for contacts on colliders tagged "Collider". It keeps an enter flag from
 * OnCollisionEnter and, while contact lasts, a touching flag plus an isCollided latch.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	bool isCollided;
	bool isCollideEnter;
	bool isColliderTouching;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){
		for (int i = 0; i < collision.contacts.Length; i++) {
			ContactPoint contact = collision.contacts [i];
			
			Debug.Log (contact.thisCollider.name + "     " + contact.thisCollider.tag + 
			           "     "+ contact.otherCollider.name + "    " + contact.otherCollider.tag);
			
			if (contact.thisCollider.tag == "Collider") {
				GameObject gamep = GameObject.FindGameObjectWithTag ("GamePlay");
				isCollideEnter = true;
				break;
			}

		}
	}
	void OnCollisionExit(Collision collision){
		
		// Any exit clears the enter flag, even if other contacts remain.
		isCollideEnter = false;
		Debug.Log ("Exit Stay");

	}
	
	void OnCollisionStay(Collision collision){
		
		// Contacts stop being checked once the game is over, so isColliderTouching keeps its last value.
		for (int i = 0; i < collision.contacts.Length && GamePlayScript.isGameOver == false ; i++) {
			ContactPoint contact = collision.contacts [i];
			
			if (contact.otherCollider.tag == "Terrain") {
				
				
			}
			
			if (contact.thisCollider.tag == "Collider") {
				isColliderTouching = true;
				break;
			} else {
				isColliderTouching = false;
			}
		}
		
		// isCollided turns true on the first frame a tagged contact is seen and clears only once a
		// frame reports none, so it marks the start of each touching spell.
		if (isColliderTouching == true && isCollided == false) {
			
			GameObject gamep = GameObject.FindGameObjectWithTag ("GamePlay");
			isCollided = true;
			
		} else {
			if (isColliderTouching == false)
				isCollided = false;
		}
	}
}
