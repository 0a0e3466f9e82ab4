using System;
using UnityEngine;
using EZObjectPools;
/// <summary>
/// 씬전환을 하면 파괴됨
/// 게임장면에 잔재영향을 끼치는 UI를 표시하거나 ParticleSystem.Play()하지 않게
/// 주의할
/// </summary>
public class ToastMessenger : MonoBehaviour {

	public static ToastMessenger instance { get; set;}
	public EZObjectPool messagePool;

	/// <summary>
	/// The first messenger is kept across scenes and stays the instance; one made while it lives is
	/// destroyed.
	/// </summary>
	void Awake() {
		if(instance == null) {
			DontDestroyOnLoad(this.gameObject);
		} else {
			Destroy(this.gameObject); // 클론을 파괴합니다.
			return;
		}

		instance = this.GetComponent<ToastMessenger>();
	}

	public void toast() {
		GameObject temp;
		messagePool.TryGetNextObject(new Vector3(0f, 0f, 0f), Quaternion.identity, out temp);
	}

	/// <summary>
	/// A single space means no sound; an empty name still attempts playback.
	/// </summary>
	public void toast(string message, string soundEffectName = " ") {
		GameObject temp;
		messagePool.TryGetNextObject(new Vector3(0f, 0f, 0f), Quaternion.identity, out temp);
		temp.transform.localScale = Vector3.one;
		temp.GetComponent<UILabel>().text = message;

		if (!soundEffectName.Equals(" ")) {
			SoundManager.instance.playEffect(soundEffectName, false, false);
		}
	}

	/// <summary>
	/// The message itself is the pref key, so editing the text shows it again.
	/// </summary>
	public void toastOnce(string message, string soundEffectName = " ") {
		int result = PrefManager.instance.getIntValue(message);
		// Both -1 and 0 count as not yet shown.
		bool didNotTouch = result.Equals(-1) || result.Equals(0) ? true : false;
		if (didNotTouch) {
			toast(message, soundEffectName);
			PrefManager.instance.setIntValue(message, 1);
		}
	}
}
