/*
 * Help panel shown while isshow is set. OnGUI draws the centred help texture, with no darkening
 * overlay, and an OK button that raises button_k. showed and notshow toggle the flag, and closing
 * the panel is left to the handler.
 */
using UnityEngine;

public class control_help
{
		private Texture2D help_dailog;
		
			
		private GUISkin button_helpok;

		public bool isshow;
		public Rect rect;

		public delegate void OnClickEvent ();
		
		public event OnClickEvent button_k;

		public  control_help()
		{
				help_dailog = (Texture2D)Resources.Load ("Dialogs/help", typeof(Texture2D));
			
				
				button_helpok = (GUISkin)Resources.Load ("GUISkins/Game Play/button_help_ok", typeof(GUISkin));

				// Centred using the screen size at construction.
				rect = new Rect (Screen.width / 2 - UtilsGame.getX (help_dailog.width) / 2, Screen.height / 2 - UtilsGame.getY (help_dailog.height) / 2, UtilsGame.getX (help_dailog.width), UtilsGame.getY (help_dailog.height));
			
		}


		
		public void showed ()
		{				
				isshow = true;

		}

		public void notshow ()
		{
				isshow = false;
				
		}

		
		
		public void OnGUI ()
		{
				if (isshow) {
						
						
					
				GUI.depth = 1;
						GUI.DrawTexture (rect, help_dailog);

						
						GUI.skin = button_helpok;
			

						// The size comes from the skin's active background, converted through
						// UtilsGame.
						if (GUI.Button (new Rect (UtilsGame.getX (450), UtilsGame.getY (305), UtilsGame.getX (button_helpok.button.active.background.width), UtilsGame.getY (button_helpok.button.active.background.height)), string.Empty)) {
								button_k ();

						}
					
					
				

		}

				
				
	
		}
}
