/*
 * Each frame, shows or hides two dust effects, p1 and p2, based on the speed of the object named
 * Bus. Above 2.5 they are shown. Otherwise they are hidden when the stored CarSpeed preference is
 * at most 2.5; if it is higher, CheckDownwards hides them when a ray from FinalTruck hits Water.
 */
using UnityEngine;

public class CarDustParticle : MonoBehaviour {

	public GameObject FinalTruck;
	public GameObject p1;
	public GameObject p2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Bus is found by name every frame, so a missing object or Rigidbody throws here.
        float velocity = GameObject.Find("Bus").GetComponent<Rigidbody>().velocity.magnitude;

		if(velocity > 2.5f)
		{	
			p1.SetActive(true);
			p2.SetActive(true);
		}
		else
		{
			if(PlayerPrefs.GetFloat("CarSpeed")<=2.5f)
			{
				p1.SetActive(false);
				p2.SetActive(false);

			}else
			{
				CheckDownwards();
			}

		}


	}

	/// <summary>
	/// Rays go down, up, left, right, forward and back in turn. Each ray is cast only if the
	/// previous one hit something not tagged Water, and a miss ends the check with the effects
	/// unchanged.
	/// </summary>
	void CheckDownwards()
	{
		RaycastHit hit;
		if(Physics.Raycast(FinalTruck.transform.position , -Vector3.up , out hit))
		{	if(hit.collider.tag == "Water")
			{
				p1.SetActive(false);
				p2.SetActive(false);
			}
			else
			{
		if(Physics.Raycast(FinalTruck.transform.position , Vector3.up , out hit))
		{	if(hit.collider.tag == "Water")
			{
				p1.SetActive(false);
				p2.SetActive(false);
			}
			else
			{
				if(Physics.Raycast(FinalTruck.transform.position , Vector3.left , out hit))
				{	
					if(hit.collider.tag == "Water")
					{	
						p1.SetActive(false);
						p2.SetActive(false);
					}
					else
					{
						if(Physics.Raycast(FinalTruck.transform.position , Vector3.right , out hit))
						{	if(hit.collider.tag == "Water")
							{
								p1.SetActive(false);
								p2.SetActive(false);
							}
							else
							{
								if(Physics.Raycast(FinalTruck.transform.position , Vector3.forward , out hit))
								{	if(hit.collider.tag == "Water")
									{	
										p1.SetActive(false);
										p2.SetActive(false);
									}
									else
									{
										if(Physics.Raycast(FinalTruck.transform.position , -Vector3.forward , out hit))
										{	if(hit.collider.tag == "Water")
											{
												p1.SetActive(false);
												p2.SetActive(false);
											}
										}
									}
								}
							}
						}
					}
				}

			}
		}
			}
		}
	}
}
