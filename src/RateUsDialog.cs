/*
 * Two-button rating prompt. Show and Hide toggle isShown, and OnGUI, called by an owner on each
 * GUI pass, draws a transparent overlay, the centred dialog, and Sure and Not Now buttons that
 * raise the two events. Neither click hides the dialog here.
 */
using UnityEngine;

public class RateUsDialog
{

				private GUISkin button_sure;
				private GUISkin button_notNow;
				private Texture2D dialog;
				private Texture2D bg_transparent;

				public bool isShown;

				private Rect rect;

				public RateUsDialog ()
				{
								dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Rateus", typeof(Texture2D));
								bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
								button_sure = (GUISkin)Resources.Load ("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
								button_notNow = (GUISkin)Resources.Load ("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));
								// Computed once, so later screen-size changes do not move the
								// dialog.
								rect = new Rect (Screen.width / 2 - UtilsGame.getX (dialog.width) / 2, Screen.height / 2 - UtilsGame.getY (dialog.height) / 2, UtilsGame.getX (dialog.width), UtilsGame.getY (dialog.height));
				}

				public delegate void OnClickEvent ();

				public event OnClickEvent RateUs_Button_Sure_OnClick;
				/// <summary>
				/// The Not Now button raises this event.
				/// </summary>
				public event OnClickEvent RateUs_Button_Later_OnClick;

				public void Show ()
				{
								isShown = true;
								
				}

				public void Hide ()
				{
								isShown = false;
								
				}


				public void OnGUI ()
				{
								if (isShown) {
												GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bg_transparent);
												GUI.DrawTexture (rect, dialog);
												// The skin must be switched before each GUI.Button,
												// which draws with whatever skin is current.
												GUI.skin = button_sure;
												
												if (GUI.Button (new Rect (UtilsGame.getX (230), UtilsGame.getY (270), UtilsGame.getX (button_sure.button.active.background.width), UtilsGame.getY (button_sure.button.active.background.height)), string.Empty)) {
																RateUs_Button_Sure_OnClick ();
												}
												GUI.skin = button_notNow;
												// Drawn on the same row as Sure, at y 270, further
												// to the right.
												if (GUI.Button (new Rect (UtilsGame.getX (420), UtilsGame.getY (270), UtilsGame.getX (button_notNow.button.active.background.width), UtilsGame.getY (button_notNow.button.active.background.height)), string.Empty)) {
																RateUs_Button_Later_OnClick ();
												}


								}

				}
}
