/*
 * Moves the bus chosen in PlayerPrefs "Selected Bus" (1-based, default 1) onto this checkpoint's
 * position and rotation.
 */
using UnityEngine;

public class CheckPointScript : MonoBehaviour {
	public void StartFromCheckPoint () {
		GameObject bus = FindObjectOfType<GameplayScript>().buses[PlayerPrefs.GetInt("Selected Bus",1)-1];
		bus.transform.position = transform.position;
		bus.transform.rotation = transform.rotation;
	}
}
