using UnityEngine;

public class Timer : MonoBehaviour {
	
	private double start = -1;
	/**
     * start time in seconds
     */
	private double startTime = -1;
	
	/**
     * seconds
     */
	private double seconds = -1;
	
	private bool isStarted = false;
	
	private double start_paused_seconds = -1;
	
	/**
     * paused time in seconds
     */
	private double paused_seconds = -1;
	
	private bool isPaused = false;
	
	private float timeDelay=0;
	

	public void reset() {
		isStarted = false;		
		
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	/**
     * start the timer
     */
	public void Start(){
		
		reset();
		
		startTime = 0;
		
		start = Time.timeSinceLevelLoad;
		
		isStarted = true;
		isPaused = false;
	}
	
	/**
     * Pause the timer
     */
	public void pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	/**
     * Resume the timer
     */
	public void resume() {
		isPaused = false;
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	/**
     * set the time duration after we need to call Toggle()
     */
	public void SetTimeDuration(float t){
		timeDelay = t;
	}
	/**
     * increment timer
     */
	public void Increment(float t){
		start += t;
		
		//if finished
		if(start > Time.timeSinceLevelLoad){
			reset ();
		}
	}
	/**
     * decrement timer
     */
	public void Decrement(float t) {
		start -= t;
		
		//if finished
		if(start < 0){
			reset ();
		}
	}
	
	/**
     * get timer value in seconds
     */
	public int GetElapsedTime() {
		if(isPaused == false){
			seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
			return (int)seconds;
		}
		return (int)seconds;
	}
	/**
     * get the timer value in seconds
     */
	public float GetElapsedSeconds(){
		if(isPaused == false){
			seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
			return (float)seconds;
		}
		return (float)seconds;
	}
	
	/**
     * used to toggle between time intervals
     */
	public bool Toggle() {
		
		if(isPaused == false){
			seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
			if(seconds - startTime >= timeDelay){
				startTime = seconds;		
				return true;
			}
			
			return false;
		}
		
		return false;
	}
}
