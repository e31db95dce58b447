/*
 * Turns a sprite with a collider into a pressable button seen through a HUD camera. It swaps
 * between a normal and a pressed sprite and raises TouchDown and TouchUp events carrying its
 * GameObject. Start fits scale and position to the screen's aspect and caches the SpriteRenderer
 * that Update, Normal and Selected rely on. Each frame, Update raycasts from touches on Android
 * and iOS, or from the mouse elsewhere. The selected and isTouchDown fields carry a press from its
 * first frame to its release, and touchFingerId ties a touch press to one finger.
 */
using UnityEngine;
using System;

public class DialogButton : MonoBehaviour
{
    public Sprite texture1;
    public Sprite texture2;
    bool isTouchDown;
    /// <summary>
    /// Finger that began the current touch press. Only an Ended or Canceled touch with this id
    /// releases the button.
    /// </summary>
    int touchFingerId;
    public bool hasTexture;
    private bool disabled = false;
    SpriteRenderer render;
    public Camera cam;
    private Transform selected;
    private float px, py;
    public float offsetX = 0.5f;
    public float offsetY = 0.5f;
	
	public int Tagging;
	
	/// <summary>
	/// Read only in Start to decide what makeMultiresolution adjusts. With both false, the
	/// transform is left as placed.
	/// </summary>
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	/// <summary>
	/// If both are true, each axis gets its own result. If only one is true, its result is used for
	/// both x and y. If neither is true, the scale is unchanged.
	/// </summary>
	public bool multiResX;
	public bool multiResY;
	
	/// <summary>
	/// Reference resolution the layout was built for. Its aspect ratio, 960/640 = 1.5, is compared
	/// against the current screen's aspect.
	/// </summary>
	public int DefaultScreenHeight = 640;
	public int DefaultScreenWidth = 960;
	
	private bool isActive = true;

    public event Action<GameObject> TouchDown_Click_Event;
    public event Action<GameObject> TouchUp_Click_Event;

