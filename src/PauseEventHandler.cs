/*
 * Runs the pause window. Each time it is enabled it reads the bgm and effect preferences and shows
 * the matching on or off sprite. The toggle buttons flip those preferences, tell SoundManager to
 * mute or unmute, and update the sprite. Other buttons resume play, open the tutorial or return to
 * the lobby.
 */
using UnityEngine;

public class PauseEventHandler : MonoBehaviour {

	public UIButton effect;
	public UIButton bgm;
	public string soundOnSpriteName;
	public string soundOffSpriteName;
	public string bgmOnSpriteName;
	public string bgmOffSpriteName;
	
	public string bgmPrefName = "bgmOn";
	public string effectPrefName = "effectOn";
	
	private void OnEnable()
	{
		loadAndApplyToggleState();
	}
	
	private void loadAndApplyToggleState ()
	{
		// Only the stored value 1 counts as on; 0 or any other value shows the off sprite.
		if(PrefManager.instance.getIntValue(bgmPrefName).Equals(1))
		{
			setSprite(bgm, bgmOnSpriteName);
		}
		else
		{
			setSprite(bgm, bgmOffSpriteName);
		}
		
		if(PrefManager.instance.getIntValue(effectPrefName).Equals(1))
		{
			setSprite(effect, soundOnSpriteName);
		}
		else
		{
			setSprite(effect, soundOffSpriteName);
		}
	}
	
	/// <summary>
	/// All four button states get the same sprite, so the icon stays the same on hover, press or
	/// disable.
	/// </summary>
	private void setSprite(UIButton btn, string spriteName)
	{
		btn.normalSprite = spriteName;
		btn.hoverSprite = spriteName;
		btn.pressedSprite = spriteName;
		btn.disabledSprite = spriteName;
	}
	
	public void resume()
	{
		GameManager.instance.restoreGame(true); 
	}
	
	public void toggleBgm()
	{
		// The saved preference, not the sprite, decides the direction, so the toggle follows the
		// stored state.
		if(PrefManager.instance.getIntValue(bgmPrefName).Equals(1))
		{
			SoundManager.instance.muteBgm();
			setSprite(bgm, bgmOffSpriteName);
			PrefManager.instance.setIntValue(bgmPrefName, 0);
		}
		else
		{
			SoundManager.instance.unmuteBgm();
			setSprite(bgm, bgmOnSpriteName);
			PrefManager.instance.setIntValue(bgmPrefName, 1);
		}
	}
	
	public void toggleEffect()
	{
		if(PrefManager.instance.getIntValue(effectPrefName).Equals(1))
		{
			SoundManager.instance.muteEffect();
			setSprite(effect, soundOffSpriteName);
			PrefManager.instance.setIntValue(effectPrefName, 0);
		}
		else
		{
			SoundManager.instance.unmuteEffect();
			setSprite(effect, soundOnSpriteName);
			PrefManager.instance.setIntValue(effectPrefName, 1);
		}
	}
	
	public void showTutorial()
	{
		WindowManager.instance.hideAll();
		WindowManager.instance.show(WindowManager.TUTORIAL);
	}
	
	public void goLobby()
	{
		GameManager.instance.onGameSceneChange();
		// Time.timeScale is not reset by a scene load, so it is set back to 1 before the lobby
		// loads.
		Time.timeScale = 1;
		Application.LoadLevel("lobby");
	}
	
}
