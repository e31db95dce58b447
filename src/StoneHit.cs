/*
 * Turns a collision with a Car-tagged object into an explosion. The car is frozen as kinematic,
 * the explosion prefab spawns at the car's pose, a scene sound plays, and the game-over dialog is
 * shown two seconds later.
 */
using UnityEngine;

public class StoneHit : MonoBehaviour {

    public Transform explosion;
    /// <summary>
    /// Static, so it is shared by every stone: after one explosion, the others ignore the car.
    /// </summary>
    static bool isExplode;
    static GameObject Car;
	// Use this for initialization
	void Start () {
        isExplode = false;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag.Equals("Car") && !isExplode)
        {
            Car = other.gameObject;
            MakeExplosion();
        }
    }
    

    void MakeExplosion()
    {
        isExplode = true;
        Car.GetComponent<Rigidbody>().isKinematic = true;
        Instantiate(explosion, Car.transform.position, Car.transform.rotation);
        GameObject.Find("ExplosionSound").GetComponent<AudioSource>().Play();

        Invoke("ShowGameover", 2);
    }

    void ShowGameover()
    {
        FindObjectOfType<GameplayScript>().ShowGameOverDialog();
    }
}
