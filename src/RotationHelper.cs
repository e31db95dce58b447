/*
 * Spins the object endlessly about x, adding rotation degrees every duration seconds, continuing
 * from each loop's end.
 */
using UnityEngine;
using Holoville.HOTween;

public class RotationHelper : MonoBehaviour {
	public float duration;
	public int rotation;

	// Use this for initialization
	void Start () {
		HOTween.To (transform, duration, new TweenParms ().Prop ("rotation", (Vector3.right * rotation)).Ease (EaseType.Linear).Loops (-1, LoopType.Incremental));
	}
}
