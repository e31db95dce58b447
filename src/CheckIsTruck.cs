using UnityEngine;

/// <summary>
/// Added by PickStone to a bucket stone's grandchild. When it meets the truck bed (the object with
/// checkIfLoaded), the bucket stone is parented to the bed, where checkIfLoaded counts it.
/// </summary>
public class CheckIsTruck : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<checkIfLoaded>() != null)
		{
			transform.parent.parent.parent = other.transform;
		}
	}
}
