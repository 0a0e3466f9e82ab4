/*
 * Plays soundName when pressed, passing isLoop as playEffect's third argument, and calls
 * stopEffect on release.
 */
using UnityEngine;

public class PlaySoundOnPressing : MonoBehaviour {
	
	public string soundName;

	public bool isLoop;
	
	public void onPressPlaySound()
	{
		if(!isLoop)
		{
			SoundManager.instance.playEffect(soundName, false, false);	
		}
		else
		{
			SoundManager.instance.playEffect(soundName, false, true);	
		}
		
	}
	
	public void onReleaseStopSound()
	{
		SoundManager.instance.stopEffect();	
	}
}
