using UnityEngine;

public class TouchColliderChecker : MonoBehaviour {

	public EventDelegate onTouch;

	BoxCollider2D boxColl;
	Camera mainCamera;

	void Awake() {
		boxColl = GetComponent<BoxCollider2D>();
		mainCamera = Camera.main;
	}

	void Update() {
		// Only the frame a single finger touches down is checked; multi-touch is ignored.
		if (Input.touchCount.Equals(1) && Input.GetTouch(0).phase.Equals(TouchPhase.Began)) {
			Vector3 point = mainCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(point.x, point.y);
			// Fires only if this box is the collider OverlapPoint returns; another overlapping
			// collider can mask it.
			if (boxColl == Physics2D.OverlapPoint(touchPos)) {
				onTouch.Execute();
			}
		}
	}
}
