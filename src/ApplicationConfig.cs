/*
 * Sets Application.targetFrameRate from the inspector value targetFrame once, when the component
 * starts.
 */
using UnityEngine;

public class ApplicationConfig : MonoBehaviour {

    public int targetFrame;

    void Start()
    {
        Application.targetFrameRate = targetFrame;
    }
}
