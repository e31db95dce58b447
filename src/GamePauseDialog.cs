/*
 * Draws a centred pause dialog with main menu, restart and resume buttons through Unity's
 * immediate-mode GUI and raises the matching event when one is clicked. Show and Hide only toggle
 * the flag that OnGUI checks, so the owner calls OnGUI from its own GUI pass and subscribes to all
 * three events first.
 */
using UnityEngine;

public class GamePauseDialog {
	
	public delegate void OnClickEvent();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Resume_OnClick;
	
	private GUISkin button_restart;
	private GUISkin button_mainmenu;
	private GUISkin button_resume;
	private Texture2D dialog;
	public bool isShown = false;
	private Rect rect;

	public GamePauseDialog(){
		dialog = (Texture2D)Resources.Load("Game Over/pause dialog", typeof(Texture2D));
		button_restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
		button_mainmenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		button_resume = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Resume", typeof(GUISkin));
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
			GUI.DrawTexture(rect, dialog);
			
			GUI.skin = button_mainmenu;
			// All three buttons share a y of 240 and step across at x 195, 330 and 465; the first
			// two take their size from the main menu skin's active background, the resume button
			// from its own.
			if(GUI.Button(new Rect(UtilsGame.getX(195), UtilsGame.getY(240), UtilsGame.getX(button_mainmenu.button.active.background.width), UtilsGame.getY(button_mainmenu.button.active.background.height)), "")){
				this.Button_MainMenu_OnClick();
			}
			GUI.skin = button_restart;
			if(GUI.Button(new Rect(UtilsGame.getX(330), UtilsGame.getY(240), UtilsGame.getX(button_mainmenu.button.active.background.width), UtilsGame.getY(button_mainmenu.button.active.background.height)), "")){
				this.Button_Restart_OnClick();
			}
			GUI.skin = button_resume;
			if(GUI.Button(new Rect(UtilsGame.getX(465), UtilsGame.getY(240), UtilsGame.getX(button_resume.button.active.background.width), UtilsGame.getY(button_resume.button.active.background.height)), "")){
				this.Button_Resume_OnClick();
			}
		}
	}
}
