/*
 * Shows a modal notice that a level is locked, with one OK button that closes it and raises
 * sound_click.
 */
using UnityEngine;

public class LevelLockedDialog {
	
	public event System.Action sound_click;

	private GUISkin button_sure;
	private Texture2D dialog;
	private Texture2D bg_transparent;
	public bool isShown = false;
	private Rect rect;

	public LevelLockedDialog(){
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Level_Locked", typeof(Texture2D));
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
		button_sure = (GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
		rect = new Rect(Screen.width/2-UtilsGame.getX(dialog.width)/2, Screen.height/2-UtilsGame.getY(dialog.height)/2, UtilsGame.getX(dialog.width), UtilsGame.getY(dialog.height));

	}
	
	public void Show(){
		isShown = true;
	}
	
	public void Hide(){
		isShown = false;
	}
	
	public void OnGUI(){
		if(isShown){
			// The transparent texture covers the whole screen first so it sits behind the dialog
			// drawn next.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture(rect, dialog);
			GUI.skin = button_sure;
			if(GUI.Button(new Rect(UtilsGame.getX(350), UtilsGame.getY(310), UtilsGame.getX(button_sure.button.active.background.width), UtilsGame.getY(button_sure.button.active.background.height)), "")){
				// Hiding before raising the event means the dialog is not drawn on the next GUI
				// pass whatever the handler does; sound_click needs a subscriber since it is
				// invoked directly.
				this.Hide();
				Debug.Log("HIDE");
				this.sound_click();
			}
		}
	}
}
