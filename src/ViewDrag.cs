/*
 * Drags the object with the mouse. A press records the pointer and the object's position. While
 * the button is held, the object moves opposite to the pointer's world-space displacement, so the
 * view appears to follow the pointer.
 */
using UnityEngine;

public class ViewDrag : MonoBehaviour {
	Vector3 hit_position = Vector3.zero;
	Vector3 current_position = Vector3.zero;
	Vector3 camera_position = Vector3.zero;

	float z;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0)) {
		
			hit_position = Input.mousePosition;
			camera_position = transform.position;
		}
		
		if (Input.GetMouseButton(0)) {
			current_position = Input.mousePosition;
			
			LeftMouseDrag();
		}
	}
	
	void LeftMouseDrag() {
		// Both screen points get the same depth, the starting y, so their world difference is
		// measured on one plane.
		current_position.z = hit_position.z = camera_position.y;
		Vector3 direction = Camera.main.ScreenToWorldPoint(current_position) - Camera.main.ScreenToWorldPoint(hit_position);
		
		direction *= -1;
		Vector3 position = camera_position + direction;
		transform.position = position;
	}
}
