/*
 * Draws the gameplay pause button with immediate-mode GUI and raises MainMenu_Button_Pause_OnClick
 * when it is pressed. This class is not a MonoBehaviour, so some MonoBehaviour must call OnGUI on
 * each GUI pass.
 */
using UnityEngine;

public class GameGUI
{

		public GUISkin skin_gameplay_button_pause;
		public Texture2D texture_gameplay_field_coin;
		public Texture2D texture_gameplay_field_cash;
        public int timer_offsetX;

		public delegate void OnClickEvent ();

		public event OnClickEvent MainMenu_Button_Pause_OnClick;



		public  GameGUI ()
		{
				skin_gameplay_button_pause = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Pause", typeof(GUISkin));
		

		
		}

		public void OnGUI ()
		{
				// Disabling GUI while paused or over leaves the button drawn but unclickable.
				if (GamePlayScript.isGamePaused || GamePlayScript.isGameOver) {
						GUI.enabled = false;
				} else {
						GUI.enabled = true;
				}
				
				
				if (DrawButton (UtilsGame.getX (735), UtilsGame.getY (40), skin_gameplay_button_pause, -10f, -10f)) {
						MainMenu_Button_Pause_OnClick ();
				}
				
							
				// Restored so that GUI drawn after this call is not left disabled.
				GUI.enabled = true;
		}




    /// <summary>
    /// Sizes the button to its normal background texture, unscaled.
    /// </summary>
    private bool DrawButton(float x, float y, GUISkin skin_) {
        GUI.skin = skin_;
        return GUI.Button(new Rect(x, y, skin_.button.normal.background.width, skin_.button.normal.background.height), string.Empty);
    }

    private bool DrawButton(float x, float y, GUISkin skin_, float offsetX, float offsetY) {
        // Offsets are percentages of the texture size. For example, a 100-pixel-wide background
        // with offsetX -10 gives -10, so the width passed to UtilsGame.getX is 90.
        offsetX = skin_.button.normal.background.width * (offsetX / 100f);
        offsetY = skin_.button.normal.background.height * (offsetY / 100f);
        GUI.skin = skin_;
        return GUI.Button(new Rect(x, y, UtilsGame.getX(skin_.button.normal.background.width +
            offsetX), UtilsGame.getY(skin_.button.normal.background.height + offsetY)), string.Empty);
    }

    private void DrawBackground(float x, float y, Texture2D texture_) {
        GUI.DrawTexture(new Rect(x, y, texture_.width, texture_.height), texture_);
    }

    private void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY) {
        offsetX = texture_.width * (offsetX / 100f);
        offsetY = texture_.height * (offsetY / 100f);
        GUI.DrawTexture(new Rect(x, y, UtilsGame.getX(texture_.width + offsetX), UtilsGame.getY(texture_.height + offsetY)), texture_);
    }

}
