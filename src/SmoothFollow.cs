using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	
	// The target we are following
	public Transform target;

	public float X;
	public float Y;

	// The distance in the x-z plane to the target
	public float distance = 10.0f;

	// the height we want the camera to be above the target
	public float height = 5.0f;

	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	/// <summary>
	/// Snaps straight onto the new target. The target must not be null.
	/// </summary>
	public void SetTarget(Transform target_)
	{
		target = target_;
		transform.position = target.position;
	}
	
	public void EnableSmoothFollow () {
		enabled = true;
	}
	
	public void DisableSmoothFollow () {
		enabled = false;
	}
	
	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera does not lag a frame
	/// behind.
	/// </summary>
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;

		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y + X;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		var currentRotation = Quaternion.Euler (0, currentRotationAngle,0);

		transform.position = target.position;
		// The camera takes the target's x and z but keeps its own height.
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				
		// Always look at the target
		transform.LookAt (target);
	}
}
