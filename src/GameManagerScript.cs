using UnityEngine;

public class GameManagerScript : MonoBehaviour{
	 //where the levels are placed in the game
	public GameObject[] levels;

	 //the level number
	public int levelNumber;

	 //the time limit for the level
	public int[] levelTimings;
	private float currentLevelTime;

	// Use this for initialization
	void Start () {
		loadLevel();
	}
	
	// Update is called once per frame
	void Update () {


	}
	/// <summary>
	/// levelNumber is 1-based: level 1 activates levels[0], and every other entry is deactivated.
	/// </summary>
	void loadLevel(){

		print("level loaded "+levelNumber);
		// A levelNumber of 0 or below passes this check, but no index matches, so all levels end
		// up hidden.
		if(levelNumber<=levels.Length){
		for(int i=0;i<levels.Length;i++){
			if(i==levelNumber-1){
				print("settig level");
				levels[i].SetActive (true);
				// levelTimings must have at least as many entries as levels, or the chosen level's
				// lookup throws.
				Debug.Log("level time at start "+levelTimings[i]);
				currentLevelTime=levelTimings[i];
				
			}
			else{
				levels[i].SetActive (false);
			}
			}
		}
				}


}
