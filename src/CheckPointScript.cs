using UnityEngine;

public class CheckPointScript : MonoBehaviour {
	public void StartFromCheckPoint () {
	}
}
