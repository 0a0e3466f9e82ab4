using UnityEngine;
/// <summary>
/// 시각적 가이드를 제어하는 클래스
/// </summary>
public class VisualGuide : MonoBehaviour {

	public int sequence;
	public string prefName;
	public bool showOnAwake;
	public EventDelegate onDone;
	bool isTimingToShow;

	/// <summary>
	/// A missing key is seeded with 0 so the guide for sequence 0 shows first.
	/// </summary>
	void Awake() {
		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey(prefName)) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(prefName, 0);
		}

		isTimingToShow = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(prefName).Equals(sequence) ? true : false;
		if (showOnAwake) {
			show();
		} else {
			hide();
		}
	}

	/// <summary>
	/// Rechecking in OnEnable keeps guides whose step has passed hidden after tab switches.
	/// </summary>
	void OnEnable() {
		if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey(prefName)) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(prefName, 0);
		}
		// tab전환 등의 이유로 인해 이미 처리된 것이 다시 불려지는 것을
		// 방지하는 작업들 
		if (showOnAwake || isTimingToShow) {
			show();
		} else {
			hide();
		}
	}

	void hide() {
		gameObject.SetActive(false);
	}

	public void show() {
		isTimingToShow = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(prefName).Equals(sequence) ? true : false;
		if (isTimingToShow) {
			gameObject.SetActive(true);
		} else {
			hide();
		}
	}

	/// <summary>
	/// Only acts when the saved step equals this sequence, then advances it by one so the next
	/// guide can show.
	/// </summary>
	public void doneGuide() {
		isTimingToShow = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(prefName).Equals(sequence) ? true : false;
		if (isTimingToShow) {
			if (null != onDone) {
				onDone.Execute();
			}
			isTimingToShow = false;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(prefName, sequence+1);
			hide();
		}
	}
}
