using UnityEngine;

public class AllEngineSounds : MonoBehaviour
{


    public GameObject[] engineSounds;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Deactivates every object in engineSounds, so no entry may be null.
    /// </summary>
    public void DisableAllSounds()
    {
        foreach (GameObject child in engineSounds)
        {
            child.SetActive(false);
        }
    }
}
