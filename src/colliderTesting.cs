using UnityEngine;

public class colliderTesting : MonoBehaviour {


	
	// Use this for initialization
	void Start () {

	
	}


	/// <summary>
	/// Logs the tag of every collider hit and does nothing else.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		print ("Testing : "+ other.collider.tag);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
