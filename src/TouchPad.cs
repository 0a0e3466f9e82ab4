using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// Canvas의 RenderMode가 Overlay일 경우, 카메라의 World 좌표의 점(3차원)으로
/// 아주 잘 변환됨
/// 하지만 Camera.Main.WorldToScreenPoint로 Screen 상의 점(2차원)으로 전환할 경우,
/// Screen상의 점이 Canvas의 위치에서 벗어나 제대로 계산되지 않는다. 즉 정상적인 작동
/// 원리를 찾지 못함. 혹시 모르니 다른 Camera 상의 점(2차원)으로 전환하여 확인해볼 필요는
/// 있을 것 같다.
/// Canvas의 RenderMode가 Camera인 경우도 Camera.Main.WorldToScreenPoint로 Screen 상의 점(2차원)으로 
/// 전환할 경우, Screen상의 점이 Canvas의 위치에서 벗어나 제대로 계산되지 않는다. 따라서 Canvas의
/// RenderMode가 카메라인 경우도 OverLay인 경우와 동일한 방식으로 Camera.Main.ScreenPointToWorldPoint(Camera.Main.WorldToScreenPoint(3차원 점)
/// 로 변환후 해줘야 결과가 제대로 된다.
/// </summary>
///
public class TouchPad : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {

	/// <summary>
	/// Drags above 0.1 but below this are raised to it so the guide never gets too short.
	/// </summary>
	private const float MIN_STRENGTH = 0.2f;
	public Samurai player;
	public TargetingSystem targetingSystem;
	public Vector3 ControlVector { get; private set; }
	public Vector3 ControlNormalizeVector { get; private set; }
	public float ControlStrength { get; private set; }

	Canvas rootCanvas;
	Image centerCircle;
	Image outCircle;
	float radius;
	float resultDist = 0f;
	/// <summary>
	/// -99 means no finger owns the pad; only the owning pointer is processed.
	/// </summary>
	int touchID = -99;
	public bool isUIOn = false;
	bool isClick = true;
	/// <summary>
	/// False from touch down until an attack finishes; onSheildSkillEnd clears it, so a second
	/// swing is blocked meanwhile.
	/// </summary>
	public bool isCommandEnd = true;

	void Awake() {
		rootCanvas = GetComponentInParent<Canvas>();
		centerCircle = transform.FindChild("CenterCircle").GetComponent<Image>();
		outCircle = transform.FindChild("OutCircle").GetComponent<Image>();
		// Pad radius in canvas local units; drags beyond it saturate at strength 1.
		radius = 430f;
		isCommandEnd = true;
	}

	/// <summary>
	/// While UI is on, input only resets the pad and ends a command its own touch began.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData) {
		if (isUIOn) {
			Reset();
			return;
		}

		if (touchID != -99) {
			return;
		}

		if (!isCommandEnd) {
			return;
		}

		isCommandEnd = false;
		isClick = true;
		touchID = eventData.pointerId;
		SetInCircle(eventData.position);
	}

	public void OnDrag(PointerEventData eventData) {
		if (isUIOn) {
			if (touchID == eventData.pointerId) {
				isCommandEnd = true;
				targetingSystem.endGuideLine();
			}
			Reset();
			return;
		}

		if (touchID != eventData.pointerId) {
			return;
		}

		if (isCommandEnd) {
			return;
		}

		// Any drag leaves click mode, but falling below 0.1 restores it and hides the guide.
		isClick = false;
		SetInCircle(eventData.position);

		if (ControlStrength < 0.1f) {
			isClick = true;
			targetingSystem.endGuideLine();
		} else {
			if (ControlStrength < MIN_STRENGTH) {
				ControlStrength = MIN_STRENGTH;
			}
			targetingSystem.drawGuideLine(ControlNormalizeVector, ControlStrength);
		}
	}

	public void OnPointerUp(PointerEventData eventData) {
		if (isUIOn) {
			if (touchID == eventData.pointerId) {
				isCommandEnd = true;
				targetingSystem.endGuideLine();
			}
			Reset();
			return;
		}

		if (touchID != eventData.pointerId) {
			return;
		}

		if (isCommandEnd) {
			return;
		}

		// A tap with no real drag ends the command without attacking.
		if (isClick) {
			// 공격을 하지는 않지만 이동하기 버튼을 누르고 있지 못하게 함.
			isCommandEnd = true;
			isClick = false;
			Reset();
			return;
		}

		// A target too close to the player cancels; otherwise the attack starts and isCommandEnd
		// stays false until the attack path clears it.
		if (!targetingSystem.isNearDrawingFromBoundary()) {
			player.moveAndAttack();
			targetingSystem.endGuideLine();
		}  else {
			targetingSystem.endGuideLine();
			isCommandEnd = true;
			isClick = false;
		}
		Reset();
	}

	/// <summary>
	/// 외부에서 터치패드를 초기화 할 수 있게 해준다.
	/// </summary>
	public void Reset() {
		touchID = -99;
		outCircle.transform.localPosition = Vector3.zero;
		ControlVector = Vector2.zero;
		ControlNormalizeVector = Vector2.zero;
		ControlStrength = 0f;
	}

	void SetInCircle(Vector2 screenPos) {
		Vector2 localPos = Vector2.zero;
		// Overlay canvases need a null camera here; other modes use the canvas camera.
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
			transform as RectTransform,
			screenPos,
			rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : rootCanvas.worldCamera,
			out localPos)) {
			resultDist = localPos.magnitude;

			// 원밖이면
			if (resultDist > radius) {
				// 원 연장선 위를 매핑시킨다.
				localPos.Normalize();
				ControlVector = localPos;
				ControlNormalizeVector = localPos;
				ControlStrength = 1f;
				localPos *= radius;
			} else {
				// 원 안이면, 레이디어스로 나눠줌
				ControlVector = localPos / radius;
				ControlNormalizeVector = localPos.normalized;
				// Example: 215 units gives strength 0.5.
				ControlStrength = resultDist / radius;
			}
			outCircle.transform.localPosition = localPos;
		}
	}

	public void onSheildSkillEnd() {
		isCommandEnd = true;
	}
}
