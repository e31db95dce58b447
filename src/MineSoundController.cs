/*
 * When a collider tagged Car enters, it switches between tunnel and outside lighting and audio,
 * with isOutSideMine choosing which one, and InSideMineScript sets that flag to false.
 */
using UnityEngine;

public class MineSoundController : MonoBehaviour {
	public GameObject Tunnellight,Directionallight;

	/// <summary>
	/// When true, the next Car trigger applies the tunnel settings, and when false it applies the
	/// outside settings; this script never changes the flag itself.
	/// </summary>
	public bool isOutSideMine;
	Color tunnelColor, outsideColor;
	// Use this for initialization
	void Start () {
		// 90/255 is about 0.35 grey, darker than the outside value of 158/255, about 0.62.
		tunnelColor.r = 90.0f / 255.0f;
		tunnelColor.g = 90.0f / 255.0f;
		tunnelColor.b = 90.0f / 255.0f;
		tunnelColor.a = 1.0f;
		
		outsideColor.r = 158.0f / 255.0f;
		outsideColor.g = 158.0f / 255.0f;
		outsideColor.b = 158.0f / 255.0f;
		outsideColor.a = 1.0f;
	}
	
	
	
	void OnTriggerEnter(Collider other){
		if(other.tag.Equals("Car")){
			if(isOutSideMine){
	
				Directionallight.SetActive(false);
				Tunnellight.SetActive(true);
					// The audio objects are looked up by name on every trigger and must exist in
					// the scene.
					GameObject.Find("GPSoundTunnel").GetComponent<AudioSource>().Play();
				GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
				RenderSettings.ambientLight = tunnelColor;
			}
			else{
					Directionallight.SetActive(true);
				Tunnellight.SetActive(false);
				GameObject.Find("GPSoundTunnel").GetComponent<AudioSource>().Stop();
				GameObject.Find("GPSound").GetComponent<AudioSource>().Play();
				RenderSettings.ambientLight = outsideColor;
			}
		}
	}
}
