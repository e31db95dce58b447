using UnityEngine;

public class CarSelectionSceneMultiresolution : MonoBehaviour {

	// Use this for initialization

	GUITexture texture1,texture2;
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		texture1 = GameObject.FindGameObjectWithTag("bg1").GetComponent<GUITexture>();
		// Centres the background and stretches it to the full screen; 1920x1080 gives an inset of
		// (-960, -540, 1920, 1080).
		Rect r = new Rect(-Screen.width/2 , -Screen.height/2, Screen.width ,Screen.height );
		texture1.pixelInset=r;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
