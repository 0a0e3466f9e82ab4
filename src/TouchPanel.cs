/*
 * Moves the TouchPad to where a touch begins, shows it and relays that touch's down, drag and up
 * events to it. The pad is hidden again when the touch ends. Only one pointer is tracked through
 * touchID, with -99 meaning none. While the UI flag is on, a down event only resets, but drag and
 * up events are still forwarded so the pad can end its command before both reset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchPanel : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {

	Canvas rootCanvas;
	bool isUIOn;
	public TouchPad touchPad;
	int touchID = -99;

	void Awake() {
		rootCanvas = GetComponentInParent<Canvas>();
		touchPad.gameObject.SetActive(false);
	}

	public void OnPointerDown(PointerEventData eventData) {
		if (touchPad.gameObject.activeSelf.Equals(true)) {
			return;
		}
		if (touchID != -99) {
			return;
		}
		// 터치패드쪽에도 해야 하나, 상황상 여긴 안걸리고
		// 열 수 없는 곳이 몇 곳인데 다 쓰기 귀찮다.
		if (isUIOn) {
			Reset();
			return;
		}
		touchID = eventData.pointerId;
		touchPad.gameObject.SetActive(true);
		Vector2 locaPos = Vector2.zero;
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
			transform as RectTransform,
			eventData.position,
			rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : rootCanvas.worldCamera,
			out locaPos)) {
			touchPad.transform.localPosition = locaPos;
		}

		// Forwarded only after moving the pad, so the pad converts this press relative to its new
		// position.
		touchPad.OnPointerDown(eventData);
	}

	public void OnPointerUp(PointerEventData eventData) {
		if (touchPad.gameObject.activeSelf.Equals(false)) {
			return;
		}
		// 열 수 없는 곳이 몇 곳인데 다 쓰기 귀찮다.
		if (isUIOn) {
			touchPad.OnPointerUp(eventData);
			Reset();
			return;
		}

		if (touchID != eventData.pointerId) {
			return;
		}

		touchPad.OnPointerUp(eventData);
		Reset();
	}

	public void OnDrag(PointerEventData eventData) {
		if (touchPad.gameObject.activeSelf.Equals(false)) {
			return;
		}
		// 열 수 없는 곳이 몇 곳인데 다 쓰기 귀찮다.
		if (isUIOn) {
			touchPad.OnDrag(eventData);
			Reset();
			return;
		}

		if (touchID != eventData.pointerId) {
			return;
		}

		touchPad.OnDrag(eventData);
	}

	public void Reset() {
		touchID = -99;
		touchPad.gameObject.SetActive(false);
	}

	public void onUIOn() {
		isUIOn = true;
		touchPad.isUIOn=true;
	}

	public void onUIOff() {
		isUIOn = false;
		touchPad.isUIOn=false;
	}

}
