/*
 * Scales the GUITexture's pixel inset once at start, passing x and width through UtilsGame.getX
 * and y and height through UtilsGame.getY.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
	GUITexture texture;
	// Use this for initialization

	void Start ()
	{
		texture = transform.GetComponent< GUITexture > ();
		texture.pixelInset = new Rect (UtilsGame.getX (texture.pixelInset.x), UtilsGame.getY (texture.pixelInset.y), UtilsGame.getX (texture.pixelInset.width), UtilsGame.getY (texture.pixelInset.height));
	}
}
