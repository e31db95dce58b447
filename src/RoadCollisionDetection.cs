using UnityEngine;

/// <summary>
/// Carries no logic of its own; Start and Update are both empty.
/// </summary>
public class RoadCollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
