using UnityEngine;

public class SpritesheetAnimation : MonoBehaviour 
{
	// Private
	private Texture2D texture1,texture2;					// Spritesheet Animation
	private Texture2D mainTexture;
	private Timer time;										// Timer for the animation
	private GameObject timeGameObject;

	private int index;										// Frame index(Animation Purpose)
	private int totalAnimationRounds;						// Total rounds it will animate
	private int currentAnimationRound;						// Current animation round
	private bool start;										// Start the animation
	private bool isActive = true;							// Is this animation activated

	// Use this for initialization
	void Start () 
	{
		// Both paths must exist under a Resources folder, or Load returns null.
		texture1 = (Texture2D)Resources.Load("GamePlay/life box", typeof(Texture2D));
		texture2 = (Texture2D)Resources.Load("GamePlay/life box2", typeof(Texture2D));

		mainTexture = texture1;
		start = false;
	}

	// Set to true or false
	public void SetActive(bool isActive_)
	{
		isActive = isActive_;
	}

	// Is this animation currently active
	public bool IsActive()
	{
		return isActive;
	}

	// Animate the texture 
	public void Animate(int animation_round,GameObject prefab_timer)
	{
		totalAnimationRounds = animation_round;
		// Each call creates a new timer object with a 0.2 second duration.
		timeGameObject = (GameObject)Instantiate(prefab_timer,new Vector3(0,0,0),Quaternion.identity);
		time = (Timer)timeGameObject.GetComponent("Timer");
		time.SetTimeDuration(0.2f);
		
		index = 0;
		currentAnimationRound = 0;
		start = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// While inactive, the timer is not polled, so the blinking pauses.
		if(time != null && isActive)
		{
			if(time.Toggle())
			{
				// Change Texture
				if(index == 0)
				{
					index = 1;
					mainTexture = texture2;
					// Rounds are counted on each switch to the second texture. With 2 rounds the
					// box flashes twice, and the third switch ends it at once on the first
					// texture.
					currentAnimationRound++;
				}else
				{
					index = 0;
					mainTexture = texture1;
				}

				// If total animation round is over
				if(currentAnimationRound>totalAnimationRounds)
				{
					start = false;
					mainTexture = texture1;
					// Once the timer object is destroyed, the null check fails on later frames and
					// the blinking stops.
					Destroy(timeGameObject);
				}
			}
		}
	}
	
	// GUI
	void OnGUI()
	{
		if(isActive)
		{
			// Set Depth
			GUI.depth = 2;
			
			// Life box
			GUI.DrawTexture(
				new Rect(getX(580),getY(55),getX(101),getY(37)), 
				mainTexture);
		}
	}
	
	/// <summary>
	/// Maps coordinates from an 800 x 480 reference layout to the screen, so an x of 580 on a 1600
	/// px wide screen becomes 1160.
	/// </summary>
	float getX(float valX)
	{
		float val = (valX/800) * 100;
		return (val/100) * Screen.width;
	}
	
	float getY(float valY)
	{
		float val = (valY/480) * 100;
		return (val/100) * Screen.height;
	}
}
