using UnityEngine;

public class CheckInColliderScript : MonoBehaviour {
	public int count;
}
