/*
 * Moves the cube along the path on its own HOPath component over two seconds at constant speed,
 * turning it to face along the path.
 */
using UnityEngine;

public class HOPathDemoBrain : MonoBehaviour
{
	public Transform CubeTrans1;                        // Cube object that will follow its HOPath
	
	private void Start()
	{
		Holoville.HOTween.HOTween.Init(true, true, true);
        // The HOPath component must be present on CubeTrans1.
        Holoville.HOTween.HOTween.To(CubeTrans1, 2, new Holoville.HOTween.TweenParms().Prop("position", CubeTrans1.GetComponent<Holoville.HOTween.Path.HOPath>().MakePlugVector3Path().OrientToPath()).Ease(Holoville.HOTween.EaseType.Linear));
	}
}
