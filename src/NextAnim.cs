using UnityEngine;

/// <summary>
/// Handlers that each set the "start" bool on a named object's Animator. A missing object makes the
/// lookup return null, and the call then throws.
/// </summary>
public class NextAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	// Play Button Animation
	public void PlayAnim(){
		// Reaches the Play button through MainMenuScript's reference rather than looking it up by
		// name.
		FindObjectOfType<MainMenuScript> ().PlayButton.GetComponent<Animator> ().SetBool ("start", true);
	}

	// Car Selection Button Animation
	public void CarSelectionAnim(){
		GameObject.Find ("carselection").GetComponent<Animator> ().SetBool ("start", true);
	}

	// Rate the Game Button Animatoin
	public void RateAnim(){
		GameObject.Find ("rate").GetComponent<Animator> ().SetBool ("start", true);
	}

	// More Apps Button Animation
	public void MoreAnim(){
		GameObject.Find ("more").GetComponent<Animator> ().SetBool ("start", true);
	}

	// Rate This Game Logo Button Animation
	public void LogoAnim(){
		GameObject.Find ("RateLogo").GetComponent<Animator> ().SetBool ("start", true);
	}

	// Rate This Game I Like It Button Animation
	public void LikeButtonAnim(){
		GameObject.Find ("RateButton").GetComponent<Animator> ().SetBool ("start", true);
	}

	// Rate This Game Not Now Button Animation
	public void NotNowButtonAnim(){
		GameObject.Find ("NotnowButton").GetComponent<Animator> ().SetBool ("start", true);
	}

	// Rate This Game FeedBack Button Animation
	public void FeedbackButtonAnim(){
		GameObject.Find ("FeedBackButton").GetComponent<Animator> ().SetBool ("start", true);
	}

	// Level Selection Screen Select Button Animation
	public void LevelSelectionSelectButton(){
		GameObject.Find ("Selectbutton").GetComponent<Animator> ().SetBool ("start", true);
	}

	/// <summary>
	/// Unlike the other handlers, this one tolerates Left or Right being absent or inactive.
	/// </summary>
	public void rightleftbuttonanim()
	{
		GameObject left  = GameObject.Find ("Left");
		GameObject right = GameObject.Find ("Right");

		if(left!=null)
		{
			left.GetComponent<Animator> ().SetBool ("start", true);
		}

		if(right!=null)
		{
			right.GetComponent<Animator> ().SetBool ("start", true);
		}
	}

	// Level Selection Screen Back Button Animation
	public void LevelBackBtnanim(){
		GameObject.Find ("backButton").GetComponent<Animator> ().SetBool ("start", true);
	}

	public void PlayScrollSound(){
		// Needs an active object named "ScrollSound" with an AudioSource.
		GameObject.Find ("ScrollSound").GetComponent<AudioSource> ().Play ();
	}
}
