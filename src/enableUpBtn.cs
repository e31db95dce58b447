using UnityEngine;

public class enableUpBtn : MonoBehaviour {

	public GameObject upBtn;
	public GameObject leftBtn;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// When the bucket enters, the up button starts animating and the left button stops animating
	/// and is set to 0.7 scale.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
			if (other.GetComponent<Collider> ().tag == "Bucket") {
				upBtn.GetComponent<Animation> ().enabled = true;
				leftBtn.GetComponent<Animation> ().enabled = false;
				leftBtn.GetComponent<RectTransform> ().localScale = new Vector3 (0.7f, 0.7f, 0.7f);
			}
	}
}
