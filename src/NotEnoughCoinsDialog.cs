/*
 * One-button modal with no events: while isShown, OnGUI draws a transparent full-screen overlay,
 * the centred dialog and an OK button whose only effect is to hide it. Callers use Show and
 * isShown to control and check it.
 */
using UnityEngine;

public class NotEnoughCoinsDialog
{

				private GUISkin button_ok;
				private Texture2D dialog;
				private Texture2D bg_transparent;
				public bool isShown;

				private Rect rect;

				public NotEnoughCoinsDialog ()
				{
								dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Not_Enough_Coins", typeof(Texture2D));
								bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
								button_ok = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
								// Centring uses the screen size at construction and is not redone.
								rect = new Rect (Screen.width / 2 - UtilsGame.getX (dialog.width) / 2, Screen.height / 2 - UtilsGame.getY (dialog.height) / 2, UtilsGame.getX (dialog.width), UtilsGame.getY (dialog.height));
				}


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
												// The button sizes itself from the skin's active
												// background texture.
												GUI.skin = button_ok;
												if (GUI.Button (new Rect (Screen.width / 2 - UtilsGame.getX (button_ok.button.active.background.width) / 2, UtilsGame.getY (305), UtilsGame.getX (button_ok.button.active.background.width), UtilsGame.getY (button_ok.button.active.background.height)), string.Empty)) {
																Hide ();
												}


								}

				}
}
