using UnityEngine;

/// Class handling the info call with an example printing automatically to the screen
[ExecuteInEditMode]

public class Example : MonoBehaviour
{
	private GUIStyle style;
	private Color color = new Color(0, 0, 0, 0.9f);
	
    [Multiline(16)]
    public string Text;
	
	void OnGUI()
	{
		// Init Style
		if(style == null) 
		{
			// Built lazily here because GUI.skin can only be read inside OnGUI.
			style = new GUIStyle(GUI.skin.label);
			style.normal.background = new Texture2D(1,1);
			style.normal.background.SetPixel(0, 0, Color.black);
			style.normal.background.Apply();
			style.padding = new RectOffset(5, 5, 5, 5);
		}
		
		// Cache color
		Color bgColor = GUI.backgroundColor;		
		GUI.backgroundColor = color;
		
		// Draw breadcrumb
		Vector2 labelSize = GUI.skin.label.CalcSize(new GUIContent(Text));
		// Anchored 50 px from the left and bottom; the extra 20 px leaves room for the 5 px
		// padding.
		GUILayout.BeginArea(new Rect(50, Screen.height - labelSize.y - 50, labelSize.x + 20, labelSize.y + 20));
		GUILayout.Label(Text, style);
		GUILayout.EndArea();
		
		// Restore Color
		GUI.backgroundColor = bgColor;
	}
}
