/*
 * Keeps one persistent scene-switching overlay, with later copies destroyed on Start. Each load
 * re-enables every child of Floor_Tile. The arrows step through eight scenes and wrap at either
 * end.
 */
using UnityEngine;

public class ShowcaseGUI : MonoBehaviour {
	void Start()
	{
		if(instance)
		{
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this.gameObject);
		
		// The first scene gets no load callback, so Start runs it directly.
		OnLevelWasLoaded(0);
	}
	
	void OnLevelWasLoaded(int level)
	{
		GameObject floor = GameObject.Find("Floor_Tile");
		if(floor)
		{
			foreach(Transform t in floor.transform)
			{
				t.gameObject.SetActive(true);
			}
		}
	}
	
	int levels = 8;
	
	void OnGUI()
	{
		int w = Screen.width;
		int h = 30;
		int spacing = 40;
		
		// With a width of 800, the back button starts at 670, the scene box spans 700–760, and the
		// forward button sits at 760.
		Rect backRect = new Rect(w - (h * 2)-70, 10, h, spacing);
		if(Application.loadedLevel > 0 && GUI.Button(backRect, "<"))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}else if(GUI.Button(new Rect(backRect), "<"))
		{
			Application.LoadLevel(levels-1);
		}
		
		GUI.Box(new Rect(w - h - 70, 10, 60, spacing), "Scene:\n"+(Application.loadedLevel+1)+" / "+levels);
		
		Rect fwdRect = new Rect(w - h - 10, 10, h, spacing);
		if(Application.loadedLevel < levels-1 && GUI.Button(new Rect(fwdRect), ">"))
		{
			Application.LoadLevel(Application.loadedLevel+1);
		}else if(GUI.Button(new Rect(fwdRect), ">"))
		{
			Application.LoadLevel(0);
		}
	}
	
	static ShowcaseGUI instance;
}
