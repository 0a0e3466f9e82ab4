using UnityEngine;

public class SwitchedUI : MonoBehaviour {

	public UITweener[] anim;
	public bool playOnAwake;
	private bool isFirstPlayingAnim = true;
	private bool isOriginUIOnScreen = true;

	/// <summary>
	/// With playOnAwake off the tweens are disabled so nothing animates until the first switchUI.
	/// </summary>
	void Awake() {
		if (! playOnAwake) {
			for (int i = 0; i < anim.Length; i ++) {
				anim[i].enabled = false;
			}
			isFirstPlayingAnim = true;
		}
	}

	/// <summary>
	/// Toggles between forward and reverse; the first call always plays forward.
	/// </summary>
	public void switchUI() {
		IfDisableThenEnableAnim();
		if (isOriginUIOnScreen) {
			for (int i = 0; i < anim.Length; i ++) {
				if (isFirstPlayingAnim) {

					anim[i].PlayForward();

				}
			}
			isOriginUIOnScreen = false;
		} else {
			for (int i = 0; i < anim.Length; i ++) {
				anim[i].PlayReverse();
			}
			isOriginUIOnScreen = true;
		}
	}

	/// <summary>
	/// 한번 이 컨퍼넌트가 꺼진 적이 있다면 예를 들어 playOnAwake가 false인 경우.
	/// on되더라도 업데이트 되지 않지 않는다. 이를 활성화 시켜준다.
	/// </summary>
	void IfDisableThenEnableAnim() {
		for (int i = 0; i < anim.Length; i ++) {
			if (! playOnAwake) {
				anim[i].enabled = true;
			}
		}
	}
}
