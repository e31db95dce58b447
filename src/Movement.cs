/*
 * Moves an object forward by 0.1 units per frame while three parallel forward rays of length 8 all
 * miss. It tells the Taffic component on "Main Camera" whether the path is clear. A ray hitting an
 * object tagged "Collider" reports false, and a ray hitting "destroy", or entry into any trigger,
 * destroys this object.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	private RaycastHit raycast;
	private GameObject obj;
	private Taffic taffic;
	private bool control;

	// Use this for initialization
	void Start () {
		obj=GameObject.Find("Main Camera");

	}
	
	// Update is called once per frame
	void Update () {
		// The component is fetched every frame from the camera object that Start cached.
		taffic = obj.GetComponent<Taffic>();
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		control = true;
		// The offsets are added in world space, so the three rays start at z +0.4, 0 and -0.4 even
		// when the object is rotated. Any hit clears control for the rest of the frame.
		if(Physics.Raycast(transform.position + new Vector3(0,0,0.4f), fwd,out raycast,8)){
			control = false;
			if(raycast.collider.tag =="Collider"){
				Debug.DrawLine(transform.position + new Vector3(0,0,0.4f), raycast.point, Color.red);
				taffic.notcondition(false);
			}
			if(raycast.collider.tag =="destroy"){
				Destroy (this.transform.gameObject);
			}
		}
		
		
		if(Physics.Raycast(transform.position +new Vector3(0,0,0), fwd,out raycast,8)){
			control = false;
			if(raycast.collider.tag =="Collider"){
				Debug.DrawLine(transform.position + new Vector3(0,0,0), raycast.point, Color.red);
				taffic.notcondition(false);
			}
			if(raycast.collider.tag =="destroy"){
				Destroy (this.transform.gameObject);
			}
		}
		
		
		if(Physics.Raycast(transform.position + new Vector3(0,0,-0.4f), fwd,out raycast,8)){
			control = false;
			if(raycast.collider.tag =="Collider"){
				Debug.DrawLine(transform.position + new Vector3(0,0,-0.4f), raycast.point, Color.red);
				taffic.notcondition(false);
			}
			if(raycast.collider.tag =="destroy"){
				Destroy (this.transform.gameObject);
			}
		}else if(control){
			taffic.notcondition(true);
			transform.Translate (0, 0, 0.1f);
		}
	}

	void OnTriggerEnter(Collider c){
		Debug.Log ("Enter"+c.gameObject.name);
		Destroy (this.transform.gameObject);
	}
}
