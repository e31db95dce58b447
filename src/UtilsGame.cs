/*
 * Scales coordinates from an 800×480 reference layout to the current screen: percX and getX
 * multiply by Screen.width/800, and percY and getY by Screen.height/480. For example, x=400 on a
 * 1600-wide screen gives 800. Also checks the Escape key.
 */
using UnityEngine;

public class UtilsGame  {

	public static float percX(float valX) {
		float valPerc = (((valX/800f) * 100f) );
		return ((valPerc / 100) * Screen.width);
	}
	
	public  static float percY(float valY) {
		float valPerc = (((valY/480f) * 100f) );
		return ((valPerc / 100) * Screen.height);
		
	}

    public static float getX(float valX) { 
	float valPerc = (((valX/800f) * 100f) );
	return ((valPerc / 100) * Screen.width);
}


	public static float getY(float valY) { 
	float valPerc = (((valY/480f) * 100f) );
	return ((valPerc / 100) * Screen.height);
	
}
    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
