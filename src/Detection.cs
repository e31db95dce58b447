/*
 * Shows a parking countdown. Each Update casts a ray 20 units along the object's negative up axis,
 * and while it hits the object named "Parking" with TruckDone set, OnGUI drains a progress bar.
 * When the bar empties, it sends SetGameOverWithCrash with 1 to the GamePlay-tagged object;
 * leaving the spot or losing the ray refills the bar. The static achieve flag is raised while on
 * the spot.
 */
using UnityEngine;

public class Detection : MonoBehaviour
{
    public bool startDetection;
	public bool TruckDone;
    public float start;
    Texture2D loading1;
    Texture2D loading2;
    Rect rect1;
    public Transform arrow;
    RaycastHit hit;
	public static bool achieve = false;
	int layerMask = 1 << 8;
    // Use this for initialization
    void Start()
    {
		 layerMask =  ~layerMask;
        arrow = transform.FindChild("arrow_new");
		achieve = false;	
        startDetection = false;
        start = Time.time;

        loading1 = (Texture2D)Resources.Load("GamePlay/loading1", typeof(Texture2D));
        loading2 = (Texture2D)Resources.Load("GamePlay/loading2", typeof(Texture2D));
        rect1 = new Rect(Screen.width / 2 - UtilsGame.getX(116) / 2, UtilsGame.getY(100), UtilsGame.getX(116), UtilsGame.getY(20));
    }

    // Update is called once per frame
    void Update()
    {
        if (GamePlayScript.isCrashed == false && GamePlayScript.isGameOver == false && !GamePlayScript.isGamePaused)
        {
            Vector3 fwd = transform.TransformDirection(Vector3.up);
            startDetection = false;
            if (Physics.Raycast(transform.position, -fwd, out hit, 20))
            {
                if (hit.collider.name == "Parking" && GamePlayScript.isCrashed == false && GamePlayScript.isGameOver == false && TruckDone)
                {
                    Debug.DrawLine(transform.position, hit.point);
                    startDetection = true;
					achieve = true;
                }
                else
                {
                    startDetection = false;
                    start = Time.time;
                    rect1.width = UtilsGame.getX(116);

                }
            }
			else if (hit.collider == null && startDetection == false)
			{
				start = Time.time;
                rect1.width = UtilsGame.getX(116);
				startDetection = false;
				achieve = false;
			}
            else
            {
                start = Time.time;
                rect1.width = UtilsGame.getX(116);
                startDetection = false;
            }
        }
    }

    void OnGUI()
    {
        if (startDetection && GamePlayScript.isCrashed == false && GamePlayScript.isGameOver == false && !GamePlayScript.isGamePaused)
        {
            if (rect1.width > 0)
            {
				// The width starts at getX(116) and drops by getX(0.4) per OnGUI call. With a
				// proportional getX that is 290 calls, and OnGUI can run more than once per frame.
				rect1.width = rect1.width - UtilsGame.getX(0.4f);
                GUI.DrawTexture(new Rect(Screen.width / 2 - UtilsGame.getX(116) / 2, UtilsGame.getY(100), UtilsGame.getX(116), UtilsGame.getY(20)), loading1);
                // The texture coordinates keep the same fraction of loading2 as of the bar width,
                // so the fill is cropped rather than squeezed.
                GUI.DrawTextureWithTexCoords(rect1, loading2, new Rect(0, 0, rect1.width / UtilsGame.getX(116), 1));
            }
            else
            {
                startDetection = false;
                GameObject game = GameObject.FindGameObjectWithTag("GamePlay");
                game.SendMessage("SetGameOverWithCrash", 1);
            }

        }
    }


}
