/*
 * Drives one collectible coin. It spins while IsRotate is set, and on its first trigger contact it
 * raises Coin_Tick with 1 and plays the grab sound. After that it shrinks until its scale goes
 * negative and it deactivates. A coin not yet collected is deactivated together with its parent
 * when its destroy timer fires.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	public delegate void OnClickEvent(int q);
	public event OnClickEvent Coin_Tick;
	private Timer coinDestroyTimer;
	public bool isDestroyMe;
	private int coinLaneType;
	private float rotationSpeed;
	private bool collided;
	public bool IsRotate;

	// Sound played when the coin is grabbed
	private AudioClip sound_coinGrab;
	void Start() {
		isDestroyMe = false;
		rotationSpeed = 2;
		collided = false;
		
		
		
		sound_coinGrab = (AudioClip)Resources.Load("Sounds/CoinGrab", typeof(AudioClip));
		gameObject.AddComponent(typeof(AudioSource));
	}
	
	// ************************* PREMITIM DHE GETERS ****************** //
	
	public void SetTimer(Timer time) {
		// The timer is reset when it is handed over, so the countdown starts from assignment.
		time.reset();		
		coinDestroyTimer = time;
	}
	
	public Timer GetTimer(){
		return coinDestroyTimer;
	}
	
	public int GetLaneType() {
		return coinLaneType;
	}
	
	public void SetLaneType(int t) {
		coinLaneType = t;
	}
	
	/// <summary>
	/// Only the first call has effect; rotationSpeed 7 doubles as the collected marker that starts
	/// the shrinking in Update.
	/// </summary>
	public void SetCollided(bool v) {
		if(!IsCollided()){
		    collided = v;
          	rotationSpeed = 7;
          	if(v == true && PlayerPrefs.GetInt("sound") == 1){
           		GetComponent<AudioSource>().Play();
          	}
       }      
	}
	
	public bool IsCollided() {
		return collided;
	}
	
	// ********************** FUNKSIONE ********************** //
	
	void Update() {
		if(IsRotate){
			transform.Rotate(0, rotationSpeed, 0);
		}
		
		if(transform.localScale.x > 0 && rotationSpeed == 7){
			// Shrinks by 0.009 per frame: from scale 1 it goes below 0 after 112 frames and is
			// deactivated on the next frame.
			transform.localScale = new Vector3(transform.localScale.x -0.009f, transform.localScale.y -0.009f, transform.localScale.z -0.009f);
		}else if(transform.localScale.x < 0){

			gameObject.SetActive(false);
		}
		
		if (!IsCollided() && coinDestroyTimer) {
			if (coinDestroyTimer.Toggle()) {
				isDestroyMe = true;

				gameObject.SetActive(false);
				transform.parent.gameObject.SetActive(false);
			}
		}

	}
	
	void ToggleDestroy(int t) {
		isDestroyMe = true;
	}
	
	void OnTriggerEnter(Collider collider) {
		if(!IsCollided()){			
		      transform.parent.GetComponent<Animation>().Play("CoinCollisionAnimation");			
			
				if(PlayerPrefs.GetInt("sound") == 1){
					GetComponent<AudioSource>().PlayOneShot(sound_coinGrab);
				}
			
			// Invoking the event with no subscriber throws, so a listener must be attached before
			// any trigger contact.
			Coin_Tick(1);			
			SetCollided(true);		
		}
	}
}
