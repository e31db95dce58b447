using UnityEngine;
using SWS;

//========================================================================
//                             Demo: PathInputDemo
//========================================================================
//this demo script shows how you can controll a minimalMove movement by your own code.
//this example demo lets us controll the position of a teapot object that follows a minimalMove's specified path
//attach this script as a component to the character_sphere object in the "Bentley" example scene

public class PathInputDemo : MonoBehaviour {

	//to control the position of our object, we need a position counter value between 0 and 1 (=progress)
	//this progress value will be used to set the object's position on the path
	//since we will controll it by input further down, we will alter it in the Update() function
	public float progress;

	//reference to the minimalMove's componente
	minimalMove move;

	//we create an public float that allows us to calculate the position of the counter in this example
	//this is a speed multiplier, so our teapod objects moves faster or slower along the path
	public float speedMultiplier = 10.0f; 

	//reference to the animator component
	private Animator animator;
	
	// Use this for initialization
	void Start () {
		//we get the reference to the animator component
		animator = GetComponent<Animator>();
		
		//reference to the minimalMove component
		move = GetComponent<minimalMove>();

		//start the move script
		move.StartMove();

		//pause the move script
		move.Pause();
		
		//we initialize the progress value, so our object starts at the beginning of the path
		progress = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {

		
		//we calculate the amount by which our progress value will be raised every frame 
		//this makes our object move along the path
		//this value is used for both direction - to increase or decrease the position
		float speedAmount = speedMultiplier/100.0f;
	
		
		//key input for moving forward
		if(Input.GetKey("right"))
		{
			//adjust the progress value by the speedAmount calculated above
			progress += Time.deltaTime * speedAmount;
			
			//we clamp the progress value between 0 and 1
			//so the object won't move if progress reaches 0 or 1
			progress = Mathf.Clamp01(progress);
			
			//we set the object position on the path according to the progress value
			transform.position = move.tween.GetPointOnPath(progress);
			
			//if needed, we calculate a looking direction for our object
			//note that we have to sum the lookAhead and the progress value! 
			if(move.orientToPath == minimalMove.OrientToPathType.to3D)
			{
				//we check the move script's lookAhead property
				float look = move.lookAhead > 0.01f ? move.lookAhead : 0.01f;
				// The look point is clamped as well. At progress 0.995 with lookAhead 0.01 it is
				// the path end, and at progress 1 it is the current point itself.
				transform.LookAt(move.tween.GetPointOnPath(Mathf.Clamp01(progress + look)));
			}
		}
		
		
		
		//we do the same as above for the opposite direction
		//so we can move the object along the path in both directions
		if(Input.GetKey("left"))
		{
			// Progress changes per second. With speedMultiplier 10 it moves 0.1 per second, so end
			// to end takes 10 s however long the path is.
			progress -= Time.deltaTime * speedAmount;
			
			//we clamp the progress value between 0 and 1
			//so the object won't move if progress reaches 0 or 1
			progress = Mathf.Clamp01(progress);
			
			//we set the object position on the path according to the progress value
			transform.position = move.tween.GetPointOnPath(progress);
			
			//if needed, we calculate a looking direction for our object
			//note that we have to sum the lookAhead and the progress value! 
			if(move.orientToPath == minimalMove.OrientToPathType.to3D)
			{
				//we check the move script's lookAhead property
				float look = move.lookAhead > 0.01f ? move.lookAhead : 0.01f;
                // Negated so the object faces the earlier point while moving backwards.
                look = -look;
				// Near progress 0 the clamp makes the look point the path start.
				transform.LookAt(move.tween.GetPointOnPath(Mathf.Clamp01(progress + look)));
			}
		}
		
		
		//handle the animation
		if(Input.GetKey("left") || Input.GetKey("right"))
		{
			//only set the walking anim while we have not reached the end/beginning of our path
			if(progress != 0.0f && progress != 1.0f)
			{
				// The animator gets the move script's speed, not the progress rate, so
				// speedMultiplier does not change the animation speed.
				animator.SetFloat("Speed", move.speed);
			}else
				animator.SetFloat("Speed", 0.0f);
		}else
			//if we release the arrow keys, we go back to idle anim
			animator.SetFloat("Speed", 0.0f);
	}
}
