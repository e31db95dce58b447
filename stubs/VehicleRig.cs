// Stand-in for the vehicle physics rig on the object named MAIN: it keeps the steering value,
// knows which vehicle is driven, and each frame writes that vehicle's speed to PlayerPrefs
// "CarSpeed", which the parking scripts read.
using UnityEngine;

public class VehicleManager : MonoBehaviour
{
    public Rigidbody vehicle;
    public Rigidbody finalTruck;
    public float steering;

    public void SetSteeringVal(float value) => steering = value;
    public void ResetVals() => steering = 0;
    public void ChangeFinalTruck() => vehicle = finalTruck;

    void Update()
    {
        PlayerPrefs.SetFloat("CarSpeed", vehicle ? vehicle.velocity.magnitude : 0);
    }
}
