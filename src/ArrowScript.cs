using UnityEngine;

/// <summary>
/// The direction arrow ("arrowP"): points at its target each frame. PassengerPicking sends
/// ChangeToEndTarget with the drop position once the passenger is in.
/// </summary>
public class ArrowScript : MonoBehaviour {
	public Transform target;

	void Update () {
		transform.LookAt(target);
	}

	void ChangeToEndTarget(Transform endTarget){
		target = endTarget;
	}
}