    void Start()
    {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (cam == null)
        {
			// Falls back to the camera tagged HUDCamera. Update builds every ray from cam, so a
			// scene without one fails here.
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
		
		if(MultiresScale==true&&MultiresPosition==true)
		{
			makeMultiresolution(true,true);
		}
		else if(MultiresPosition==true)
		{
			makeMultiresolution(false,true);
		}
		else if(MultiresScale==true)
		{
			makeMultiresolution(true,false);
		}

        px = transform.localScale.x;
        py = transform.localScale.y;
        // Must be set before Update, Normal or Selected run, because all of them dereference
        // render when hasTexture is true.
        render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().GetComponent<Renderer>();
    }
	
	/// <summary>
	/// Switches off all input handling in Update, including press tracking. SetDisable only
	/// suppresses the visual and event side.
	/// </summary>
	public void SetActive(bool s)
	{
		isActive = s;
	}
	
	public bool GetActive()
	{
		return isActive;
	}
	
	public void SetDisable(bool s)
    {
        disabled = s;
    }

    public bool isDisabled()
    {
        return disabled;
    }

    /// <summary>
    /// Normal and Selected change the sprite only when hasTexture is set, and otherwise do nothing.
    /// </summary>
    public void Normal()
    {
        if (hasTexture)
        {
            render.sprite = texture1;
        }
    }

    public void Selected()
    {
        if (hasTexture)
        {
            render.sprite = texture2;
        }
    }

    void Update()
    {
		if(isActive==true)
		{
            // Built from the mouse first. On touch platforms it is rebuilt for each touch below.
            Ray rayCast = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);

                    rayCast = cam.ScreenPointToRay(touch.position);

                    if (touch.phase == TouchPhase.Began)
                    {
                        // A 3D physics raycast limited to 100 units, so the button needs a 3D
                        // collider within that distance of the camera.
                        if (Physics.Raycast(rayCast, out hit, 100))
                        {
                            // Touch presses also require the collider to be tagged Button. The
                            // mouse branch checks only the transform.
                            if (hit.collider.tag == "Button" && hit.collider.transform == transform)
                            {
                                selected = transform;
                                isTouchDown = true;
                                touchFingerId = touch.fingerId;

                                // The press is recorded even when the button is disabled, so a
                                // release by the same finger still clears it.
                                if (disabled == false)
                                {
                                    if (hasTexture)
                                    {
                                        render.sprite = texture2;
                                    }
                                    if (TouchDown_Click_Event != null)
                                    {
                                        TouchDown_Click_Event(this.transform.gameObject);
                                    }
                                }
                            }
                        }
                    }
                    else if (touch.phase == TouchPhase.Canceled && isTouchDown && touch.fingerId == touchFingerId)
                    {
                        // A cancelled touch lets go of the button without a click.
                        isTouchDown = false;
                        selected = null;
                        Normal();
                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {
                        // A release anywhere on screen raises TouchUp if the finger that pressed
                        // this button lifts; it need not still be on the button.
                        if (isTouchDown && touch.fingerId == touchFingerId)
                        {
                            isTouchDown = false;
                            if (disabled == false)
                            {
                                if (hasTexture)
                                {
                                    render.sprite = texture1;
                                }
                                if (TouchUp_Click_Event != null)
                                {
                                    TouchUp_Click_Event(this.transform.gameObject);
                                }
                            }
                        }

                        selected = null;
                    }
                }
            }
            else
            {
                // Clicks with the left button only, and only a press that starts on this collider
                // selects it.
                if (Input.GetMouseButtonDown(0))
                {
                    if (Physics.Raycast(rayCast, out hit, 100))
                    {
                        if (hit.collider.transform == transform)
                        {
                            selected = transform;
                            isTouchDown = true;

                            if (disabled == false)
                            {
                                if (hasTexture)
                                {
                                    render.sprite = texture2;
                                }
                                if (TouchDown_Click_Event != null)
                                {
                                    TouchDown_Click_Event(this.transform.gameObject);
                                }
                            }
                        }
                    }
                }

                // This also runs on the press frame, because GetMouseButton is true then. It
                // reapplies the pressed sprite while the pointer stays over the button, but does
                // not restore texture1 when the pointer moves off.
                if (Input.GetMouseButton(0) && selected != null && disabled == false)
                {
                    if (Physics.Raycast(rayCast, out hit, 100) && selected == hit.collider.transform && isTouchDown)
                    {
                        if (hasTexture)
                        {
                            render.sprite = texture2;
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    // Reached on the release frame, when GetMouseButton is already false. The
                    // pointer may be anywhere on screen.
                    if (selected != null)
                    {
                        if (isTouchDown)
                        {
                            isTouchDown = false;
                            // As in the touch branch, a disabled button neither swaps the sprite
                            // nor raises TouchUp on release.
                            if (disabled == false && hasTexture)
                            {
                                render.sprite = texture1;
                            }
                            if (disabled == false && TouchUp_Click_Event != null)
                            {
                                TouchUp_Click_Event(this.transform.gameObject);
                            }
                        }

                        selected = null;
                    }
                }
            }
		}
    }

    /// <summary>
    /// Builds a GUI-space rectangle centred on the button's screen position. The y value is flipped
    /// because screen points count from the bottom and GUI rectangles from the top.
    /// </summary>
    private Rect createRect() {
        return new Rect(
			cam.WorldToScreenPoint(transform.position).x - UtilsGame.getX(render.sprite.rect.width) / 2f,
			Screen.height - cam.WorldToScreenPoint(transform.position).y - UtilsGame.getY(render.sprite.rect.height) / 2f,
			UtilsGame.getX( render.sprite.textureRect.width ),
			UtilsGame.getY( render.sprite.textureRect.height )
		);
		
	}
	
	/// <summary>
	/// Multiplies by the current aspect divided by the default aspect. At 1280x720 the factor is
	/// 640/960 × 1280/720 ≈ 1.185, so a scale of 1 becomes about 1.185; at 960x640 the factor is 1.
	/// The parameters hide the fields of the same name.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		//getting current gameplay size
		float currentSizeWidth = UnityEngine.Screen.width;
		float currentSizeHeight = UnityEngine.Screen.height;
		
		//adjusting scale
		float currScaleWidth = this.transform.localScale.x;
		float currScaleHeight = this.transform.localScale.y;
		
		
		// Both results use the same factor and are taken from the scale before any change, so the
		// order of the branches below does not matter.
		float scaleResultWidth = currScaleWidth * DefaultScreenHeight / DefaultScreenWidth * currentSizeWidth / currentSizeHeight;
		float scaleResultHeight = currScaleHeight * DefaultScreenHeight / DefaultScreenWidth * currentSizeWidth / currentSizeHeight;
		
		if(MultiresScale==true)
		{
			if(multiResX==true&&multiResY==true)
			{
				this.transform.localScale = new Vector3(scaleResultWidth, scaleResultHeight, this.transform.localScale.z);
			}
			else if(multiResX==true&&multiResY==false)
			{
				// Only x is selected, so both axes take the x result: a scale of (1, 2) at
				// 1280x720 becomes about (1.185, 1.185).
				this.transform.localScale = new Vector3(scaleResultWidth, scaleResultWidth, this.transform.localScale.z);
			}
			else if(multiResX==false&&multiResY==true)
			{
				this.transform.localScale = new Vector3(scaleResultHeight, scaleResultHeight, this.transform.localScale.z);
			}
			
		}
		
		if(MultiresPosition==true)
		{
			// Only x is moved, by the same factor: an x of 2 becomes about 2.37 at 1280x720, while
			// y and z keep their values.
			float positionResultX = this.transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth * currentSizeWidth / currentSizeHeight;
			this.transform.localPosition = new Vector3(positionResultX, this.transform.localPosition.y, this.transform.localPosition.z);
		}
	}		
}
