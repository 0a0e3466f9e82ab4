/*
 * Replays a set of UITweeners from their start, optionally running onPlayForward first. It can
 * also play forward automatically each time the object is enabled.
 */
using UnityEngine;

public class TweenReseter : MonoBehaviour {

	public UITweener[] tweens;
	public EventDelegate onPlayForward;
	public bool playForwardOnEnable = true;

	// PlayOnAwake 기능이 UITWeener에 없으므로. 구현함.
	// 특히나, 버튼을 새로 펼칠 때마다 화려하게 움직이게 하기 위함.
	void OnEnable() {
		if (playForwardOnEnable) {
			playForward();
		}
	}

	public virtual void playForward() {
		if (null != onPlayForward) {
			onPlayForward.Execute();
		}

		for (int i = 0; i < tweens.Length; i++) {
			tweens[i].PlayForward();
			// ResetToBeginning after PlayForward starts each tween over from its beginning rather
			// than from its current point.
			tweens[i].ResetToBeginning();
		}
	}

	public virtual void playReverse() {
		for (int i = 0; i < tweens.Length; i++) {
			tweens[i].PlayReverse();
			tweens[i].ResetToBeginning();
		}
	}

	public void resetToBegining() {
		for (int i = 0; i < tweens.Length; i++) {
			tweens[i].ResetToBeginning();
		}
	}
}
