/*
 * Makes a sprite with a collider act as a HUD button. It shows a pressed sprite while held and
 * raises TouchDown and TouchUp events with its GameObject. Start stretches only the x scale and x
 * position to the screen's aspect and caches the SpriteRenderer. Each frame, Update reads touches
 * on Android and the mouse on every other platform. The selected, isTouchDown and touchFingerId
 * fields carry one press from its start to its release, and isActive and disabled decide whether
 * input is read and whether events fire.
 */
using UnityEngine;
using System;

public class DialogButton2 : MonoBehaviour
{
    public Sprite texture1;
    public Sprite texture2;
    bool isTouchDown;
    /// <summary>
    /// Records which finger started the current press, so that other fingers lifting do not release
    /// this button.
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
	/// Checked only in Start. When both are false, makeMultiresolution is never called.
	/// </summary>
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	/// <summary>
	/// Reference resolution whose aspect, 1.5, the current screen is measured against.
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
			// Without a camera tagged HUDCamera this lookup fails, and Update cannot build rays.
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
        // Cached for Normal, Selected and the sprite swaps in Update, so it must be set before
        // they run with hasTexture true.
        render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().GetComponent<Renderer>();
    }
	
	/// <summary>
	/// With false, Update skips all input and any press in progress keeps its state until input is
	/// switched back on.
	/// </summary>
	public void SetActive(bool s)
	{
		isActive = s;
	}
	
	public bool GetActive()
	{
		return isActive;
	}
	
	/// <summary>
	/// Presses are still tracked while disabled, but the sprite is not swapped and neither event
	/// fires.
	/// </summary>
	public void SetDisable(bool s)
    {
        disabled = s;
    }

    public bool isDisabled()
    {
        return disabled;
    }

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
            Ray rayCast = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // Only Android reads touches here. iOS and desktop both go through the mouse branch.
            if (Application.platform == RuntimePlatform.Android)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);

                    rayCast = cam.ScreenPointToRay(touch.position);

                    if (touch.phase == TouchPhase.Began)
                    {
                        if (Physics.Raycast(rayCast, out hit, 100))
                        {
                            // The log line runs for any collider tagged Button, and only a hit on
                            // this transform starts a press.
                            if (hit.collider.tag == "Button")
                            {
                                print("jump");
                                if (hit.collider.transform == transform)
                                {
                                    selected = transform;
                                    isTouchDown = true;
                                    touchFingerId = touch.fingerId;

                                    // State is set before the disabled check, so a disabled button
                                    // still takes a press and releases it on Ended or Canceled.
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
                        // Only the finger that pressed the button releases it.
                        if (isTouchDown && touch.fingerId == touchFingerId)
                        {
                            isTouchDown = false;
                            // Disabled buttons still clear isTouchDown on release but raise no
                            // TouchUp, here or in the mouse branch below.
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
                // A press counts only if it begins on this collider, within the 100-unit ray.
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

                // Also true on the press frame. It keeps the pressed sprite while the pointer
                // stays on the button, and leaving it does not restore texture1.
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
                    // Runs on the release frame wherever the pointer is, so releasing off the
                    // button still raises TouchUp for an enabled button.
                    if (selected != null)
                    {
                        if (isTouchDown)
                        {
                            isTouchDown = false;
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
    /// Returns a GUI rectangle centred on the button's projected screen point, with y flipped from
    /// bottom-origin screen space to top-origin GUI space.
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
	/// Uses a factor of current aspect over default aspect: 640/960 × 1280/720 ≈ 1.185 at 1280x720,
	/// and 1 at 960x640. The parameters hide the fields of the same name.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		//getting current gameplay size
		float currentSizeWidth = UnityEngine.Screen.width;
		float currentSizeHeight = UnityEngine.Screen.height;
		
		//adjusting scale
		float currScaleWidth = this.transform.localScale.x;
		float currScaleHeight = this.transform.localScale.y;
		
		
		float scaleResultWidth = currScaleWidth * DefaultScreenHeight / DefaultScreenWidth * currentSizeWidth / currentSizeHeight;
		float scaleResultHeight = currScaleHeight * DefaultScreenWidth / DefaultScreenHeight * currentSizeWidth / currentSizeHeight;
		
		if(MultiresScale==true)
		{
			// Only the x scale changes, so a scale of (1, 1) becomes about (1.185, 1) at 1280x720
			// and the sprite is stretched horizontally.
			this.transform.localScale = new Vector3(scaleResultWidth, this.transform.localScale.y, this.transform.localScale.z);
		}
		
		if(MultiresPosition==true)
		{
			// Only x position is scaled: an x of 3 becomes about 3.56 at 1280x720, while y and z
			// stay put.
			float positionResultX = this.transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth * currentSizeWidth / currentSizeHeight;
			this.transform.localPosition = new Vector3(positionResultX, this.transform.localPosition.y, this.transform.localPosition.z);
		}
	}		
}
