using UnityEngine;

/// <summary>
/// The bus's check-in collider. PickUpScript sets count to the stand's tourists; each tourist that
/// walks in is hidden, and when the last is in, its stand resumes the bus and shows the destination.
/// </summary>
public class CheckInColliderScript : MonoBehaviour {
	public int count;

	void OnTriggerEnter(Collider other){
		// Each tourist carries a childScript naming its stand.
		childScript tourist = other.GetComponent<childScript>();
		if(tourist != null)
		{
			other.gameObject.SetActive(false);
			count--;
			if(count == 0)
			{
				tourist.pickUpStands[tourist.pickUpIndex].ResumeCar();
				tourist.pickUpStands[tourist.pickUpIndex].activeDestination();
			}
		}
	}
}
