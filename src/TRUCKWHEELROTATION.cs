using UnityEngine;

public class TRUCKWHEELROTATION : MonoBehaviour {

    public WheelCollider[] wheels;
    public GameObject[] tyres;
	// Use this for initialization
	void Start () 
        {          
        }
	
	// Update is called once per frame
	void Update () {
        for (int n = 0; n < wheels.Length; n++) 
 {
 // Rotate wheels every frame around the X axis
  tyres[n].transform.Rotate(wheels[n].rpm * 6 * Time.deltaTime , 0, 0);
        }
	}

  
}
