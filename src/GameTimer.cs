/*
 * Runs a countdown bar for a round. OnGUI draws a backing frame, a bar that shrinks with unpaused
 * time since start, and a clock icon, then polls Toggle; when the duration has passed, it flags
 * game over and sends SetGameOverWithCrash with 2 to the object tagged GamePlay. Elapsed time is
 * level time minus start minus summed paused seconds, and StartTime, Pause/Resume and
 * Increment/Decrement adjust those terms. SetTimeDuration must run after Awake because it reads
 * the loaded bar texture.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	
	private bool isStarted = false ;
	public bool isPaused = false;
	private float timeDelay;
	private double start = -1;
	private double startTime = -1;
	/// <summary>
	/// Last computed elapsed seconds, kept while paused so GetElapsedTime returns a frozen value.
	/// </summary>
	private double seconds = -1;
	private double start_paused_seconds = -1 ;
	private double paused_seconds = -1 ;
	/// <summary>
	/// Bar width lost per second, in unscaled texture pixels; set by SetTimeDuration.
	/// </summary>
	private float  offsetx;
    public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;

	private Rect timebar_rect;

	void Awake () {
        texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock",typeof(Texture2D));
        texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));
        texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D));

		timebar_rect = new Rect(UtilsGame.getX(520f),UtilsGame.getY(24f),UtilsGame.getX(texture_gameplay_timebar.width),UtilsGame.getY(texture_gameplay_timebar.height));
	}

	void OnGUI() {
		GUI.depth = 2;
		DrawBackground(513,17,texture_gameplay_timerbar_back,-5f,-5f);
		DrawTimeBarBackground(528,20,texture_gameplay_timebar,-5f,-5f);
		DrawBackground(460,0,texture_gameplay_timebar_clock,-10f,-10f);
		if(Toggle()){
			if(!GamePlayScript.isGameOver){
				GamePlayScript.isGameOver = true;
				GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 2);
			}
		}
	}
	void DrawBackground(float x,float y,Texture2D texture_,float offsetX,float offsetY){
		// Turns a percentage into pixels, so -5 draws the texture at 95% of its height.
		offsetY = texture_.height * (offsetY/100f);
		GUI.DrawTexture(
			new Rect(UtilsGame.getX(x),UtilsGame.getY(y),UtilsGame.getX(texture_.width),UtilsGame.getY(texture_.height+offsetY)),
			texture_);
	}
	void DrawTimeBarBackground(float x,float y,Texture2D texture_,float offsetX,float offsetY){
		offsetX = UtilsGame.getX(texture_.width) * (offsetX/100f);
		offsetY = UtilsGame.getY(texture_.height) * (offsetY/100f);
		if(!isPaused && !GamePlayScript.isGameOver && isStarted){
			// Width shrinks linearly with unpaused elapsed seconds; while paused, over or not
			// started, the last width stays.
			timebar_rect.width = UtilsGame.getX(texture_gameplay_timebar.width) - UtilsGame.getX(offsetx) * (float)(Time.timeSinceLevelLoad - start - (paused_seconds));
		}
		GUI.DrawTexture(timebar_rect,texture_);
	}

	public void ResetTime(){
		timebar_rect.width = UtilsGame.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	public void reset(){
		ResetTime();
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	public void StartTime(){
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}

	public void Pause(){
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}

	public void Resume(){
		isPaused = false;
		// Summed so every elapsed-time formula skips all paused spans.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}

	public void SetTimeDuration(float t){
		timeDelay = t;
		// Spreads the width over 1.2 times the duration, so a 300-pixel bar with 10 seconds loses
		// 25 per second and still has 50 left when time runs out.
		offsetx = (texture_gameplay_timebar.width / (timeDelay*1.2f));
	}
	public void Increment(float t){
		start += t;
		// Adding time pushes start later; more than the elapsed time leaves the bar full.
		if(start > Time.timeSinceLevelLoad - paused_seconds){
			start = Time.timeSinceLevelLoad - paused_seconds;
		}
	}
	public void Decrement(float t){
		start -= t;
		// Taking more than the time left leaves none, so Toggle reports time up.
		if(start < Time.timeSinceLevelLoad - paused_seconds - timeDelay){
			start = Time.timeSinceLevelLoad - paused_seconds - timeDelay;
		}
	}
	public int GetElapsedTime(){
		if(!isPaused){
			seconds = (Time.timeSinceLevelLoad - start - (paused_seconds));
			return ((int)seconds);
		}else{
			return ((int)seconds);
		}
	}
	public bool Toggle(){

		if(!isPaused){

			seconds = (Time.timeSinceLevelLoad - start - (paused_seconds));

			// Fires once per duration: with 10 seconds and seconds at 10.02 it returns true and
			// moves startTime to 10.02, so the next true comes at 20.02.
			if(seconds - startTime >= timeDelay){
				startTime = seconds;	
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}
}
