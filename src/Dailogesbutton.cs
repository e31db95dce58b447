/*
 * Makes a sprite act as a click button. Pressing inside its screen rectangle swaps in texture2.
 * Releasing restores texture1 and raises Touch_down_click only when the release is also inside.
 */
using UnityEngine;
using System;

public class Dailogesbutton : MonoBehaviour {
	public event System.Action Touch_down_click;
	public Sprite texture1;
	public Sprite texture2;
	SpriteRenderer render;
	public bool isShow = true;
	// Use this for initialization
	void Start () {
		render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer> ().GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Mouse y is flipped to match the top-left origin that createRect uses.
		Vector2 point = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown (0)) {
			if(createRect().Contains(point))
				render.sprite = texture2;
			//start touch
		}else if(Input.GetMouseButtonUp(0)){
			render.sprite = texture1;
			if(createRect().Contains(point)){
				if(Touch_down_click != null)
					Touch_down_click();
			}
		}

	}
	Rect createRect(){
		// Centres the rectangle on the object's screen position, sized by the sprite's pixel rect
		// scaled through UtilsGame.
		return new Rect(Camera.main.WorldToScreenPoint (transform.position).x - UtilsGame.getX(render.sprite.rect.width) / 2, Screen.height - Camera.main.WorldToScreenPoint (transform.position).y - UtilsGame.getY(render.sprite.rect.height) / 2, UtilsGame.getX(render.sprite.rect.width), UtilsGame.getY(render.sprite.rect.height));
	}
}
