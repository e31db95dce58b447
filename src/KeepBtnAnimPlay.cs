/*
 * Keeps a button's animation going by replaying the downBtnAnim clip in any frame where it has
 * stopped, but only on objects named down, Left or up.
 */
using UnityEngine;
public class KeepBtnAnimPlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
{
		// The name checks are exact and case-sensitive, so any other name leaves the animation
		// alone.
		if(this.gameObject.name == "down" && !this.gameObject.GetComponent<Animation>().isPlaying)
		{
			this.gameObject.GetComponent<Animation>().Play("downBtnAnim");
		}
		
		if(this.gameObject.name == "Left" && !this.gameObject.GetComponent<Animation>().isPlaying)
		{
			this.gameObject.GetComponent<Animation>().Play("downBtnAnim");
		}
		if(this.gameObject.name == "up" && !this.gameObject.GetComponent<Animation>().isPlaying)
		{
			this.gameObject.GetComponent<Animation>().Play("downBtnAnim");
		}
	}
}
