/*
 * Switches between an inside and an outside camera when the player clicks the camSwitch object.
 * The click is found by raycasting from hcamera through the mouse position, and cameraflag records
 * which camera is active.
 */
using UnityEngine;




public class CameraSwitch : MonoBehaviour {

public GameObject camSwitch;





public Camera outsidecamera;



public Camera insidecamera;
                        
public Camera hcamera;
                        
                        RaycastHit hit ;
                        
 bool cameraflag;
                        
                        void Start(){}
										
void Update(){

Ray ray =hcamera.ScreenPointToRay(Input.mousePosition);
if(Physics.Raycast(ray,out hit))
{
if (hit.collider.gameObject == camSwitch && Input.GetMouseButtonDown(0))
{

// cameraflag starts false, so the first click turns on the outside camera.
if(cameraflag)
{
insidecamera.gameObject.SetActive(true);
outsidecamera.gameObject.SetActive(false);
cameraflag=false;

}
else
{
insidecamera.gameObject.SetActive(false);
outsidecamera.gameObject.SetActive(true);
cameraflag = true;
}
}



}

}
}
