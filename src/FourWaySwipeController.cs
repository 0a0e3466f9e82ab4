/*
 * Turns touch or left-mouse input into one of four swipe events, plus finger-down and finger-up
 * events. Update feeds each touch, or the mouse button state when no touch exists, into
 * handleTouchInput as a phase. Began records the start time and position. Ended measures the
 * gesture and, if it was fast and long enough, classifies it by its larger axis and fires the
 * matching delegate. All touches write to the same start fields.
 */
using UnityEngine;

public class FourWaySwipeController : MonoBehaviour {

    public EventDelegate onLeftToRightSwipe;

    public EventDelegate onRightToLeftSwipe;

    public EventDelegate onDownToUpSwipe;

    public EventDelegate onUpToDownSwipe;

    public EventDelegate onFingerDown;

    public EventDelegate onFingerUp;

    private bool isSwipe = false;
    
    private float fingerStartTime = 0.0f;

    private float gestureTime = 0.0f;

    private float gestureDist = 0.0f;
    
    private Vector2 fingerStartPos = Vector2.zero;

    private Vector2 direction = Vector2.zero;

    private Vector2 swipeType = Vector2.zero;

    public float maxSwipeTime = 0.5f;

    public float minSwipeDist = 50f;
    
	private void Update ()
    {
        if(Input.touchCount > 0)
        {
            // Every active touch goes through the same fields, so a second finger's Began replaces
            // the first finger's start point and time.
            foreach(Touch touch in Input.touches)
            {
                handleTouchInput(touch.position, touch.phase);
            }
        }

        if(Input.touchCount.Equals(0))
        {
            // On the press frame both GetMouseButtonDown and GetMouseButton are true, so Began is
            // sent before Moved; Moved has no case in handleTouchInput and is ignored.
            if(Input.GetMouseButtonDown(0))
            {
                handleTouchInput(Input.mousePosition, TouchPhase.Began);
            }

            if(Input.GetMouseButton(0))
            {
                handleTouchInput(Input.mousePosition, TouchPhase.Moved);
            }

            if(Input.GetMouseButtonUp(0))
            {
                handleTouchInput(Input.mousePosition, TouchPhase.Ended);
            }
        }
    }

    private void handleTouchInput(Vector2 position, TouchPhase touchPhase)
    {
        switch (touchPhase)
        {
            case TouchPhase.Began:
                isSwipe = true;
                fingerStartTime = Time.time;
                fingerStartPos = position;
                break;
            // Stationary only comes from real touches, so onFingerDown fires on each frame a
            // finger rests still and never fires for the mouse.
            case TouchPhase.Stationary:
                onFingerDown.Execute();
                break;
            case TouchPhase.Canceled:
                isSwipe = false;
                onFingerUp.Execute();
                break;
            case TouchPhase.Ended:
                calculateSwipeDirection(position);
                onFingerUp.Execute();
                break;
        }
    }

    private void calculateSwipeDirection(Vector2 position)
    {
        gestureTime = Time.time - fingerStartTime;
        gestureDist = (position - fingerStartPos).magnitude;

        if (isSwipeOccure())
        {
            calculateDirection(position);
            throwSwipeEvent();
        }
    }

    private bool isSwipeOccure()
    {
        // Example: a 0.3 s gesture from (100,100) to (180,120) covers about 82.5 pixels, which is
        // under 0.5 s and over 50, so it counts as a swipe.
        return isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist ? true : false;
    }

    private void calculateDirection(Vector2 position)
    {
        direction = position - fingerStartPos;
        swipeType = Vector2.zero;

        // The larger absolute component wins. With a direction of (80,20) the swipe is horizontal,
        // Sign gives +1, and swipeType becomes (1,0).
        if(isHorizontalSwipe())
        {
            swipeType = Vector2.right * Mathf.Sign(direction.x);
        }
        else
        {
            swipeType = Vector2.up * Mathf.Sign(direction.y);
        }
    }

    private bool isHorizontalSwipe()
    {
        return TanMath.Abs(direction.x) > TanMath.Abs(direction.y) ? true : false;
    }

    private void throwSwipeEvent()
    {
        // swipeType has exactly one non-zero axis, so each detected swipe fires exactly one of the
        // four swipe delegates.
        if (!swipeType.x.Equals(0f))
        {
            if (swipeType.x > 0f)
            {
                onLeftToRightSwipe.Execute();
            }
            else
            {
                onRightToLeftSwipe.Execute();
            }
        }

        if (!swipeType.y.Equals(0f))
        {
            if (swipeType.y > 0f)
            {
                onDownToUpSwipe.Execute();
            }
            else
            {
                onUpToDownSwipe.Execute();
            }
        }
    }
}
