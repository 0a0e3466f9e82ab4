/*
 * Records this object's world position once at Start, along with its screen position as seen by
 * uiCamera and by the main camera, in public fields.
 */
using UnityEngine;

public class MyWorldPos : MonoBehaviour {

	public Vector3 transformPos;
	public Vector3 uiWorldToScreen;
	public Vector3 mainWorldToScreen;
	
	public Camera uiCamera;
	public Vector3 fixedPos;

	void Start () {
		transformPos = this.transform.position;
		uiWorldToScreen = uiCamera.WorldToScreenPoint(this.transform.position);
		mainWorldToScreen = Camera.main.WorldToScreenPoint(this.transform.position);
	}
}
