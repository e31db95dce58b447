/*
 * Yes/No confirmation: Show and Hide toggle isShown, and OnGUI draws a transparent overlay, the
 * centred unlock dialog, and two buttons that raise UnlockCar_Yes_OnClick or UnlockCar_No_OnClick.
 * Neither button calls Hide, so closing the dialog is left to the handlers.
 */
using UnityEngine;

public class UnlockCarDialog
{

				private GUISkin button_yes;
				private GUISkin button_no;
				private Texture2D dialog;
				private Texture2D bg_transparent;

				public bool isShown;

				private Rect rect;

				public UnlockCarDialog ()
				{
								dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Unlock", typeof(Texture2D));
								bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
								button_yes = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
								button_no = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_No", typeof(GUISkin));
								// Centred once, from the screen size at construction.
								rect = new Rect (Screen.width / 2 - UtilsGame.getX (dialog.width) / 2, Screen.height / 2 - UtilsGame.getY (dialog.height) / 2, UtilsGame.getX (dialog.width), UtilsGame.getY (dialog.height));
				}

				public delegate void OnClickEvent ();

				public event OnClickEvent UnlockCar_Yes_OnClick;
				public event OnClickEvent UnlockCar_No_OnClick;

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
												// Each button reads its own skin, so GUI.skin is set
												// right before it.
												GUI.skin = button_yes;
												// Yes is drawn at the right of the shared row and No
												// at the left, both at y 320 before conversion.
												if (GUI.Button (new Rect (UtilsGame.getX (450), UtilsGame.getY (320), UtilsGame.getX (button_yes.button.active.background.width), UtilsGame.getY (button_yes.button.active.background.height)), string.Empty)) {
																UnlockCar_Yes_OnClick ();
												}
												GUI.skin = button_no;
												if (GUI.Button (new Rect (UtilsGame.getX (240), UtilsGame.getY (320), UtilsGame.getX (button_no.button.active.background.width), UtilsGame.getY (button_no.button.active.background.height)), string.Empty)) {
																UnlockCar_No_OnClick ();
												}
								}

				}
}
