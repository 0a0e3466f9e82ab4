using UnityEngine;
/// <summary>
/// UI를 Billboards(여기만의 규칙. 천사날개 처럼 형성되어 있는 오브젝트를 말한다.)로 
/// 따라 다니는 스크립트
/// 유니티의 규칙을 재정리 함. 일반 게임 오브젝트가 화면을 따라다니는 스크립트는
/// 유니티의 규칙상 있지만, 천사날개처럼 생겨서 Billboard라 불리는 스크립트는 없다.
/// </summary>
public class UIPositionTracker : MonoBehaviour {

	/// <summary>
	/// Seconds between position updates; movement between ticks lags.
	/// </summary>
	public float trackingInterval = 0.1f;
	public Transform targetUI;
	public Vector3 interpolation = Vector3.zero;
	public Camera UICamera;
	TimeTicker timeTicker;
	Transform thisTrans;
	Camera mainCamera;

	void Start() {
		mainCamera = Camera.main;
		thisTrans = this.transform;
		// Ticker added at runtime, so no inspector setup is needed.
		timeTicker = gameObject.AddComponent<TimeTicker>();
		timeTicker.onTick = new EventDelegate[1];
		// Bound by method name, so renaming trackAndApplyPosition breaks tracking silently.
		timeTicker.onTick[0] = new EventDelegate(this, "trackAndApplyPosition");
		timeTicker.TickInterval = trackingInterval;
		timeTicker.start();
	}

	public void trackAndApplyPosition() {
		// UI world point to screen via the UI camera, then back to world via the main camera,
		// keeping the two cameras aligned.
		Vector3 temp = mainCamera.ScreenToWorldPoint(
			this.UICamera.WorldToScreenPoint(targetUI.position));
		thisTrans.position = new Vector3(
			temp.x + interpolation.x, temp.y + interpolation.y, temp.z + interpolation.z);
	}
}
