/*
 * Draws a centred restart-confirmation image with yes and no buttons using immediate-mode GUI, and
 * raises an event for whichever button is clicked. The owner calls OnGUI every frame, and the
 * dialog draws only while isShown is true, which Show and Hide toggle.
 */
using UnityEngine;

public class ConfirmationRestartDialog
{
    private GUISkin button_yes;
    private GUISkin button_no;

    private Texture2D dialog;

    public bool isShown;

    private Rect rect;

    public ConfirmationRestartDialog()
    {
        dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Restart", typeof(Texture2D));
        button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
        button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));
        // The screen size is read only here, so the centred position is fixed for the life of the
        // object.
        rect = new Rect(Screen.width / 2 - UtilsGame.getX(dialog.width) / 2, Screen.height / 2 - UtilsGame.getY(dialog.height) / 2, UtilsGame.getX(dialog.width), UtilsGame.getY(dialog.height));
    }

    public delegate void OnClickEvent();
    public event OnClickEvent Restart_Button_Yes_OnClick;
    public event OnClickEvent Restart_Button_No_OnClick;

    public void Show() { this.isShown = true; }
    public void Hide() { this.isShown = false; }

    public void OnGUI()
    {
        GUI.depth = 1;
        if (isShown)
        {
            GUI.DrawTexture(rect, dialog);
            // The skin is swapped before each GUI.Button call so the empty-labelled button takes
            // its look from that skin's background texture.
            GUI.skin = button_yes;
            if (GUI.Button(
                new Rect(
                    UtilsGame.getX(240f),
                    UtilsGame.getY(300f),
                    UtilsGame.getX(button_yes.button.active.background.width),
                    UtilsGame.getY(button_yes.button.active.background.height)),
                    string.Empty))
            {
                // Invoking an event with no subscriber throws, so handlers must be attached before
                // the dialog is shown.
                Restart_Button_Yes_OnClick();
            }

            GUI.skin = button_no;
            if (GUI.Button(
                new Rect(
                    UtilsGame.getX(420f),
                    UtilsGame.getY(300f),
                    UtilsGame.getX(button_yes.button.active.background.width),
                    UtilsGame.getY(button_yes.button.active.background.height)),
                    string.Empty))
            {
                Restart_Button_No_OnClick();
            }
        }
    }
}
