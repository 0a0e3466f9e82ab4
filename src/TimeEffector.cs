/*
 * Eases a private time-scale value, read through TimeScale, toward a target over a given duration.
 * doSlowMotion and doFastMotion store the target and duration in fields, then restart the matching
 * coroutine by name unless the value already equals the target. Each coroutine interpolates
 * linearly from the value it starts with and finishes exactly on the target. The value is kept
 * here and is not written to Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TimeEffector : MonoBehaviour { 

    private const float TICK = 0.02f;

    private const string SLOW = "slowMotion";

    private const string FAST = "fastMotion";

    private float timeScale = 1;

    public static TimeEffector instance
    {
        get;
        set;
    }

    public float TimeScale
    {
        get
        {
            return timeScale;
        }
        set
        {
            // An assigned 0 is not stored; it stops both eases and keeps the current value.
            if(value.Equals(0))
            {
                StopCoroutine(SLOW);
                StopCoroutine(FAST);
            }
            else
            {
                timeScale = value;    
            }
        }
    }

    private float slowTo;
    private float fastTo;

    private float slowDuration;
    private float fastDuration;

    public UnityEvent onSlowMotion;
    public UnityEvent onFastMotion;

    private WaitForSeconds waitTick;

    private void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<TimeEffector>();
        }

        waitTick = new WaitForSeconds(TICK);
    }

    public void doSlowMotion(float toTimeScale, float duration)
    {
        slowTo = toTimeScale;
        slowDuration = duration;

        // The check is exact float equality, so a target that differs only slightly from the
        // current value still restarts the ease.
        if(!isAlreadyDidEffect(slowTo))
        {
            // Both eases are stopped first so that two coroutines never write timeScale at once.
            StopCoroutine(FAST);
            StopCoroutine(SLOW);
            StartCoroutine(SLOW);
        }
    }

    public void doFastMotion(float toTimeScale, float duration)
    {
        fastTo = toTimeScale;
        fastDuration = duration;

        if(!isAlreadyDidEffect(fastTo))
        {
            StopCoroutine(SLOW);
            StopCoroutine(FAST);
            StartCoroutine(FAST);
        }
    }

    private bool isAlreadyDidEffect(float toTimeScale)
    {
        if(timeScale.Equals(toTimeScale))
        {
            return true;
        }

        return false;
    }

    private IEnumerator slowMotion()
    {
        // Time.timeSinceLevelLoad and WaitForSeconds follow Unity's scaled time, so the ease halts
        // while Time.timeScale is 0 and its duration is measured in scaled seconds.
        float startTime = Time.timeSinceLevelLoad;
        float deltaSlowScale = timeScale - slowTo;
        float startTimeScale = timeScale;

        onSlowMotion.Invoke();

        while (true)
        {
            float deltaTime = Time.timeSinceLevelLoad - startTime;
            float progress = deltaTime / slowDuration;
            // Example: easing from 1 toward 0.2 over 0.5 s, deltaSlowScale is 0.8; at 0.25 s
            // progress is 0.5, which gives 1 - 0.4 = 0.6.
            timeScale = startTimeScale - deltaSlowScale * progress;

            if (progress >= 1)
            {
                // Progress can overshoot 1 between ticks, so the final value is set directly to
                // the target.
                timeScale = slowTo;
                break;
            }

            yield return waitTick;
        }
    }

    private IEnumerator fastMotion()
    {
        float startTime = Time.timeSinceLevelLoad;
        // Mirrors slowMotion with the sign flipped. If fastTo is below the current value,
        // deltaFastScale is negative and this ease also lowers the scale.
        float deltaFastScale = fastTo - timeScale;
        float startTimeScale = timeScale;

        onFastMotion.Invoke();

        while (true)
        {
            float deltaTime = Time.timeSinceLevelLoad - startTime;
            float progress = deltaTime / fastDuration;
            timeScale = startTimeScale + deltaFastScale * progress;

            if (progress >= 1)
            {
                timeScale = fastTo;
                break;
            }

            yield return waitTick;
        }
    }
}
