using UnityEngine;

public class RotateWheelUsingWheelCollider : MonoBehaviour {

    public GameObject wheel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // rpm / 60 * 360 turns revolutions per minute into degrees per second, so 60 rpm gives
        // 360.
        wheel.transform.Rotate(new Vector3(GetComponent<WheelCollider>().rpm/60 * 360 * Time.deltaTime, 0, 0));

	}
}
