/*
 * Jitters this object around a pose recorded by Shake. Shake stores the current position and
 * rotation and sets a starting intensity. Each frame, Update offsets from that pose by random
 * amounts scaled by the intensity, then lowers it until it is no longer positive.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	
	private Vector3 originPosition;
	private Quaternion originRotation;
	
	//set this higher if you want a more extreme shake
	private	float shake_intensity;
	
	private	float shake_decay;
	
	// Update is called once per frame
	void Update () {
		if(shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f, 
				originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f, 
				originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
			// Starting at 0.09 and falling by 0.005 per frame, a shake lasts about 18 frames.
			shake_intensity -= shake_decay;
		}	
	}
	
	public void Shake(){
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .09f;
		shake_decay = 0.005f;
	}
	
}
