/*
 * Spins the object around its z axis on each physics step; by default it spins only while
 * GameManager reports IDLE.
 */
using UnityEngine;

public class RotateAnim : MonoBehaviour {

    private Transform thisTrans;

    public float speed = 1;

    public bool onlyRunGameIdle = true;


    private void Awake()
    {
        // Awake replaces any inspector speed with 2000. In FixedUpdate, Time.deltaTime is the
        // fixed step, so a 0.02 s step gives 40 degrees per step.
        speed = 2000;
        thisTrans = transform;
    }

    private void FixedUpdate()
    {
        rotate();
    }

    private void rotate()
    {
        // isGameStateIdle is evaluated first, so GameManager.instance must exist even when
        // onlyRunGameIdle is false.
        if(GameManager.instance.isGameStateIdle() || !onlyRunGameIdle)
        {
            thisTrans.Rotate(Vector3.forward, Time.deltaTime * speed);
        }
    }
}
