/*
 * Reward dialog: show and hide toggle ishow. While it is set, OnGUI draws a transparent overlay,
 * the learner texture centred, and an OK button that raises On_Ok_Click; hiding is left to the
 * subscriber.
 */
using UnityEngine;
using System;

public class licence {
	public event Action On_Ok_Click;
	public bool ishow;
	
	private  Texture2D dailogue;
	private Texture2D transparent;
	private Texture2D approved;
	private Rect rec;

	private GUISkin ok;
	public licence()
	{
		dailogue=(Texture2D)Resources.Load("rewards/learner",typeof(Texture2D));

		transparent=(Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));
		approved=(Texture2D)Resources.Load("rewards/approved",typeof(Texture2D));

		// Loaded without a type argument and cast to GUISkin.
		ok=(GUISkin)Resources.Load("GUISkins/License_button");
	}
	public void show()
	{
		ishow=true;
	}
	public void hide()
	{
		ishow=false;
	}
	public void OnGUI()
	{
		if(ishow) {

			// Unlike the other dialogs, this rect is recomputed on every GUI pass, so it follows
			// the current screen size.
			rec = new Rect (Screen.width / 2 - UtilsGame.getX (dailogue.width) / 2, Screen.height / 2 - UtilsGame.getY (dailogue.height) / 2, UtilsGame.getX (dailogue.width), UtilsGame.getY (dailogue.height));
			GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), transparent);
			GUI.DrawTexture (rec,dailogue);
			GUI.skin=ok;
			if(GUI.Button(new Rect (UtilsGame.getX (240), UtilsGame.getY (285), UtilsGame.getX (ok.button.active.background.width), UtilsGame.getY (ok.button.active.background.height)), string.Empty))
			{
				On_Ok_Click();
			}


		}
	}
}
