/*
 * Each frame, copies the active touches into a local array whenever at least one touch is down.
 */
using UnityEngine;

public class TouchPositionDispatcher : MonoBehaviour {

    public EventDelegate[] onTouch;

    private void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch[] touches = Input.touches;
        }
    }
}
