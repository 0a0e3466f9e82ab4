using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Plays the BGM and the effects, looked up by name. The saved "bgmOn" and "effectOn" (1 is on) are
/// applied on wake.
/// </summary>
public class SoundManager : MonoBehaviour {

	private const string BGM_PREF_NAME = "bgmOn";
	private const string EFFECT_PREF_NAME = "effectOn";

	public static SoundManager instance { get; set; }

	public AudioSource bgmAudioSource;
	public AudioSource effectAudioSource;
	public EffectAudio[] effectAudios;

	private void Awake()
	{
		if (instance == null)
		{
			instance = GetComponent<SoundManager>();
		}

		bgmAudioSource.mute = !isOn(BGM_PREF_NAME);
		effectAudioSource.mute = !isOn(EFFECT_PREF_NAME);
	}

	/// <summary>
	/// A missing setting counts as on and is saved as 1, so a new player's pause window shows sound on.
	/// </summary>
	private bool isOn(string prefName)
	{
		if (!ObscuredPrefs.HasKey(prefName))
		{
			PrefManager.instance.setIntValue(prefName, 1);
		}
		return PrefManager.instance.getIntValue(prefName).Equals(1);
	}

	public void playBgm()
	{
		bgmAudioSource.loop = true;
		bgmAudioSource.Play();
	}

	public void stopBgm()
	{
		bgmAudioSource.Stop();
	}

	public void muteBgm()
	{
		bgmAudioSource.mute = true;
	}

	public void unmuteBgm()
	{
		bgmAudioSource.mute = false;
	}

	public void playEffect(string name)
	{
		playEffect(name, false, false);
	}

	/// <summary>
	/// A looped effect plays on until stopEffect; any other plays once over it. An unknown name does
	/// nothing.
	/// </summary>
	public void playEffect(string name, bool isStopBefore, bool isLoop)
	{
		EffectAudio effect = findEffect(name);
		if (effect == null)
		{
			return;
		}

		if (isStopBefore)
		{
			stopEffect();
		}

		if (isLoop)
		{
			effectAudioSource.clip = effect.clip;
			effectAudioSource.volume = effect.volume;
			effectAudioSource.loop = true;
			effectAudioSource.Play();
		}
		else
		{
			effectAudioSource.PlayOneShot(effect.clip, effect.volume);
		}
	}

	private EffectAudio findEffect(string name)
	{
		for (int i = 0; i < effectAudios.Length; i++)
		{
			if (effectAudios[i].name.Equals(name))
			{
				return effectAudios[i];
			}
		}
		return null;
	}

	public void stopEffect()
	{
		effectAudioSource.Stop();
	}

	public void muteEffect()
	{
		effectAudioSource.mute = true;
	}

	public void unmuteEffect()
	{
		effectAudioSource.mute = false;
	}
}
