using UnityEngine;

public class exhaustScript : MonoBehaviour {




	public float engineRevs;
	public float exhaustRate;
	ParticleSystem exhaust;
	 
	// Use this for initialization
	void Start () {


		exhaust = GetComponent<ParticleSystem>();
		
		
	}
	
	// Update is called once per frame
	void Update () {

		// Emission scales with revs: 2 revs at rate 10 give 20 particles per second.
		exhaust.emissionRate = engineRevs * exhaustRate;


	
	}
}
