// Stand-in for the boat's physics rig (CarController and Rotation), which the boat game finds by
// name with GetComponent("...") and drives by messages.
using UnityEngine;

public class CarController : MonoBehaviour
{
    public bool gameStarted;
    public bool paused;

    void isGameStarted(bool started) => gameStarted = started;

    void Pause(bool pause)
    {
        paused = pause;
        Rigidbody body = GetComponent<Rigidbody>();
        if (!body) return;
        body.isKinematic = pause;
        if (pause) body.velocity = Vector3.zero;
    }

    void stopAllSounds()
    {
        foreach (AudioSource source in gameObject.GetComponents<AudioSource>()) source.Stop();
    }
}

public class Rotation : MonoBehaviour
{
    public bool paused;
    void Pause(bool pause) => paused = pause;
}
