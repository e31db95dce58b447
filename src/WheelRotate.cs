using UnityEngine;

public class WheelRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate (new Vector3 (Time.deltaTime * 200f, 0, 0));
	}
}
