using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	[Fact]
	public void J1_round_start_shows_tutorial_once_plays_bgm_and_pregenerates_monsters()
	{
		load("InGame");
		Assert.True(WindowManager.instance.isShowing(WindowManager.TUTORIAL));
		Assert.Equal("inGame", SoundManager.instance.bgmAudioSource.clip.name);
		Assert.True(SoundManager.instance.bgmAudioSource.isPlaying);
		Assert.Equal(60, Application.targetFrameRate);
		Host.Run(0.1f);
		Assert.Empty(InGameScene.singles.FindAll(m => m.gameObject.activeSelf));
		Host.Run(0.2f);
		Assert.Equal(4, InGameScene.singles.FindAll(m => m.gameObject.activeSelf).Count);

		PrefManager.instance.setIntValue("didTutorial", 1);
		load("InGame");
		Assert.False(WindowManager.instance.isShowing(WindowManager.TUTORIAL));
	}
}
