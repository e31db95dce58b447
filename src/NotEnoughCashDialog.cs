/*
 * One-button modal: while isShown, OnGUI covers the screen with a transparent overlay and draws
 * the centred dialog. Its OK button hides the dialog and then raises NoCash_Button_Ok_OnClick.
 */
using UnityEngine;

public class NotEnoughCashDialog
{

				private GUISkin button_sure;
				private Texture2D dialog;
				private Texture2D bg_transparent;

				public bool isShown;

				private Rect rect;

				public NotEnoughCashDialog ()
				{
								dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Not_Enough_Cash", typeof(Texture2D));
								bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
								button_sure = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));
								// The position is fixed at construction, using the screen size at
								// that time.
								rect = new Rect (Screen.width / 2 - UtilsGame.getX (dialog.width) / 2, Screen.height / 2 - UtilsGame.getY (dialog.height) / 2, UtilsGame.getX (dialog.width), UtilsGame.getY (dialog.height));
				}

				public delegate void OnClickEvent ();

				public event OnClickEvent NoCash_Button_Ok_OnClick;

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
												GUI.skin = button_sure;
												// Centred horizontally: half the converted button
												// width is taken off the screen midpoint.
												if (GUI.Button (new Rect (Screen.width / 2 - UtilsGame.getX (button_sure.button.active.background.width) / 2, UtilsGame.getY (260), UtilsGame.getX (button_sure.button.active.background.width), UtilsGame.getY (button_sure.button.active.background.height)), string.Empty)) {
																// Hiding first means a handler sees isShown false
																// and may call Show again to reopen it.
																Hide ();
																NoCash_Button_Ok_OnClick ();
												}


								}

				}
}
