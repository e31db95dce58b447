/*
 * Level selection screen: it hides the first TotalLevelsUnlocked lock icons, and a level button
 * saves its level as CurrentLevel and loads Gameplay through the Loading object.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		totalLevelsUnlocked = PlayerPrefs.GetInt ("TotalLevelsUnlocked", 1);
		selectedlevel = totalLevelsUnlocked - 1;

		// Locks needs at least TotalLevelsUnlocked entries; with 3 unlocked, Locks[0] to Locks[2]
		// are hidden.
		for(int i=0;i<totalLevelsUnlocked;i++)
		{
			Locks[i].SetActive(false);
		}
		print ("Total Levels unlocked : "+totalLevelsUnlocked);
	}

	public GameObject[] Locks;
	public GameObject SelectButton;

	public GameObject Loading;

	int currentLevel;
	int totalLevelsUnlocked;
	int selectedlevel;
	
	// Update is called once per frame
	void Update () {


	
	}


	public void BackButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetString("NextScene","MainMenu");
		Loading.SetActive(true);
	}

	
	/// <summary>
	/// levelno is zero-based, so button 0 stores CurrentLevel 1, which GameplayScript maps to
	/// levels[0].
	/// </summary>
	public void LevelButtonClicked(int levelno)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		selectedlevel = levelno;
		PlayerPrefs.SetInt ("CurrentLevel", selectedlevel+1);
		PlayerPrefs.SetString("NextScene","Gameplay");
		Loading.SetActive(true);
	}
	void OnApplicationQuit() {
	}

	void onApplicationPause(bool isPaused) {
	}

	void onApplicationResume(bool isPaused) {
	}
}
