using UnityEngine;

/// <summary>
/// Utility class for loading the next level easily.
/// </summary>
public class Examples : MonoBehaviour 
{	
	static Examples instance;
	
	void Awake()
	{
		// Only the first instance is kept across level loads.
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		
		// Should not stay loaded
		if(Application.loadedLevelName == "_Examples" && Application.levelCount > 1)
		{
			loadNextLevel();
			Destroy(GetComponent<Example>());
		}
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width - 120, 20, 100, 30), "Next >>"))
			loadNextLevel();
	}
	
	void loadNextLevel()
	{
		// Wraps to level 0 after the last one; with 5 levels, level 4 loads 0.
		Application.LoadLevel((Application.loadedLevel + 1) % Application.levelCount);
	}
}
