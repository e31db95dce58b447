/*
 * Orbits this object around the target's position about the world up axis. While a finger is down,
 * it follows the first touch's horizontal drag. After release, it keeps spinning at a speed that
 * starts from the accumulated drag and decays toward a minimum. touchXDistance carries the drag
 * sum from the touch frames into the release frames, where it becomes RotationSpeed.
 */
using UnityEngine;

public class RotatingArround : MonoBehaviour {

    public float RotationSpeed = 2f;
    public float touchXDistance =0;
    public GameObject target;
    public float touchSpeed = 2f;
    public Vector2 touchDeltaPosition;
    public Vector2 touchDeltaPositionWindowPercentage;
    public float MinRotationSpeed = 2f;
    public float CarDecrementSpeed = 10f;
    public float MaxRotationSpeed = 500f;
    public Vector3 pos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // A new touch starts a fresh drag sum, so the spin after release reflects only the
                // latest gesture.
                touchXDistance = 0;
            }
            touchDeltaPosition = Input.GetTouch(0).deltaPosition;
            touchDeltaPositionWindowPercentage.x = touchDeltaPosition.x * 100 / 1024 / 100;
            touchDeltaPositionWindowPercentage.y = touchDeltaPosition.y * 100 / 768 / 100;

            // Together with the division above, this cancels to deltaPosition times touchSpeed,
            // apart from float rounding. For example, a 20-pixel drag with touchSpeed 2 gives 40.
            touchDeltaPosition.x = 1024 * touchDeltaPositionWindowPercentage.x * touchSpeed;
            touchDeltaPosition.y = 768 * touchDeltaPositionWindowPercentage.y * touchSpeed;

            pos = transform.position;
            Debug.Log("touching " + touchDeltaPosition.x + MinRotationSpeed);
            touchXDistance += touchDeltaPosition.x;
            // While touching, the angle is scaled by 10 and by frame time, so a value of 40 at 60
            // fps turns the object about 6.7 degrees this frame.
            transform.RotateAround(target.transform.position, Vector3.up, touchDeltaPosition.x * Time.deltaTime * 10);
        }
        else
        {
            bool isSpeedControlled = false;

            // After release, a drag sum within plus or minus MinRotationSpeed snaps to that
            // minimum with the same sign, so the spin never stops. Zero counts as positive.
            if (touchXDistance <= MinRotationSpeed && touchXDistance >= 0)
            {
                isSpeedControlled = true;
                touchXDistance = MinRotationSpeed;
                RotationSpeed = touchXDistance;
            }
            else if (touchXDistance >= -1 * MinRotationSpeed && touchXDistance < 0)
            {
                isSpeedControlled = true;
                touchXDistance = -1 * MinRotationSpeed;
                RotationSpeed = touchXDistance;
            }

            if (!isSpeedControlled)
            {
                Debug.Log("Touch X Distance " + touchXDistance);
                // Larger sums are clamped to plus or minus MaxRotationSpeed. They then shrink by
                // CarDecrementSpeed plus frame time on each frame. With the defaults, 500 falls to
                // the minimum of 2 in about 50 frames.
                if (touchXDistance > MaxRotationSpeed)
                {
                    touchXDistance = MaxRotationSpeed;
                }
                Debug.Log("Touch X Distance 2" + touchXDistance);
                if (touchXDistance < -1 * MaxRotationSpeed)
                {
                    touchXDistance = -1 * MaxRotationSpeed;
                }
                Debug.Log("Touch X Distance 3" + touchXDistance);

                if (touchXDistance > MinRotationSpeed)
                {
                    Debug.Log("Touch X Distance 3.5" + touchXDistance);
                    touchXDistance -= Time.deltaTime + CarDecrementSpeed;
                    if (touchXDistance < MinRotationSpeed)
                    {
                        touchXDistance = MinRotationSpeed;
                    }
                    RotationSpeed = touchXDistance;
                }else if (touchXDistance < -1*MinRotationSpeed)
                {
                    Debug.Log("Touch X Distance 3.6" + touchXDistance);
                    touchXDistance += Time.deltaTime + CarDecrementSpeed;
                    if (touchXDistance > -1 * MinRotationSpeed)
                    {
                        touchXDistance = -1 * MinRotationSpeed;
                    }
                    RotationSpeed = touchXDistance;
                }
                Debug.Log("Touch X Distance 4" + touchXDistance);
            }

            // Here RotationSpeed is used as degrees per second, without the factor of 10 that the
            // touch branch applies.
            transform.RotateAround(target.transform.position, Vector3.up, RotationSpeed * Time.deltaTime);
        }
    }
}
