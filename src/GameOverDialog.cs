/*
 * Shows the end-of-level dialog and times its star sounds with Unity's immediate-mode GUI. Show
 * picks the dialog texture and outcome mode from the crash code and resets the star counters.
 * Update, called each frame by the owner, then steps through three star slots every half second in
 * non-crash mode. OnGUI, called from the owner's GUI pass, draws the dialog, labels and buttons
 * and raises the click events, which are invoked directly, so the owner subscribes before showing.
 */
using UnityEngine;

public class GameOverDialog {

	public delegate void OnClickEvent ();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Next_OnClick;
	public event OnClickEvent Audio_Star;
	public event System.Action Leader_board;
	public event OnClickEvent submit_score;

	private GUISkin button_restart;
	private GUISkin button_mainmenu;
	private GUISkin button_next;
	private GUISkin Button_Restart_onpause;
	private Texture2D dialog;
	private Texture2D caption;
	private Texture2D[] stars;
	private Texture2D star;
	public bool isShown = false;
	private bool isGameOverWithCrash;
	private Rect rect;
	private Texture2D animation;
	private float starTimer;
	private float starsCounter;
	private float starGained;
	private float starGainedCounter;
	int crash;
	/// <summary>
	/// Set by a crash code of 1 and not cleared by Show or Hide; while true, the restart button
	/// uses the onpause skin and offset.
	/// </summary>
	bool Check = false;

	public GameOverDialog(){
		dialog = (Texture2D)Resources.Load("Game Over/gameover dialog", typeof(Texture2D));
		star = (Texture2D)Resources.Load("Game Over/texture_star2", typeof(Texture2D));
		button_restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
		button_mainmenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		button_next = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Next", typeof(GUISkin));
		Button_Restart_onpause = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart_onpause", typeof(GUISkin));
		// The rectangle is centred on the screen from the size of the texture loaded here; Show
		// replaces the texture but keeps this rectangle.
		rect = new Rect(Screen.width/2-UtilsGame.getX(dialog.width)/2, Screen.height/2-UtilsGame.getY(dialog.height)/2, UtilsGame.getX(dialog.width), UtilsGame.getY(dialog.height));
		stars = new Texture2D[3];
	}

	public void Show(int crash, int stars){
		isShown = true;

		// Codes 0 and 2 count as crash-style endings with no star ticking and no level label; any
		// other code, including 1, takes the completed path.
		if (crash == 0 || crash == 2) {
			isGameOverWithCrash = true;
		} else {
			isGameOverWithCrash = false;
		}
		starGained = stars;
		starGainedCounter = 0;
	
		if (crash == 0)
		{
			dialog = (Texture2D) Resources.Load("Game Over/gameover dialog", typeof(Texture2D));
		}
		else if(crash == 1)
		{
			dialog = (Texture2D) Resources.Load("Game Over/gamecomplete dialog", typeof(Texture2D));
			Check = true;
		}
		else if(crash == 2)
		{
			dialog = (Texture2D) Resources.Load("Game Over/timeup dialog", typeof(Texture2D));
		}
	
		starTimer = Time.time;
		// Starting at -1 means the first Update tick raises it to 0, so all three slots are
		// stepped through.
		starsCounter = -1;
		this.ShowStars(stars);
	}
		
	public void Hide(){
		isShown = false;
	}
	
	void ShowStars(int st){
		int i = 0;
		// Fills the first st slots with the earned star texture and the rest with the empty one;
		// for st = 2, slots 0 and 1 get texture_star1 and slot 2 gets texture_star2.
		for(; i < st; i++){
			stars[i] = (Texture2D) Resources.Load("Game Over/texture_star1", typeof(Texture2D));
		}
		
		for(; i < 3; i++){
			stars[i] = (Texture2D) Resources.Load("Game Over/texture_star2", typeof(Texture2D));
		}
	}
	
