/*
 * Draws a centred exit-confirmation image with yes and no buttons using Unity's immediate-mode
 * GUI, and reports clicks through two events. The class is not a MonoBehaviour, so its owner must
 * call OnGUI from its own OnGUI each frame. Show and Hide only set isShown, which decides whether
 * anything is drawn.
 */
using UnityEngine;

public class ConfirmationExitDialog
{
    private GUISkin button_yes;
    private GUISkin button_no;

    private Texture2D dialog;

    public bool isShown;

    private Rect rect;

    public ConfirmationExitDialog()
    {
        dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Exit", typeof(Texture2D));
        button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
        button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));
        // The rectangle is set once from the screen size at construction. It is centred by
        // subtracting half the scaled texture size, so a later resolution change does not move it.
        rect = new Rect(Screen.width / 2 - UtilsGame.getX(dialog.width) / 2, Screen.height / 2 - UtilsGame.getY(dialog.height) / 2, UtilsGame.getX(dialog.width), UtilsGame.getY(dialog.height));
    }

    public delegate void OnClickEvent();
    public event OnClickEvent Exit_Button_Yes_OnClick;
    public event OnClickEvent Exit_Button_No_OnClick;

    public void Show() { this.isShown = true; }
    public void Hide() { this.isShown = false; }

    public void OnGUI()
    {
        GUI.depth = 1;
        if (isShown)
        {
            GUI.DrawTexture(rect, dialog);
            // GUI.skin is global, so each button sets its own skin just before it is drawn, and
            // button_no stays in force after OnGUI returns.
            GUI.skin = button_yes;
            if (GUI.Button(
                    new Rect(
                        UtilsGame.getX(240f),
                        UtilsGame.getY(300f),
                        UtilsGame.getX(button_yes.button.active.background.width),
                        UtilsGame.getY(button_yes.button.active.background.height)),
                        string.Empty))
            {
                // The event is invoked without a null check, so both events need a subscriber
                // before the dialog can be clicked.
                Exit_Button_Yes_OnClick();
            }

            GUI.skin = button_no;
            if (GUI.Button(
                new Rect(
                    UtilsGame.getX(430f),
                    UtilsGame.getY(300f),
                    UtilsGame.getX(button_yes.button.active.background.width),
                    UtilsGame.getY(button_yes.button.active.background.height)),
                    string.Empty))
            {
                Exit_Button_No_OnClick();
            }
        }
    }
}
