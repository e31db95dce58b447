using UnityEngine;

public class RemoveWarning : MonoBehaviour {

    public GameObject warning;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag.Equals("Car"))
        {
            Remove();
        }
    }
    void Remove()
    {
        warning.SetActive(false);
        // Destroying the trigger after hiding the warning means the car can clear it only once.
        Destroy(this.gameObject);

    }
}
