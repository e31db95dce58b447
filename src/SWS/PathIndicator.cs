/*
 * Emits one particle every 0.2 seconds, turned to match this object's y angle plus modRotation.
 */
using UnityEngine;
using System.Collections;

namespace SWS{
/// <summary>
/// Path indicator.
///</summary>
public class PathIndicator : MonoBehaviour {

	/// <summary>
	/// The mod rotation.
	/// </summary>
	public float modRotation;
	
	ParticleSystem pSys;

	void Start () {
		pSys = GetComponentInChildren<ParticleSystem>();
		StartCoroutine("EmitParticles");
	}

	IEnumerator EmitParticles()
	{
		yield return new WaitForEndOfFrame();
		while(true)
		{
			
			float rot = transform.eulerAngles.y + modRotation;
			// Degrees become radians, so 90 gives about 1.571.
			rot *= (Mathf.PI/180);
			pSys.startRotation = rot;
			
			pSys.Emit(1);
			yield return new WaitForSeconds(0.2f);
		}
	}
}
}
