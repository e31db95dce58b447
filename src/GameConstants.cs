/*
 * Static fields hold shared game state, with "MainMenu" as the default scene to load.
 */
using UnityEngine;


public class GameConstants : MonoBehaviour {

	public static string sceneToLoad = "MainMenu";
	public static bool wasInGamePlay = false;
	public static int AdShowTime;
	public static int isGameOver=0;
}
