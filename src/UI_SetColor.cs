using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Tints this object's UI Image with Colors[id]; id must be a valid index.
/// </summary>
public class UI_SetColor : MonoBehaviour {
	public List<Color> Colors;

public void SetColor(int id)
{
		gameObject.GetComponent<Image>().color = Colors[id];
	}
}
