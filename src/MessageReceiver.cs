using System.Collections;
using UnityEngine;
using SWS;

//========================================================================
//                           Demo: MessageReceiver 
//========================================================================
//This script could be attached to any object with componentes

//It serves as an example on how to catch sendMessage events 
//and react to them, there are two example functions, but you can make
//as much as you want of course

//NOTICE:
//Just add this component as script to the cube object


public class MessageReceiver : MonoBehaviour {
	
	//just an own option
	private void MyMethod()
	{
		
	}
	
	//this is just an example
	//it simply prints the passed value in the Unity console
	void PrintText(string text)
	{
		Debug.Log(text);
	}
	
	
	//this is just an example
	//it rotates the sprite depending on the passed value
	void RotateSprite(float newRot)
	{
		// Only the y angle changes; x and z keep their current values.
		Vector3 myRot = transform.eulerAngles;
		myRot.y = newRot;
		transform.eulerAngles = myRot;
	}

	/// <summary>
	/// The target must be a GameObject, or the cast throws. This object needs both a NavMeshAgent
	/// and a navMove.
	/// </summary>
	IEnumerator SetDestination(Object target)
	{
		NavMeshAgent agent = GetComponent<NavMeshAgent>();
		navMove myMove = GetComponent<navMove>();
		GameObject tar = (GameObject)target;
		
		myMove.Pause(false);
		myMove.ChangeSpeed(4f);
		agent.SetDestination(tar.transform.position);
		
        // remainingDistance is not usable until the path has finished computing.
        while (agent.pathPending)
            yield return null;

        float remain = agent.remainingDistance;
        // Waits until the distance is finite, within the stopping distance and the path is
        // complete. An unreachable target keeps the coroutine waiting forever.
        while (remain == Mathf.Infinity || remain - agent.stoppingDistance > Mathf.Epsilon || agent.pathStatus != NavMeshPathStatus.PathComplete)
        {
            remain = agent.remainingDistance;
            yield return null;
        }
        
        // Stays 4 s at the destination, then goes back to the path at speed 1.5.
        yield return new WaitForSeconds(4f);
        myMove.ChangeSpeed(1.5f);
        myMove.Resume();
    }

    /// <summary>
    /// The target is shown for 6 s, then hidden again.
    /// </summary>
    IEnumerator ActivateForTime(Object target)
    {
    	GameObject tar = (GameObject)target;
    	tar.SetActive(true);
    	
    	yield return new WaitForSeconds(6f);
    	
    	tar.SetActive(false);
    }
}
