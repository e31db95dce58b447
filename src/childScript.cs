using UnityEngine;

/// <summary>
/// Holds references set in the scene: pickup stands, an index and a destination stand.
/// </summary>
public class childScript : MonoBehaviour {

	public PickUpScript[] pickUpStands;
	public int pickUpIndex;
	public GameObject destinationStand;

}
