/*
 * Drives a touch joystick that moves a target object. Each frame, Update reads the first touch. A
 * new touch on the right half of the screen places both circles at the touch point in world space.
 * While the touch is held, the inner circle follows the finger within a fixed radius and the
 * target shifts by the drag offset. When the touch ends or is cancelled, both circles return to
 * their starting local positions. mbIsActive links these stages, and mvBasePos stores the centre
 * that all offsets are measured from.
 */
using UnityEngine;

public class JoyStickController : MonoBehaviour {

    Vector3 mvTargetCurrPos = Vector3.zero;
    public Transform _InnerCircle;
    public Transform _OuterCircle;
    public Transform _TargetObject;
    public float _Sensitivity;
    Vector3 mvInitialPos;
    Vector3 mvCurrentPos;
    Vector3 mvTouchDifference;
    Vector3 mvMousePosition;
    Vector3 mvBasePos;
    Vector3 mvBaseInitialPos;
    float mfOuterRadius;
    float mfJoystickRange;
    bool mbIsActive;
    // Use this for initialization
	void Start () 
    {
        // The outer circle's x scale also sets the drag radius in world units, so resizing that
        // graphic changes how far the knob can travel.
        mfOuterRadius = _OuterCircle.localScale.x;
        mfJoystickRange = mfOuterRadius;
        mvInitialPos = _InnerCircle.localPosition;
        mvBaseInitialPos = _OuterCircle.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.touchCount > 0)
        {
            mvMousePosition = Input.GetTouch(0).position;
            bool lbTouchEnded = Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled;
            // Touches on the left half of the screen are ignored. Only the right half steers, but a
            // touch that ends there still releases the stick.
            if (mvMousePosition.x < Screen.width / 2)
            {
                if (lbTouchEnded)
                    DeactiveJoystick();
                return;
            }
            mvMousePosition.Set(mvMousePosition.x, mvMousePosition.y, _InnerCircle.position.z);
            // The inner circle's depth from the camera is reused, so the converted touch point
            // lies in the joystick's own plane.
            float lvWorldDistance = Camera.main.WorldToScreenPoint(_InnerCircle.position).z;
            mvMousePosition = Camera.main.ScreenToWorldPoint(new Vector3(mvMousePosition.x, mvMousePosition.y, lvWorldDistance));
            
            if (!mbIsActive )
            {

                // While inactive, a touch already in progress is ignored until a new one begins.
                // The activating frame returns before moving the target.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    ActivateJoyStick(mvMousePosition);
                    return;
                }
            }
            if (mbIsActive)
            {
                UpdateJoyStickPosition(mvMousePosition);
                if (lbTouchEnded)
                {
                    DeactiveJoystick();
                }
            }
        }
	}

    void ActivateJoyStick(Vector3 pPos)
    {
        mvCurrentPos = pPos;
        mvBasePos = mvCurrentPos;
        mbIsActive = true;
        _OuterCircle.position = mvBasePos;
        _InnerCircle.position = pPos;
    }

    void UpdateJoyStickPosition(Vector3 pPos)
    {
        mvCurrentPos = pPos;
        mvTouchDifference = mvCurrentPos - mvBasePos;
        // Comparing squared lengths avoids a square root. For example, a range of 2 accepts
        // offsets up to length 2, which is 4 when squared.
        if (mvTouchDifference.sqrMagnitude <= mfJoystickRange * mfJoystickRange)
        {
            _InnerCircle.position = pPos;
        }
        else
        {
            // Past the range, the knob is pinned to the rim along the drag direction. For example,
            // a base of (0,0), an offset of (3,4) and a range of 2 place it at (1.2,1.6).
            Vector3 lvDefaultPos = mvBasePos + mvTouchDifference.normalized * mfJoystickRange;
            _InnerCircle.position = lvDefaultPos;
        }
        // The target moves by the full, unclamped offset times _Sensitivity on every held frame,
        // so an off-centre stick keeps it moving. For example, an offset of (3,4) with sensitivity
        // 0.1 adds (0.3,0.4) per frame.
        mvTargetCurrPos.Set(_TargetObject.position.x + mvTouchDifference.x * _Sensitivity, _TargetObject.position.y + mvTouchDifference.y * _Sensitivity, _TargetObject.position.z);
        // Keeps the target within x from -6 to 6 and y from -2.5 to 2.5, leaving z unchanged.
        mvTargetCurrPos.x = Mathf.Clamp(mvTargetCurrPos.x,-6f,6f);
        mvTargetCurrPos.y = Mathf.Clamp(mvTargetCurrPos.y,-2.5f,2.5f);
        _TargetObject.position = mvTargetCurrPos;
    }

    void DeactiveJoystick()
    {
        mbIsActive = false;
        // Restoring local rather than world positions returns the circles to their original place
        // relative to their parent.
        _InnerCircle.localPosition = mvInitialPos;
        _OuterCircle.localPosition = mvBaseInitialPos;
    }
}
