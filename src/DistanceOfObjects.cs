using UnityEngine;

public class DistanceOfObjects : MonoBehaviour {

	public GameObject target1;
	public GameObject target2;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		float distance=Vector3.Distance(target1.transform.position,target2.transform.position); 
		// Volume falls linearly to zero at 150 units; e.g. distance 60 gives 1 - 60/150 = 0.6.
		if(distance>150)
		{
			GetComponent<AudioSource>().volume=0;	
			
		}else{
			
			GetComponent<AudioSource>().volume=1-(distance/150);	
			
		}
		
		
	}
}
