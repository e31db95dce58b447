/*
 * When a collider tagged Bus enters, it stops the tunnel audio, starts the main track, turns off
 * the tunnel light, turns on the directional light, sets the outside ambient colour and hides the
 * plane.
 */
using UnityEngine;

public class LeaveMine : MonoBehaviour {
	public GameObject Tunnellight,Directionallight,plane;
	Color myColor;
					// Use this for initialization
	void Start () 
	{
		
		// 158/255 is about 0.62 grey, the same as MineSoundController's outside colour.
		myColor.r = 158.0f / 255.0f;
		myColor.g = 158.0f / 255.0f;
		myColor.b = 158.0f / 255.0f;
		myColor.a = 1.0f;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other){
		Debug.Log(other.tag);
		if(other.tag.Equals("Bus"))
		{
			GameObject.Find("GPSoundTunnel").GetComponent<AudioSource>().Stop();
			GameObject.Find("GPSound").GetComponent<AudioSource>().Play();
			Tunnellight.SetActive(false);
			Directionallight.SetActive(true);
			RenderSettings.ambientLight = myColor;
			plane.SetActive(false);
		}		
	}
}
