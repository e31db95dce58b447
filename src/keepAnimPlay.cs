/*
 * Keeps hint animations looping. Each frame, if this object's Animation is idle, it starts a clip
 * again. The clip is chosen by the object's name ("UnLoad", "Sprite" or "arrow"), the loaded level
 * index and, for arrows, the tag. Objects with other names do nothing, and arrows on levels
 * outside 4–13 or with tags that match no case stay still. For example, an "arrow" tagged Arrow2
 * on level 11 replays directionArrowAnim8_2 each time the clip ends.
 */
using UnityEngine;

public class keepAnimPlay : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Every branch needs an Animation component on this object, or GetComponent returns null
		// and the call fails.
		if (gameObject.name == "UnLoad") {
				
			if(!(gameObject.GetComponent<Animation>().isPlaying))
			{
				gameObject.GetComponent<Animation>().Play("unloadAnim");
			}   
		}

		if (gameObject.name == "Sprite") {

			if(!(gameObject.GetComponent<Animation>().isPlaying))
			{
				// Levels 9 and 13 use the other unload sprite clip.
				if(Application.loadedLevel == 13 || Application.loadedLevel == 9 )
				{
					gameObject.GetComponent<Animation>().Play("unLoadSpriteAnim2");

				}
				else
				{
					gameObject.GetComponent<Animation>().Play("unLoadSpriteAnim");
				}

			}
		}


		if (gameObject.name == "arrow") {
			
			if(!(gameObject.GetComponent<Animation>().isPlaying))
			{
				if(Application.loadedLevel == 4)
				{
					gameObject.GetComponent<Animation>().Play("directionArrowAnim1");
				}
				else if(Application.loadedLevel == 5)
				{
					gameObject.GetComponent<Animation>().Play("directionArrowAnim2");
				}
				else if(Application.loadedLevel == 6)
				{
					// The tag checks are separate ifs, but an object has only one tag, so at most
					// one clip starts.
					if(gameObject.tag == "Arrow1")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim3_1");
					}
					if(gameObject.tag == "Arrow2")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim3_2");
					}
					if(gameObject.tag == "Arrow3")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim3_3");
					}

				}
				else if(Application.loadedLevel == 7)
				{
					gameObject.GetComponent<Animation>().Play("directionArrowAnim4");
				}
				else if(Application.loadedLevel == 8)
				{
					// On level 8, Arrow1 reuses level 5's clip; other tags get none.
					if(gameObject.tag == "Arrow1")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim2");
					}
					if(gameObject.tag == "Arrow2")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim5");
					}
				}

				else if(Application.loadedLevel == 9)
				{
					gameObject.GetComponent<Animation>().Play("directionArrowAnim6");
				}

				else if(Application.loadedLevel == 10)
				{
					// Level 10 reuses level 6's clips for Arrow1 and Arrow2 only; Arrow3 stays
					// still.
					if(gameObject.tag == "Arrow1")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim3_1");
					}
					if(gameObject.tag == "Arrow2")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim3_2");
					}
				}
				else if(Application.loadedLevel == 11)
				{

					if(gameObject.tag == "Arrow1")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim8_1");
					}
					if(gameObject.tag == "Arrow2")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim8_2");
					}
				}
				else if (Application.loadedLevel == 12) {

					if (gameObject.tag == "Arrow1") {
						gameObject.GetComponent<Animation> ().Play ("directionArrowAnim9_1");
					}
					if (gameObject.tag == "Arrow2") {
						gameObject.GetComponent<Animation> ().Play ("directionArrowAnim9_2");
					}
				}
				else if(Application.loadedLevel == 13 )
				{
					// On level 13, Arrow1 reuses level 12's directionArrowAnim9_1 clip.
					if(gameObject.tag == "Arrow1")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim9_1");
					}
					if(gameObject.tag == "Arrow2")
					{
						gameObject.GetComponent<Animation>().Play("directionArrowAnim10");
					}
				}
	
				
			}
		}

	
	}
}
