/*
 * Pushes the rigidbody up against gravity at an offset point while that point lies below
 * waterLevel plus floatHeight.
 */
using UnityEngine;

public class Floater : MonoBehaviour
{
	public float waterLevel;
	public float floatHeight;
	
	public Vector3 buoyancyCentreOffset;
	public float bounceDamp;
	
	void FixedUpdate ()
	    {
		Vector3 actionPoint = transform.position + 
transform.TransformDirection(buoyancyCentreOffset);
	
		// E.g. waterLevel 0, floatHeight 2, point y 1 gives 0.5; y 2 or above gives no force.
		float forceFactor = 1f - ((actionPoint.y - waterLevel) / floatHeight);
	
		if (forceFactor > 0f)
		    {
			Vector3 uplift = -Physics.gravity * (forceFactor - 
GetComponent<Rigidbody>().velocity.y * bounceDamp);
			GetComponent<Rigidbody>().AddForceAtPosition(uplift,actionPoint);
		    }
	    }
}
