// Stand-in for the bus camera rig (EVP.VehicleCameraController): it keeps which target it follows
// and whether it follows it, and moves the camera behind that target while it does.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        /// <summary>The buses in order (setCoordinatesOfCameraBus1..4), the final truck and the car.</summary>
        public Transform[] buses;
        public Transform finalTruck;
        public Transform car;
        public Transform target;
        public bool following = true;
        public int view;
        public Vector3 offset = new Vector3(0, 3, -8);

        public void changeCamera() => view = (view + 1) % 3;
        public void enableSmoothFollow() => following = true;
        public void disableSmoothFollow() => following = false;
        public void setCoordinatesOfCameraBus1() => target = buses[0];
        public void setCoordinatesOfCameraBus2() => target = buses[1];
        public void setCoordinatesOfCameraBus3() => target = buses[2];
        public void setCoordinatesOfCameraBus4() => target = buses[3];
        public void ChangeTarget(Transform newTarget) => target = newTarget;
        public void ChangeTarget() => target = finalTruck;
        public void ChangeTargetWithCar() => target = car;

        void LateUpdate()
        {
            if (!following || !target) return;
            transform.position = target.TransformPoint(offset);
            transform.LookAt(target);
        }
    }
}
