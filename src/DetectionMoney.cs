/*
 * On any collision other than with terrain, calls CalculateMoney on the GamePlay object once if
 * any contact involves a collider tagged "Collider".
 */
using UnityEngine;

public class DetectionMoney : MonoBehaviour {
	public AudioClip Crash;
	void OnCollisionEnter(Collision collision){
		if (collision.collider.tag != "Terrain") {
			for (int i = 0; i < collision.contacts.Length; i++) {
				ContactPoint contact = collision.contacts [i];
				
				if (contact.thisCollider.tag == "Collider" || contact.otherCollider.tag == "Collider") {
					GameObject gamep = GameObject.FindGameObjectWithTag ("GamePlay");
					GamePlayScript g = gamep.GetComponent<GamePlayScript>();
					g.CalculateMoney();
					break;
				} 
				
			}
		}
	}
}
