using UnityEngine;
using SWS;

//========================================================================
//                            Demo: CameraInputDemo
//========================================================================
//this demo script shows the basics of how to create a custom script and how to control a splineMove's movement. 
//this script uses the explamples 3d keyPath to move a camera object and shows how to pause and resume movement by using keyboard input. 
//there is also a gui box display to show some info text.
//everything here is just an example how to get started - you can use the script for your own purpose and e.g. change 
//the movement control to use different keys or to import the wanted path at a specific time.  

//Attach this script as a component to the camera object in the "CustomInput3D" example scene.


public class CameraInputDemo : MonoBehaviour {
	//reference to the splineMove component
	//we get this reference in the Start() function
	splineMove myMove;

	//a string variable to display the info box text
	public string infoText = "Welcome to this customized input example";
	
	// Use this for initialization
	void Start () {
		//get reference to the splineMove component that is attached to the same object
		myMove = gameObject.GetComponent<splineMove>();
		
		//start the movement of our splineMove
		myMove.StartMove();
		       
		//pause the movement of our splineMove
        myMove.Pause();
	}
	
	// Update is called once per frame
	void Update () {
		//be sure that our tween is valid
		if(myMove.tween != null && myMove.tween.isPaused)
        {
	        //resume the movement if we press the cursor up key
	        if(Input.GetKeyDown(KeyCode.UpArrow))
	        {
					//we resume the movement to continue it 
	        		myMove.Resume();
	        }
		}
	}

	/// <summary>
	/// Unity may call this more than once per frame. The box is anchored to the right edge at
	/// mid-height.
	/// </summary>
	void OnGUI()
	{
		//only a running tween hides the info dialog
		if(myMove.tween != null && !myMove.tween.isPaused)
			//return and show no info dialog if our tween is not paused 
			return;
		
		//display infobox with text
		GUI.Box(new Rect(Screen.width - 150, Screen.height/2, 150, 100), string.Empty);
        // The label starts 20 px in from the box's left edge and 10 px below its top. Its 110 x 90
        // area leaves 20 px at the right and none at the bottom.
        Rect textRect = new Rect(Screen.width - 130, Screen.height/2 + 10, 110, 90);
        GUI.Label(textRect, infoText);
	}

	//public function to set the infobox text
	public void ShowInformation(string text)
	{
		// The new text only shows while the tween is paused or missing.
		infoText = text;
	}
}
