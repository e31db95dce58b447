/*
 * Swaps a sprite button's image while pressed. A press inside its on-screen rectangle shows
 * btnSelect, and a release restores btnOrignal when the press position was inside.
 */
using UnityEngine;

public class buttonChange : MonoBehaviour
{

		public Sprite btnSelect;
		public Sprite btnOrignal;
		SpriteRenderer render;
		Vector2 touchPos;
		// Use this for initialization
		void Start ()
		{
				render = transform.GetComponent<SpriteRenderer> ();
		}
	
		// Update is called once per frame
		void Update ()
		{	

			if (Input.GetMouseButtonDown (0)) {
				
				// Y is flipped because mouse coordinates start at the bottom left, while
				// createRect builds its rect from the top.
				touchPos = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				if (createRect ().Contains (touchPos)) {
					render.sprite = btnSelect;
				}
				
			}
			
			if (Input.GetMouseButtonUp (0)) {
				// Tests the stored press position, not where the release happened.
				if (createRect ().Contains (touchPos)) {
					render.sprite = btnOrignal;
				}
			}


		}
	
		Rect createRect ()
		{

				// Centred on the object's screen position and sized from the current sprite's
				// pixel size through getX/getY, e.g. a 200-pixel-wide sprite on a 1600-wide screen
				// gives width 400.
				return new Rect (Camera.main.WorldToScreenPoint (transform.position).x - UtilsGame.getX (render.sprite.rect.width) / 2,
			                 Screen.height - Camera.main.WorldToScreenPoint (transform.position).y - UtilsGame.getY (render.sprite.rect.height) / 2,
			                 UtilsGame.getX (render.sprite.rect.width), UtilsGame.getY (render.sprite.rect.height));
		}
}
