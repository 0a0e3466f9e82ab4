/*
 * Checks the lobby, result, pause, tutorial, dialog and continue flows. Each test loads a scene,
 * clicks UIButtons, runs simulated time, and then asserts on the windows shown, saved preferences,
 * ad and social counters and the loaded level. click fires every UIButton with a given name under
 * a given parent. toResult loads a round, records monster and coin scores, ends the game and waits
 * for the result window. multiplier reads the random coin multiplier from the balloon text.
 * Preferences that a scene reads must be set before load.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	static PrefManager prefs { get { return PrefManager.instance; } }
	static WindowManager windows { get { return WindowManager.instance; } }

	/// <summary>
	/// Matches by name and direct parent, so buttons with the same name in other windows are left
	/// alone; it fires every match, and finding none is not an error.
	/// </summary>
	static void click(GameObject parent, string name)
	{
		foreach (UIButton b in Object.FindObjectsOfType<UIButton>())
		{
			if (b.name == name && b.transform.parent == parent.transform) b.OnClick();
		}
	}

	static SamuraiResultEventHandler toResult(int monsters, int coins)
	{
		load("InGame");
		InGameScene.result.earnScore("monster", monsters);
		InGameScene.result.earnScore("coin", coins);
		GameManager.instance.endGame();
		// One second covers the delay before the result window shows.
		Host.Run(1f);
		return InGameScene.resultWindow;
	}

	static int multiplier(SamuraiResultEventHandler w)
	{
		// Drops the first character of the balloon text and parses the rest as the multiplier.
		return int.Parse(w.getRandomMultiplyCoinBallon.text.Substring(1));
	}

	[Fact]
	public void result_screen_saves_and_reports_the_round_and_rewards_a_video()
	{
		// The play count is checked against its value before the round, so the test does not
		// depend on a fixed start.
		int played = StaticData.playTime;
		SamuraiResultEventHandler w = toResult(7, 4);
		Assert.True(windows.isShowing(WindowManager.RESULT));
		Assert.Equal(played + 1, StaticData.playTime);
		Assert.Equal(1, prefs.getIntValue("didRate"));
		Assert.Equal(new long[] { 7 }, SocialPlatformManager.Instance.leaderBoardScores);
		Assert.Equal(7, SocialPlatformManager.Instance.achievements[1]);
		Assert.Equal("7", w.scoreLabelRolling.text);
		Assert.Equal("7", w.bestScoreLabel.text);
		Assert.Equal(7, prefs.getLongValue("bestScore"));
		Assert.Equal("4", w.currentCoinLabel.text);
		Assert.Equal(4, prefs.getLongValue("coin"));
		Assert.Equal("+4", w.earnCoin.text);
		// The multiplier is random in 2..4, so expected coins are computed from the value read
		// here.
		int m = multiplier(w);
		Assert.InRange(m, 2, 4);
		Assert.Equal("Get x" + m, w.getRandomMultiplyCoin.text);
		Assert.False(SoundManager.instance.bgmAudioSource.isPlaying);

		// The reward button is disabled and dimmed to alpha 0.05 at once. After the video the
		// reward is 4 × m: with m = 3 the label is +12 and the saved coins are 16.
		InGameScene.rewardButton.OnClick();
		Assert.Equal(UIButtonColor.State.Disabled, InGameScene.rewardButton.state);
		Assert.Equal(0.05f, InGameScene.rewardButton.defaultColor.a);
		Assert.False(w.textBaloon.activeSelf);
		Host.Run(ADSManager.VIDEO_SECONDS + 0.1f);
		Assert.Equal("+" + 4 * m, w.rewardLabel.text);
		Assert.Equal(4 + 4 * m, prefs.getLongValue("coin"));
		Assert.True(w.rewardAnim.activeSelf);
		Assert.True(SoundManager.instance.bgmAudioSource.isPlaying);
	}

	[Fact]
	public void pause_stops_time_toggles_sound_from_prefs_resumes_and_leaves()
	{
		// effectOn 0 before load makes the pause window open with the sound button off and the bgm
		// button on.
		prefs.setIntValue("effectOn", 0);
		load("InGame");
		GameObject pw = windows.pauseWindow;
		PauseEventHandler pause = pw.GetComponent<PauseEventHandler>();
		InGameScene.gameManager.startGame();
		InGameScene.pauseButton.OnClick();
		Assert.Equal(GameState.PAUSE, InGameScene.gameManager.gameState);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(windows.isShowing(WindowManager.PAUSE));
		Assert.Equal("btn_bgm_on", pause.bgm.normalSprite);
		Assert.Equal("btn_sound_off", pause.effect.normalSprite);

		// Each click flips one sound and saves its preference: Bgm mutes and stores 0, Effect
		// unmutes and stores 1.
		click(pw, "Bgm");
		Assert.True(SoundManager.instance.bgmAudioSource.mute);
		Assert.Equal(0, prefs.getIntValue("bgmOn"));
		Assert.Equal("btn_bgm_off", pause.bgm.pressedSprite);
		click(pw, "Effect");
		Assert.False(SoundManager.instance.effectAudioSource.mute);
		Assert.Equal(1, prefs.getIntValue("effectOn"));
		Assert.Equal("btn_sound_on", pause.effect.disabledSprite);

		click(pw, "Resume");
		Assert.Equal(GameState.IDLE, InGameScene.gameManager.gameState);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(windows.isShowing(WindowManager.PAUSE));

		// Pausing during the slowed dash keeps time at 0 even after 0.5 s, and Resume gives 1.
		RoundTests.dash(0, -430);
		RoundTests.until(() => InGameScene.samurai.slowMotionSensor.activeSelf);
		InGameScene.pauseButton.OnClick();
		Host.Run(0.5f);
		Assert.Equal(0f, Time.timeScale);
		click(pw, "Resume");
		Assert.Equal(1f, Time.timeScale);

		InGameScene.pauseButton.OnClick();
		// Leaving for the lobby restores time to 1 before the scene changes on the next step.
		click(pw, "Lobby");
		Assert.Equal(1f, Time.timeScale);
		Host.Step();
		Assert.Equal("lobby", Application.loadedLevelName);
	}

	[Fact]
	public void tutorial_first_close_starts_game_later_close_from_pause_returns_to_pause()
	{
		load("InGame");
		// With doingTutorial set, closing the tutorial starts the game in IDLE and saves
		// didTutorial.
		InGameScene.gameManager.doingTutorial = true;
		InGameScene.tutorialClose.OnClick();
		Assert.Equal(GameState.IDLE, InGameScene.gameManager.gameState);
		Assert.False(windows.isShowing(WindowManager.TUTORIAL));
		Assert.False(windows.isShowing(WindowManager.PAUSE));
		Assert.Equal(1, prefs.getIntValue("didTutorial"));

		InGameScene.pauseButton.OnClick();
		// Opened from pause, the tutorial returns to the pause window and state when closed.
		click(windows.pauseWindow, "Tutorial");
		Assert.True(windows.isShowing(WindowManager.TUTORIAL));
		InGameScene.tutorialClose.OnClick();
		Assert.True(windows.isShowing(WindowManager.PAUSE));
		Assert.Equal(GameState.PAUSE, InGameScene.gameManager.gameState);
	}

	[Fact]
	public void one_window_at_a_time_and_a_dialog_pauses_without_the_pause_window()
	{
		load("InGame");
		windows.show(WindowManager.PAUSE);
		// Showing a second window hides the first.
		windows.show(WindowManager.CREDIT);
		Assert.False(windows.isShowing(WindowManager.PAUSE));
		Assert.True(windows.isShowing(WindowManager.CREDIT));
		windows.hide(WindowManager.CREDIT);
		Assert.False(windows.isShowing(WindowManager.CREDIT));

		InGameScene.gameManager.startGame();
		// A dialog pauses the game and time without the pause window, and hide restores IDLE and
		// time 1. A later hide after pauseGame leaves time at 0.
		DialogManager dialog = new GameObject("Dialog").AddComponent<DialogManager>();
		dialog.show();
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Equal(GameState.PAUSE, InGameScene.gameManager.gameState);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(windows.isShowing(WindowManager.PAUSE));
		dialog.hide();
		Assert.False(dialog.gameObject.activeSelf);
		Assert.Equal(GameState.IDLE, InGameScene.gameManager.gameState);
		Assert.Equal(1f, Time.timeScale);
		InGameScene.gameManager.pauseGame();
		dialog.hide();
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void lobby_plays_bgm_prompts_rating_at_four_and_starts_the_round()
	{
		// didRate 4 before load: the lobby raises it to 5, shows the rate dialog between 0.35 s
		// and after, and resets the count to 1.
		prefs.setIntValue("didRate", 4);
		int ads = Percent.CrossPromotion.adsShown;
		load("lobby");
		Assert.Equal("lobby", SoundManager.instance.bgmAudioSource.clip.name);
		Assert.True(SoundManager.instance.bgmAudioSource.isPlaying);
		Assert.Equal(ads + 1, Percent.CrossPromotion.adsShown);
		Assert.Equal(5, prefs.getIntValue("didRate"));
		Assert.False(LobbyScene.rateDialog.gameObject.activeSelf);
		Host.Run(0.35f);
		Assert.True(LobbyScene.rateDialog.gameObject.activeSelf);
		Assert.Equal(1, prefs.getIntValue("didRate"));

		// At 0.5 s the start fade is about half done and the lobby is still loaded; InGame loads
		// by 1.1 s.
		LobbyScene.startButton.OnClick();
		Host.Run(0.5f);
		Assert.InRange(LobbyScene.lobby.sceneAnim.sceneFadeOut[0].tweenFactor, 0.4f, 0.6f);
		Assert.Equal("lobby", Application.loadedLevelName);
		Host.Run(0.6f);
		Assert.Equal("InGame", Application.loadedLevelName);
	}

	[Fact]
	public void coins_shown_added_without_save_and_random_reward_saved()
	{
		prefs.setLongValue("coin", 700);
		load("lobby");
		Assert.Equal("700", LobbyScene.coinLabel.text);
		// The label shows 750 while the preference stays 700, so the next scene shows 700 again.
		CoinManager.instance.addCoinWithoutSave(50);
		Assert.Equal("750", LobbyScene.coinLabel.text);
		Assert.Equal(700, prefs.getLongValue("coin"));

		load("InGame");
		UILabel label = CoinManager.instance.displayedLabels[0];
		Assert.Equal("700", label.text);
		// The coin reward video adds a random 900 to 1099, saves it, and updates the label.
		GameManager.instance.onCoinRewardVidioEnd();
		long saved = prefs.getLongValue("coin");
		Assert.InRange(saved - 700, 900, 1099);
		Assert.Equal(saved.ToString(), label.text);
	}

	[Fact]
	public void Result_counts_round_once_keeps_higher_best_and_rewards_one_video_only()
	{
		prefs.setLongValue("coin", 500);
		prefs.setLongValue("bestScore", 100);
		// With best 100 and score 3, the best stays 100; the coin label shows 500 + 5.
		SamuraiResultEventHandler w = toResult(3, 5);
		Assert.Equal("3", w.scoreLabelRolling.text);
		Assert.Equal("100", w.bestScoreLabel.text);
		Assert.Equal(100, prefs.getLongValue("bestScore"));
		Assert.Equal("505", w.currentCoinLabel.text);

		// Two quick clicks and a click after the video still count one video and pay 5 × m once.
		InGameScene.rewardButton.OnClick();
		InGameScene.rewardButton.OnClick();
		Host.Run(ADSManager.VIDEO_SECONDS + 0.1f);
		InGameScene.rewardButton.OnClick();
		Host.Run(ADSManager.VIDEO_SECONDS + 0.1f);
		Assert.Equal(1, ADSManager.Instance.rewardVideosShown);
		Assert.Equal(505 + 5 * multiplier(w), prefs.getLongValue("coin"));

		// Credit replaces the result window, and Back brings it back one step later with coins and
		// didRate unchanged.
		click(w.gameObject, "Credit");
		Assert.True(windows.isShowing(WindowManager.CREDIT));
		Assert.False(windows.isShowing(WindowManager.RESULT));
		click(windows.creditWindow, "Back");
		Host.Step();
		Assert.True(windows.isShowing(WindowManager.RESULT));
		Assert.Equal(505 + 5 * multiplier(w), prefs.getLongValue("coin"));
		Assert.Equal(1, prefs.getIntValue("didRate"));
	}

	[Fact]
	public void Result_interstitial_on_every_other_screen_rank_achievements_restart_and_home()
	{
		SamuraiResultEventHandler w = toResult(1, 1);
		click(w.gameObject, "Rank");
		click(w.gameObject, "Achievement");
		Assert.Equal(1, SocialPlatformManager.Instance.leaderBoardShown);
		Assert.Equal(1, SocialPlatformManager.Instance.achievementsShown);
		ADSManager ads = ADSManager.Instance;
		int last = -1;
		// Over three rounds, the interstitial comes between 0.85 and 1.05 s after the result. The
		// count shown must differ from the previous round, with last starting at -1 so the first
		// round always passes.
		for (int i = 0; i < 3; i++)
		{
			int before = ads.interstitialsShown;
			Host.Run(0.85f);
			Assert.Equal(before, ads.interstitialsShown);
			Host.Run(0.2f);
			Assert.NotEqual(last, ads.interstitialsShown - before);
			last = ads.interstitialsShown - before;
			GameManager old = GameManager.instance;
			// Restart reloads InGame with a new GameManager, and ending that round reaches a new
			// result.
			click(InGameScene.resultWindow.gameObject, "Restart");
			Host.Step();
			Assert.Equal("InGame", Application.loadedLevelName);
			Assert.NotSame(old, GameManager.instance);
			GameManager.instance.endGame();
			Host.Run(1f);
		}
		click(InGameScene.resultWindow.gameObject, "Home");
		Host.Step();
		Assert.Equal("lobby", Application.loadedLevelName);
	}

	[Fact]
	public void Dialog_hide_without_show_restores_nothing_and_unknown_window_shows_nothing()
	{
		load("InGame");
		windows.show(WindowManager.PAUSE);
		// Unknown id 99 hides the pause window and shows nothing.
		windows.show(99);
		Assert.False(windows.isShowing(WindowManager.PAUSE));
		Assert.False(windows.isShowing(WindowManager.TUTORIAL));
		Assert.False(windows.isShowing(99));

		// A dialog hidden without being shown leaves the pause state and time 0 unchanged.
		InGameScene.gameManager.pauseGame(true);
		new GameObject("Dialog").AddComponent<DialogManager>().hide();
		Assert.Equal(GameState.PAUSE, InGameScene.gameManager.gameState);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Lobby_quit_saves_coins_first_and_rate_opens_store_and_hides()
	{
		load("lobby");
		GameObject root = LobbyScene.coinLabel.transform.parent.gameObject;
		GameObject quit = LobbyScene.quitDialog.gameObject;
		CoinManager.instance.addCoinWithoutSave(30);
		// QuitNo closes the dialog without quitting; QuitYes quits and saves the 30 coins added
		// without save.
		click(root, "Quit");
		Assert.True(quit.activeSelf);
		click(quit, "QuitNo");
		Assert.False(quit.activeSelf);
		Assert.False(Application.isQuitRequested);
		click(root, "Quit");
		click(quit, "QuitYes");
		Assert.True(Application.isQuitRequested);
		Assert.Equal(30, prefs.getLongValue("coin"));

		LobbyScene.rateDialog.show();
		// Rate opens the dialog's androidUrl and hides the dialog.
		click(LobbyScene.rateDialog.gameObject, "Rate");
		Assert.Equal(new[] { LobbyScene.rateDialog.GetComponent<RateDialogEventHandler>().androidUrl }, Application.openedURLs);
		Assert.False(LobbyScene.rateDialog.gameObject.activeSelf);
	}

	[Fact]
	public void Lobby_no_prompt_at_other_counts_buttons_scenes_and_start_once()
	{
		// At didRate 5 there is no prompt and the value is not changed.
		prefs.setIntValue("didRate", 5);
		load("lobby");
		Host.Run(0.5f);
		Assert.False(LobbyScene.rateDialog.gameObject.activeSelf);
		Assert.Equal(5, prefs.getIntValue("didRate"));

		lobbyEventHandler lobby = LobbyScene.lobby;
		GameObject root = LobbyScene.coinLabel.transform.parent.gameObject;
		// RateOrFacebook acts on the current sprite name: the facebook sprite opens the facebook
		// page and the rate sprite opens the store url.
		lobby.rateOrFacebook.spriteName = lobby.facebookSpriteName;
		click(root, "RateOrFacebook");
		lobby.rateOrFacebook.spriteName = lobby.rateSpriteName;
		click(root, "RateOrFacebook");
		click(root, "Facebook");
		string fb = "https://www.facebook.com/examplegamestudio";
		Assert.Equal(new[] { fb, lobby.androidUrl, fb }, Application.openedURLs);
		click(root, "Rank");
		click(root, "Achievement");
		Assert.Equal(1, SocialPlatformManager.Instance.leaderBoardShown);
		Assert.Equal(1, SocialPlatformManager.Instance.achievementsShown);

		LobbyScene.shopButton.OnClick();
		Host.Step();
		Assert.Equal("SelectMultiItem", Application.loadedLevelName);
		load("lobby");
		LobbyScene.characterButton.OnClick();
		Host.Step();
		Assert.Equal("VerticalScroll", Application.loadedLevelName);
		load("lobby");
		LobbyScene.startButton.OnClick();
		Host.Run(0.5f);
		// A second start click during the fade does not restart it: the factor is past 0.5 one
		// step later, and InGame loads on schedule.
		LobbyScene.startButton.OnClick();
		Host.Step();
		Assert.True(LobbyScene.lobby.sceneAnim.sceneFadeOut[0].tweenFactor > 0.5f);
		Host.Run(0.6f);
		Assert.Equal("InGame", Application.loadedLevelName);
	}

	[Fact]
	public void Continue_window_video_continues_round_give_up_ends_and_restart_reloads()
	{
		load("InGame");
		GameObject cw = windows.continueWindow;
		windows.show(WindowManager.CONTINUE);
		// Watch keeps the continue window open until the video ends, then closes it and resumes in
		// IDLE.
		click(cw, "Watch");
		Assert.Equal(1, ADSManager.Instance.rewardVideosShown);
		Assert.True(windows.isShowing(WindowManager.CONTINUE));
		Host.Run(ADSManager.VIDEO_SECONDS + 0.1f);
		Assert.False(windows.isShowing(WindowManager.CONTINUE));
		Assert.Equal(GameState.IDLE, InGameScene.gameManager.gameState);

		windows.show(WindowManager.CONTINUE);
		click(cw, "GiveUp");
		Host.Run(1f);
		Assert.True(windows.isShowing(WindowManager.RESULT));

		GameManager old = GameManager.instance;
		windows.show(WindowManager.CONTINUE);
		click(cw, "Restart");
		Host.Step();
		Assert.NotSame(old, GameManager.instance);
		Assert.Equal("InGame", Application.loadedLevelName);
	}

	[Fact]
	public void Loading_closes_after_its_time_and_quiter_hides_a_finished_spark()
	{
		load("SelectMultiItem");
		Loading loading = SelectMultiItemScene.inventory.loading.GetComponent<Loading>();
		// The loading window stays up at 0.4 s and closes by 0.6 s.
		loading.showWindow(0.5f);
		Host.Run(0.4f);
		Assert.True(loading.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.False(loading.gameObject.activeSelf);

		load("InGame");
		GameObject spark = GameObject.FindGameObjectWithTag(GlobalConstants.TAG_SPARK_MAKER).transform.GetChild(0).gameObject;
		// A spark child turned on is still active at 0.2 s and hidden by 0.4 s.
		spark.SetActive(true);
		Host.Run(0.2f);
		Assert.True(spark.activeSelf);
		Host.Run(0.2f);
		Assert.False(spark.activeSelf);
	}
}
