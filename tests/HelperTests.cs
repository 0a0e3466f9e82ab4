/*
 * Drives the game's small helper components through scripted frames on the lobby, InGame and
 * SelectMultiItem scenes: swipe, press-repeat and touch input, sounds, time easing, squash, spin,
 * respawn, UI tracking, pools, tweens, life, toasts and the batcher. Callbacks are EventDelegates
 * made by probe, which append a name to the shared log, so a test checks which callbacks fired and
 * in what order. The touch and mouse helpers each set the input and step the host once, so each
 * call is one frame of input. Other checks read positions, scales, time scale and pool contents
 * after Host.Step or Host.Run advances the frames.
 */
using System.Collections.Generic;
using EZObjectPools;
using UnityEngine;
using Xunit;
using static Scenes;
using static UnityEngine.TouchPhase;

public class HelperTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts with an empty log; within a
	/// test it is cleared by hand where a new phase should count from zero.
	/// </summary>
	readonly List<string> log = new List<string>();

	/// <summary>
	/// Each call gives a fresh delegate; the name it logs is the only way the assertions tell
	/// callbacks apart.
	/// </summary>
	EventDelegate probe(string name) => new EventDelegate(() => log.Add(name));

	static Vector3 v(float x, float y, float z = 0) => new Vector3(x, y, z);

	static void touch(float x, float y, TouchPhase phase, int fingers = 1)
	{
		var t = new Touch { position = new Vector2(x, y), phase = phase };
		// Two fingers are the same touch twice, so only touchCount differs from the one-finger
		// case.
		Host.SetTouches(fingers == 1 ? new[] { t } : new[] { t, t });
		Host.Step();
	}

	static void mouse(float x, float y, bool down)
	{
		// down goes to the first two flags and its negation to the third, so each call is a
		// pressed frame or a released frame, never both.
		Host.SetMouse(new Vector2(x, y), down, down, !down);
		Host.Step();
	}

	void swiper()
	{
		var s = add<FourWaySwipeController>(obj("Swipe"));
		s.onLeftToRightSwipe = probe("right");
		s.onRightToLeftSwipe = probe("left");
		s.onDownToUpSwipe = probe("up");
		s.onUpToDownSwipe = probe("down");
		s.onFingerDown = probe("press");
		s.onFingerUp = probe("lift");
	}

	void box()
	{
		var go = obj("Box");
		add<BoxCollider2D>(go);
		add<TouchColliderChecker>(go).onTouch = probe("box");
	}

	[Fact]
	public void swipes_repeats_box_touch_and_press_sound()
	{
		load("lobby");
		swiper();
		touch(100, 100, Began);
		touch(100, 100, Stationary);
		// From (100, 100) to (300, 120) is 200 px right and 20 px down, so it counts as a right
		// swipe; the next gesture goes 200 px left, and the two mouse gestures go 300 px up and
		// 300 px down.
		touch(300, 120, Ended);
		touch(300, 100, Began);
		touch(100, 90, Ended);
		mouse(100, 100, true);
		mouse(110, 400, false);
		mouse(100, 400, true);
		mouse(100, 100, false);
		Assert.Equal("press right lift left lift up lift down lift", string.Join(" ", log));

		var press = add<PressingController>(obj("Press"));
		press.throwEventTo = probe("repeat");
		press.accelerateEvent = 0.05f;
		press.accelerateAfter = 0.5f;
		log.Clear();
		// The first 0.1 s held gives exactly one event; another 0.5 s, which passes
		// accelerateAfter, gives at least five in all, so the count is a lower bound rather than
		// an exact number.
		press.fingerDown();
		Host.Run(0.1f);
		Assert.Single(log);
		Host.Run(0.5f);
		Assert.True(log.Count >= 5);
		press.fingerUp();
		log.Clear();
		// The log is cleared before this half second, so the emptiness check below covers both no
		// repeats after fingerUp and the touch at (100, 100) missing the box.
		Host.Run(0.5f);
		box();
		touch(100, 100, Began);
		Assert.Empty(log);
		// One box entry is expected only after both the Began and the Stationary frame at this
		// point.
		touch(560, 980, Began);
		touch(560, 980, Stationary);
		Assert.Single(log, "box");

		var sound = add<PlaySoundOnPressing>(obj("Sound"));
		sound.soundName = "getCoin";
		// Without isLoop the sound goes out as one one-shot; with it the effect source plays
		// looping until onReleaseStopSound.
		sound.onPressPlaySound();
		var fx = SoundManager.instance.effectAudioSource;
		Assert.Single(fx.oneShots);
		sound.isLoop = true;
		sound.onPressPlaySound();
		Assert.True(fx.isPlaying && fx.loop);
		sound.onReleaseStopSound();
		Assert.False(fx.isPlaying);
	}

	[Fact]
	public void eases_squash_spin_respawn_track_and_reward_flight()
	{
		load("InGame");
		var time = TimeEffector.instance;
		time.doSlowMotion(0.2f, 1);
		// After 1.1 s the slow motion has settled at 0.2; a quarter second into doFastMotion(1,
		// 0.5) the scale reads 0.6 to one decimal, halfway from 0.2 to 1 as 0.25 is half of 0.5,
		// and 0.3 s more reaches exactly 1.
		Host.Run(1.1f);
		Assert.Equal(0.2f, time.TimeScale);
		time.doFastMotion(1, 0.5f);
		Host.Run(0.25f);
		Assert.Equal(0.6f, time.TimeScale, 1);
		Host.Run(0.3f);
		Assert.Equal(1f, time.TimeScale);
		// A second slow motion a frame into an ease replaces it, so time only slows.
		time.doSlowMotion(0.2f, 0.2f);
		Host.Step();
		time.doSlowMotion(0.5f, 2);
		float last = 1;
		for (int i = 0; i < 30; i++)
		{
			Host.Step();
			Assert.True(time.TimeScale <= last);
			last = time.TimeScale;
		}

		var body = obj("Body").transform;
		var sq = add<SquashAndStretch>(body.gameObject);
		sq.targetTrans = body;
		sq.playAnim(SquashAndStretch.UP_DOWN_SIDE);
		// Three frames in, the body is wide and flat; twenty more end the animation with the scale
		// back at exactly (1, 1).
		Host.Step(3);
		Assert.True(body.localScale.x > 1.5f && body.localScale.y < 0.7f);
		Host.Step(20);
		Assert.Equal(AnimState.NONE, sq.animState);
		Assert.Equal(v(1, 1), body.localScale);

		var spin = add<RotateAnim>(obj("Spin")).transform;
		// A frame before startGame leaves the spinner at 0 degrees, so it turns only once the game
		// has started; 33.3 is checked to one decimal.
		Host.Step();
		Assert.Equal(0f, spin.rotation.eulerAngles.z);
		GameManager.instance.startGame();
		Host.Step();
		Assert.Equal(33.3f, spin.rotation.eulerAngles.z, 1);

		var re = add<TriggerCheckAndRespawn>(obj("Wall"));
		add<BoxCollider2D>(re.gameObject);
		re.comparisonTag = "Cloud";
		re.respawnPosX = -20;
		var part = obj("Part", obj("Cloud").transform);
		part.tag = "Cloud";
		part.transform.parent.position = v(0, 5);
		part.transform.localPosition = v(0, -5);
		add<BoxCollider2D>(part);
		// The part's world position is (0, 5) + (0, -5) = (0, 0), overlapping the wall's box, so
		// one frame triggers the respawn; the parent Cloud, not the tagged part, moves to x = -20
		// and keeps y = 5.
		Host.Step();
		Assert.Equal(v(-20, 5), part.transform.parent.position);

		var ui = add<Camera>(obj("UICamera"));
		ui.transform.position = v(100, 0, -10);
		ui.orthographicSize = 8;
		var label = obj("Label").transform;
		label.position = v(101, 2);
		var pos = add<MyWorldPos>(label.gameObject);
		pos.uiCamera = ui;
		var track = add<UIPositionTracker>(obj("Tracker"));
		track.targetUI = label;
		track.UICamera = ui;
		track.interpolation = Vector3.up;
		Host.Step(2);
		label.position = v(102, 2);
		Host.Run(0.1f);
		Assert.Equal(v(4, 5), track.transform.position);
		// This matches the label's first position (101, 2) through the UI camera: orthographic
		// size 8 spreads 16 units over the 1920 px screen height, 120 px per unit, so x = 540 + 1
		// × 120, y = 960 + 2 × 120, and z = 0 - (-10).
		Assert.Equal(v(660, 1200, 10), pos.uiWorldToScreen);

		WindowManager.instance.show(WindowManager.RESULT);
		var anim = InGameScene.resultWindow.rewardAnim;
		anim.SetActive(true);
		var reward = anim.GetComponent<RewardSomething>();
		var coins = reward.rewardPool.ObjectList.FindAll(c => c.activeSelf);
		Assert.InRange(coins.Count, 3, 6);
		Host.Run(0.8f);
		Assert.All(coins, c => Assert.Equal(reward.moveTargetUITrans.position, c.transform.position));
	}

	[Fact]
	public void pools_texts_petals_and_particles()
	{
		load("lobby");
		var petals = Object.FindObjectsOfType<CherryBlossomMaker>()[0].CherryBlossomPool[0].ObjectList.FindAll(p => p.activeSelf);
		Assert.Equal(3, petals.Count);
		Assert.All(petals, p => Assert.True(p.GetComponent<TweenPosition>().from.y >= 16 && p.GetComponent<TweenPosition>().to.x <= 6 && p.transform.localScale.x is >= 0.5f and < 1));

		load("InGame");
		Host.Run(0.3f);
		var sparks = GameObject.FindGameObjectWithTag(GlobalConstants.TAG_SPARK_MAKER).GetComponent<EZObjectPool>();
		add<ObjectPoolManager>(obj("Pools")).pools = new[] { sparks };
		GameObject spark;
		ObjectPoolManager.instance.pool(0, v(1, 2), Quaternion.identity, out spark);
		Assert.Equal(v(1, 2), spark.transform.position);
		var reset = add<PoolManager>(obj("PoolManager"));
		reset.enemyPools = Object.FindObjectsOfType<SingleGenerator>()[0].monsterPools;
		// The spark pool serves as both thumb and dead-particle pool, so resetPool has to turn off
		// the spark taken above.
		reset.thumbPool = reset.deadParticlePool = sparks;
		reset.resetPool();
		Assert.False(spark.activeSelf);
		Assert.DoesNotContain(InGameScene.singles, m => m.gameObject.activeSelf);

		var texter = add<Texter>(obj("Texter"));
		texter.textPool = pool("Texts", null, 1, p => label("Text", p).gameObject);
		Texter.instance.gen("x3");
		// With a one-object pool, ObjectList[0] is the object gen used.
		Assert.Equal("x3", texter.textPool.ObjectList[0].GetComponent<UILabel>().text);

		var rpm = add<RandomParticleMaker>(obj("Particles", null, false));
		rpm.poolTagName = sparks.tag;
		rpm.maxX = 2;
		rpm.minY = rpm.maxY = 3;
		rpm.minParticleNum = 3;
		rpm.maxParticleNum = 5;
		// Its bounds and counts are set before activation; minY = maxY = 3 fixes every y at 3 and
		// maxX caps x at 2.
		rpm.gameObject.SetActive(true);
		rpm.draw();
		Host.Step(5);
		var drawn = sparks.ObjectList.FindAll(s => s.activeSelf);
		Assert.InRange(drawn.Count, 3, 4);
		Assert.All(drawn, s => Assert.True(s.transform.position.x <= 2 && s.transform.position.y == 3));
	}

	[Fact]
	public void tweens_play_both_ways_and_batcher_runs_now()
	{
		load("SelectMultiItem");
		var panel = obj("Panel", null, false);
		var slide = add<TweenPosition>(panel);
		slide.to = v(0, 100);
		var sw = add<SwitchedUI>(panel);
		sw.anim = new UITweener[] { slide };
		panel.SetActive(true);
		Host.Step();
		// Activating alone does not move the panel; the first switchUI plays it to y 100 and the
		// second back to 0.
		Assert.Equal(0f, panel.transform.localPosition.y);
		for (int y = 100; y >= 0; y -= 100)
		{
			sw.switchUI();
			Host.Run(1.1f);
			Assert.Equal(y, panel.transform.localPosition.y);
		}
		// With playOnAwake the tween has played forward already, and the switches go on toggling.
		var shown = obj("Shown", null, false);
		var slideIn = add<TweenPosition>(shown);
		slideIn.to = v(0, 100);
		var awakeSwitch = add<SwitchedUI>(shown);
		awakeSwitch.anim = new UITweener[] { slideIn };
		awakeSwitch.playOnAwake = true;
		shown.SetActive(true);
		foreach (int y in new[] { 100, 0, 100 })
		{
			awakeSwitch.switchUI();
			Host.Run(1.1f);
			Assert.Equal(y, shown.transform.localPosition.y);
		}

		var window = obj("Window", null, false);
		var grow = add<TweenScale>(window);
		grow.from = Vector3.zero;
		var reseter = add<TweenReseter>(window);
		reseter.tweens = new UITweener[] { grow };
		reseter.onPlayForward = probe("forward");
		window.SetActive(true);
		// Checked with no frame stepped: activating the window already puts the scale at the
		// tween's from value, zero.
		Assert.Equal(Vector3.zero, window.transform.localScale);
		Host.Run(1.1f);
		Assert.Equal(Vector3.one, window.transform.localScale);
		reseter.playReverse();
		Host.Run(1.1f);
		Assert.Equal(Vector3.zero, window.transform.localScale);
		var option = SelectMultiItemScene.option;
		option.toggle();
		Host.Run(1.1f);
		Assert.Equal(1, option.optionGroup.transform.localScale.y);
		// Clicked again while it is still closing, it opens again.
		option.toggle();
		Host.Run(0.3f);
		option.toggle();
		Host.Run(1.1f);
		Assert.True(option.isShowing);
		Assert.Equal(1, option.optionGroup.transform.localScale.y);
		option.toggle();
		Host.Run(1.1f);
		Assert.Equal(0, option.optionGroup.transform.localScale.y);

		var batcher = add<Batcher>(obj("Batcher"));
		batcher.jobList.Add(probe("a"));
		batcher.jobList.Add(probe("b"));
		Batcher.instance.doBatchJob();
		// forward is still in the log from the TweenReseter above, as the log was never cleared; a
		// and b follow in the order added, all run inside doBatchJob with no frame stepped.
		Assert.Equal(new[] { "forward", "a", "b" }, log);
		Assert.Empty(batcher.jobList);
	}

	[Fact]
	public void life_moves_by_level_amounts_and_zero_ends_game()
	{
		load("InGame");
		var life = LifeManager.instance;
		life.lifeBar.value = 0.5f;
		life.increaseLife();
		// 0.5 + 0.04 = 0.54, and the decrease then takes 0.0014 off, leaving 0.5386.
		Assert.Equal(0.54f, life.lifeBar.value, 4);
		life.decreaseLife();
		Assert.Equal(0.5386f, life.lifeBar.value, 4);
		// Set to exactly one decrease's amount, so the next decrease reaches zero and the result
		// window shows within a second.
		life.lifeBar.value = LevelManager.lifeDecreaseAmount;
		life.decreaseLife();
		Host.Run(1);
		Assert.True(WindowManager.instance.isShowing(WindowManager.RESULT));
	}

	[Fact]
	public void effects_by_name_bgm_controls_and_saved_mute()
	{
		load("InGame");
		var sound = SoundManager.instance;
		AudioSource fx = sound.effectAudioSource, bgm = sound.bgmAudioSource;
		sound.playEffect("baldo");
		// The (false, true) call puts dead on the effect source as its own clip, looping at volume
		// 0.8, instead of adding a one-shot.
		sound.playEffect("dead", false, true);
		Assert.Equal("dead", fx.clip.name);
		Assert.Equal(0.8f, fx.volume);
		Assert.True(fx.loop && fx.isPlaying);
		// none leaves the looping clip playing and adds nothing to oneShots, which end up holding
		// only the two baldo plays.
		sound.playEffect("none", true, false);
		Assert.True(fx.isPlaying);
		sound.playEffect("baldo", true, false);
		// stopBgm stops the effect source as well as the music.
		sound.stopBgm();
		Assert.False(fx.isPlaying || bgm.isPlaying);
		Assert.Equal(new[] { "baldo", "baldo" }, fx.oneShots.ConvertAll(c => c.name));
		sound.playBgm();
		Assert.True(bgm.isPlaying && bgm.loop);
		sound.muteBgm();
		Assert.True(bgm.mute);

		PrefManager.instance.setIntValue("bgmOn", 0);
		// bgmOn 0 saved through PrefManager survives the reload and mutes only the music.
		load("InGame");
		Assert.True(SoundManager.instance.bgmAudioSource.mute);
		Assert.False(SoundManager.instance.effectAudioSource.mute);
	}

	[Fact]
	public void Slow_short_or_cancelled_swipes_only_lift_and_two_fingers_miss()
	{
		load("lobby");
		swiper();
		touch(100, 100, Began);
		// 0.6 s between Began and Ended makes this swipe slow; the next moves only 40 px and the
		// third ends Canceled, and each of the three gives only a lift.
		Host.Run(0.6f);
		touch(400, 100, Ended);
		touch(100, 100, Began);
		touch(140, 100, Ended);
		touch(100, 100, Began);
		touch(400, 100, Canceled);
		box();
		touch(540, 960, Began, 2);
		Assert.Equal("lift lift lift", string.Join(" ", log));
	}

	[Fact]
	public void Toast_shows_text_and_sound_and_toastOnce_shows_once()
	{
		load("SelectMultiItem");
		var toasts = ToastMessenger.instance;
		toasts.toast("Hi", "changeSword");
		toasts.toastOnce("Welcome");
		// The repeated toastOnce adds no second message, and only the toast given a sound name
		// adds a one-shot.
		toasts.toastOnce("Welcome");
		Assert.Equal(new[] { "Hi", "Welcome" }, toasts.messagePool.ObjectList.FindAll(t => t.activeSelf).ConvertAll(t => t.GetComponent<UILabel>().text));
		Assert.Single(SoundManager.instance.effectAudioSource.oneShots);
		// Back in the shop, the kept messenger still toasts and no second one stays.
		load("lobby");
		load("SelectMultiItem");
		Assert.Single(Object.FindObjectsOfType<ToastMessenger>());
		ToastMessenger.instance.toast("Again");
		Assert.Contains(ToastMessenger.instance.messagePool.ObjectList, t => t.activeSelf && t.GetComponent<UILabel>().text == "Again");
	}

	[Fact]
	public void Life_decrease_short_of_zero_fires_nothing()
	{
		load("InGame");
		var life = LifeManager.instance;
		for (int i = 0; i < 10; i++) life.decreaseLife();
		Host.Run(1);
		// Ten decreases from the value the scene starts with stay above zero, so no result window
		// opens.
		Assert.False(WindowManager.instance.isShowing(WindowManager.RESULT));
	}

	[Fact]
	public void Batcher_with_an_interval_runs_one_job_per_interval()
	{
		load("SelectMultiItem");
		var batcher = add<Batcher>(obj("Batcher"));
		// Called first on an empty list, which logs nothing.
		batcher.doBatchJob(0.5f);
		foreach (string job in new[] { "a", "b", "c" }) batcher.jobList.Add(probe(job));
		batcher.doBatchJob(0.5f);
		// Jobs run from the end of the list: c at once, b after 0.5 s (not yet at 0.45 s, done by
		// 0.55 s) and a after 1.05 s, when the list is empty.
		Assert.Equal(new[] { "c" }, log);
		Host.Run(0.45f);
		Assert.Single(log);
		Host.Run(0.1f);
		Assert.Equal(new[] { "c", "b" }, log);
		Host.Run(0.5f);
		Assert.Equal(new[] { "c", "b", "a" }, log);
		Assert.Empty(batcher.jobList);
	}
}