	public void Update(){
		// Ticks at most three times, half a second apart; the star sound plays on the first
		// starGained ticks only, so with starGained = 2 it plays on ticks one and two but not
		// three.
		if(isGameOverWithCrash == false && Time.time - starTimer >= 0.5f && starsCounter < 2){
			starTimer = Time.time;
			starsCounter ++;
			if(starGainedCounter < starGained){
				this.Audio_Star();
			}
			starGainedCounter ++;
		}
	}
	
	public void OnGUI(){
		if(isShown){
			GUI.DrawTexture(rect, dialog);
        	float start = UtilsGame.getX(300);

			if(! isGameOverWithCrash){
				for(int i = 0; i < 3; i ++){
					start += (UtilsGame.getX(70));
				}
				
				start = UtilsGame.getX(300);
				for(int i = 0; i < 3; i ++){
					if(i <= starsCounter)
						start += (UtilsGame.getX(70));
				}
				
				GUI.skin = button_next;
				button_next.label.fontSize = (int)UtilsGame.getX (27);
				// Shows the level number as the loaded scene index minus 3, so scene 5 reads as 2.
				GUI.Label(new Rect(UtilsGame.getX(320), rect.y + UtilsGame.getY(35), UtilsGame.getX(50), UtilsGame.getY(197)), Application.loadedLevel - 3 + "");
			}

			GUI.skin = button_mainmenu;
			if(GUI.Button(new Rect(UtilsGame.getX(197), UtilsGame.getY(320), UtilsGame.getX(button_mainmenu.button.active.background.width), UtilsGame.getY(button_mainmenu.button.active.background.height)), "")){
				this.Button_MainMenu_OnClick();
			}
			
			
			// Restart button x is 490 for crash endings, 335 beside a Next button when the scene
			// index is below 23, otherwise 485 with no Next button.
			float start_button_yesAndnext;
			if(isGameOverWithCrash){
				start_button_yesAndnext = UtilsGame.getX(490);}
			else
			{
				start_button_yesAndnext = UtilsGame.getX(335);
				if(Application.loadedLevel < 23){
				GUI.skin = button_next;
					if(GUI.Button(new Rect(UtilsGame.getX(472), UtilsGame.getY(320), UtilsGame.getX(button_mainmenu.button.active.background.width), UtilsGame.getY(button_mainmenu.button.active.background.height)), "")){
						this.Button_Next_OnClick();
					}
				}
				else{start_button_yesAndnext = UtilsGame.getX(485);}
			}

			if (Check) {
				GUI.skin = Button_Restart_onpause;
				if(GUI.Button(new Rect(start_button_yesAndnext + UtilsGame.getX(-0.1f), UtilsGame.getY(320), UtilsGame.getX(button_mainmenu.button.active.background.width), UtilsGame.getY(button_mainmenu.button.active.background.height)), "")){
					this.Button_Restart_OnClick();
				}
			}
			if(! Check){
				GUI.skin = button_restart;
				if(GUI.Button(new Rect(start_button_yesAndnext - UtilsGame.getX(17), UtilsGame.getY(320), UtilsGame.getX(button_mainmenu.button.active.background.width), UtilsGame.getY(button_mainmenu.button.active.background.height)), "")){
					this.Button_Restart_OnClick();
				}
			}	
			button_restart.label.fontSize = (int)UtilsGame.getY (25);	
			// These labels use the skin last assigned to GUI.skin and read saved stats keyed by
			// scene index minus 4, so scene 5 reads keys ending in 1, defaulting to 0.
			GUI.Label(new Rect(UtilsGame.getX(300), UtilsGame.getY(190), UtilsGame.getX(200), UtilsGame.getY(100)), PlayerPrefs.GetInt("cash_level"	+ (Application.loadedLevel - 4), 0) + "");
			GUI.Label(new Rect(UtilsGame.getX(380), UtilsGame.getY(240), UtilsGame.getY(200), UtilsGame.getY(100)), PlayerPrefs.GetInt("coins_level" + (Application.loadedLevel - 4), 0) + "");
			GUI.Label(new Rect(UtilsGame.getX(420), UtilsGame.getY(190), UtilsGame.getX(200), UtilsGame.getY(100)), PlayerPrefs.GetString("time"));
		}
	}
}
