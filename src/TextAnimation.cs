/*
 * Types the string arr into MyText one character every 0.1 seconds, appending to any existing text
 * and playing the attached AudioSource (volume 0.1) for each character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TextAnimation : MonoBehaviour 
{

	public string arr;
	public Text MyText;

	void Start ()
	{
		StartCoroutine (StartTextAnimation());
		GetComponent<AudioSource> ().volume = 0.1f;
	}

	IEnumerator StartTextAnimation(){
		for(int i = 0 ;i<arr.Length;i++){
			MyText.text = MyText.text + arr [i];
			GetComponent<AudioSource> ().Play();
			yield return new WaitForSeconds (0.1f);
		}
	}


	// Update is called once per frame
	void Update () 
	{
		
	}
}
