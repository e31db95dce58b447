/*
 * Sets this object's local rotation about the vertical axis to one of three fixed yaw angles, each
 * picked by a public method meant to be called from outside, such as a UI event. Each call
 * replaces the rotation outright rather than adding to it.
 */
using UnityEngine;

public class Pivotrotate : MonoBehaviour {

        private bool CameraMove;				

        private bool CameraMovefront;

        // Use this for initialization
        void Start () {	
        }
		
        // Update is called once per frame
        void Update () {
                if (CameraMove)
                {
                }	
			
                if (CameraMovefront)
                {
                       
                        CameraMovefront = false;
                }
        }

        public void SetcameraFlag()
        {
                transform.localRotation = Quaternion.Euler(0, 180, 0);
        }

        public void SetCameraFlagfront()
        {
                transform.localRotation = Quaternion.Euler(0, 0, 0);
        }

        public void SetCameraSlightRight()
        {
            // -165 degrees is 15 degrees away from the 180-degree view that SetcameraFlag sets.
            transform.localRotation = Quaternion.Euler(0, -165, 0);
        }
}
