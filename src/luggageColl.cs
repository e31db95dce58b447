using UnityEngine;

/// <summary>
/// Luggage collider. rotateCam is shared; GamePlayScript.ResetAll clears it.
/// </summary>
public class luggageColl : MonoBehaviour {
	public static bool rotateCam;
}
