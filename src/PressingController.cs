/*
 * Repeats an event while a finger is held. A coroutine ticks every 0.01 s, adds TICK plus
 * accelerateEvent to a counter, and fires throwEventTo and onThrow once the counter reaches
 * eventThrowInterval. fingerDown and fingerUp toggle the held state, and start and stop run or end
 * the coroutine by its name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PressingController : MonoBehaviour {

    private const float TICK = 0.01f;

    private const string THROW_PRESS_EVENT = "throwPressEvent";

    public EventDelegate throwEventTo;

    public EventDelegate onThrow;

    public float eventThrowInterval = 0.2f;

    public float accelerateAfter = 6f;

    [Header("---------------------- Accelerating input event ----------------------")]
    [Tooltip("If want Accelerating input event then set above zero")]
    [Range(0,1)]
    public float accelerateEvent;

    public bool startOnWake = true;
    
    private bool isFingerDown = false;

    private WaitForSeconds wait;

    private float acceleratedThrowInterval = 0f;

    private float timeCounter = 0f;

    private void Start()
    {
        if (startOnWake)
        {
            start();
        }

        acceleratedThrowInterval = eventThrowInterval;
    }

    private IEnumerator throwPressEvent()
    {
        wait = new WaitForSeconds(TICK);

        while (true)
        {
            if (isFingerDown)
            {
                if (timeCounter >= eventThrowInterval)
                {
                    throwEventTo.Execute();
                    onThrow.Execute();
                    timeCounter = 0f;
                }
            }

            // The counter grows even while no finger is down, so with accelerateEvent at 0 the
            // first fire after a press can come on the very next tick.
            timeCounter += TICK + accelerateEvent;

            yield return wait;
        }
    }

    public void fingerDown()
    {
        if(accelerateEvent > 0)
        {
            throwEventTo.Execute();
            onThrow.Execute();
            // Example with accelerateEvent 0.5: the counter starts at -6 and each tick adds 0.51,
            // so it passes 0.2 after 13 ticks. After that it reaches 0.51 between checks, so the
            // event fires on every tick.
            timeCounter = -accelerateAfter;
        }

        isFingerDown = true;
        acceleratedThrowInterval = eventThrowInterval;
    }

    public void fingerUp()
    {
        isFingerDown = false;
    }

    public void start()
    {
        // StartCoroutine with a string finds throwPressEvent by name, and only StopCoroutine with
        // the same string can stop it. Renaming the method breaks both calls, and calling start
        // twice runs two loops that share timeCounter.
        StartCoroutine(THROW_PRESS_EVENT);
    }

    public void stop()
    {
        StopCoroutine(THROW_PRESS_EVENT);
    }
}
