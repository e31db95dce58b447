/*
 * Modal dialog with two buttons. Show and Hide toggle isShown, and OnGUI, called by an owner on
 * each GUI pass, draws a full-screen transparent overlay and the centred dialog, then raises the
 * more-coins or later event on a click. Neither button hides the dialog itself; that is left to
 * subscribers.
 */
using UnityEngine;

public class NoCoinsDialog
{

				private GUISkin button_morecoins;
				private GUISkin button_later;
				private Texture2D dialog;
				private Texture2D bg_transparent;

				public bool isShown;

				private Rect rect;

				public NoCoinsDialog ()
				{
								dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Not_Enough_Cash", typeof(Texture2D));
								bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
								button_morecoins = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_GetMoreCoins", typeof(GUISkin));
								button_later = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Later", typeof(GUISkin));
								// Centred once, at construction, from the Screen size at that
								// moment: half the getX/getY-converted size is taken off the
								// screen midpoint.
								rect = new Rect (Screen.width / 2 - UtilsGame.getX (dialog.width) / 2, Screen.height / 2 - UtilsGame.getY (dialog.height) / 2, UtilsGame.getX (dialog.width), UtilsGame.getY (dialog.height));
				}

				public delegate void OnClickEvent ();

				public event OnClickEvent NoCoins_Button_Morecoins_OnClick;
				public event OnClickEvent NoCoins_Button_Later_OnClick;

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
												// Forced on so the buttons work even if earlier GUI
												// code left GUI disabled.
												GUI.enabled = true;
												GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bg_transparent);
												GUI.DrawTexture (rect, dialog);
												// GUI.Button draws with the current skin, so each
												// button's skin is set just before it.
												GUI.skin = button_morecoins;

												if (GUI.Button (new Rect (UtilsGame.getX (440), UtilsGame.getY (305), UtilsGame.getX (button_morecoins.button.active.background.width), UtilsGame.getY (button_morecoins.button.active.background.height)), string.Empty)) {
																NoCoins_Button_Morecoins_OnClick ();
												}
												GUI.skin = button_later;

												if (GUI.Button (new Rect (UtilsGame.getX (210), UtilsGame.getY (305), UtilsGame.getX (button_later.button.active.background.width), UtilsGame.getY (button_later.button.active.background.height)), string.Empty)) {
																NoCoins_Button_Later_OnClick ();
												}


								}

				}
}
