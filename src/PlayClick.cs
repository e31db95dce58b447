using UnityEngine;

public class PlayClick : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // True only on the frame the primary button goes down.
        if (Input.GetMouseButtonDown(0))
        {
        }
    }
}
