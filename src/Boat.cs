using UnityEngine;

/// <summary>
/// The boat the level drives; GamePlayScript keeps a field of this type.
/// </summary>
public class Boat : MonoBehaviour {
}
