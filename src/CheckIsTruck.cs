using UnityEngine;

public class CheckIsTruck : MonoBehaviour {
}
