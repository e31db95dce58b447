using UnityEngine;

/// <summary>
/// Carried by the Loading object. When it starts, it loads the scene that PlayerPrefs "NextScene"
/// names, so the screens only have to store the name and show Loading.
/// </summary>
public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.LoadLevel (PlayerPrefs.GetString ("NextScene"));
	}
}
