/*
 * Drives the in-game round through a simulated host: it loads the scene, feeds pointer events to
 * the touch panel, steps or runs time, and then asserts on game state, sprites, sounds, pools and
 * the turn count. Shared helpers sit at the end. play loads the round with the tutorial closed.
 * dash presses at C, drags by an offset and lifts. until steps frames until a condition holds.
 * spawn takes the next free object from the pool that owns a singles entry. A scene must be loaded
 * before InGameScene fields or pools are read, and each touch must go down, drag, then up on the
 * same panel.
 */
using System;
using EZObjectPools;
using UnityEngine;
using UnityEngine.EventSystems;
using Vectrosity;
using Xunit;

public class RoundTests : GameTest
{
	/// <summary>
	/// Screen-centre pixel used as the press point for every drag; offsets are added to it, so
	/// dash(0, -430) drags to (540, 530) and aims the other way, upward.
	/// </summary>
	static readonly Vector2 C = new Vector2(540, 960);

	[Fact]
	public void round_start_shows_tutorial_once_plays_bgm_and_pregenerates_monsters()
	{
		// Before didTutorial is set, loading is expected to show the tutorial, start the inGame
		// clip and fix the frame rate at 60.
		load("InGame");
		Assert.True(WindowManager.instance.isShowing(WindowManager.TUTORIAL));
		Assert.Equal("inGame", SoundManager.instance.bgmAudioSource.clip.name);
		Assert.True(SoundManager.instance.bgmAudioSource.isPlaying);
		Assert.Equal(60, Application.targetFrameRate);
		// Monster generation is delayed: none are active after 0.1 s, and four are active after
		// 0.3 s in total.
		Host.Run(0.1f);
		Assert.Empty(InGameScene.singles.FindAll(m => m.gameObject.activeSelf));
		Host.Run(0.2f);
		Assert.Equal(4, InGameScene.singles.FindAll(m => m.gameObject.activeSelf).Count);

		// Setting the preference and reloading checks that the tutorial is skipped once
		// didTutorial is 1.
		PrefManager.instance.setIntValue("didTutorial", 1);
		load("InGame");
		Assert.False(WindowManager.instance.isShowing(WindowManager.TUTORIAL));
	}

	[Fact]
	public void drag_aims_guide_opposite_the_drag_clamped_to_the_play_area()
	{
		play();
		// A 600-pixel drag to the right; the pad sits at the press point minus C: 300 - 540 = -240
		// and 500 - 960 = -460.
		Host.PointerDown(panel, at(new Vector2(300, 500)));
		Host.Drag(panel, at(new Vector2(900, 500)));
		Host.Step();
		Assert.True(InGameScene.samurai.touchPad.transform.localPosition == new Vector3(-240, -460));
		// Full strength aims 9 units left; the play area ends at x -8, so strength becomes 8/9.
		Assert.Equal(new[] { Vector2.zero, new Vector2(-8, 0) }, VectorLine.lastDrawn.drawnPoints);
		TargetingSystem t = InGameScene.targeting;
		Assert.True(t.guidePlayer.activeSelf);
		Assert.True((Vector2)t.guidePlayer.transform.position == new Vector2(-8, 0));
		// Sword, trajectory and effect scales shrink by the same 8/9 as the clamped guide, so the
		// sword is 2.9 × 8/9 ≈ 2.578.
		Assert.Equal(2.9f * 8 / 9, t.swordTrans.localScale.x, 4);
		Assert.Equal(5.8f * 8 / 9, t.swordTrajectory.transform.localScale.x, 4);
		Assert.Equal(6f * 8 / 9, t.baldoEffectTrans.localScale.x, 4);
	}

	[Fact]
	public void release_dashes_to_the_target_slashes_the_monster_there_and_ends_the_turn()
	{
		play();
		Samurai s = InGameScene.samurai;
		// A pool-0 monster at y 11 lies on the upward dash path.
		Monster m = spawn(0, 0, 11);
		dash(0, -430);
		Host.Step();
		Assert.Equal(GameState.IDLE, GameManager.instance.gameState);
		// Release leaves the state IDLE for at least a frame; once it changes, the dash is
		// expected to have ended at (0, 9) in state NONE.
		until(() => GameManager.instance.gameState != GameState.IDLE);
		Assert.True((Vector2)s.transform.position == new Vector2(0, 9));
		Assert.Equal(GameState.NONE, GameManager.instance.gameState);
		// The slash sound is delayed: there is no one-shot at 0.15 s, and the baldo clip and a
		// camera shake follow by 0.2 s.
		Host.Run(0.15f);
		Assert.Empty(SoundManager.instance.effectAudioSource.oneShots);
		Host.Run(0.05f);
		Assert.Equal("baldo", SoundManager.instance.effectAudioSource.oneShots[0].name);
		Assert.True(EZCameraShake.CameraShaker.Instance.isShaking);
		// One frame later the kill is scored: one monster and one coin. The monster drops to layer
		// 0 and the dead sorting order, is moved off y 11, and a pooled spark is active.
		Host.Step();
		Assert.Equal(1, InGameScene.result.getScore("monster"));
		Assert.Equal(1, InGameScene.result.getScore("coin"));
		Assert.Equal(0, m.gameObject.layer);
		Assert.Equal(Monster.VALUE_ORDER_IN_LAYER_DEAD, m.sprite.sortingOrder);
		Assert.NotEqual(11f, m.transform.position.y);
		Assert.Contains(GameObject.FindGameObjectWithTag("SparkMaker").GetComponent<EZObjectPool>().ObjectList, o => o.activeSelf);
		Assert.Equal(0, InGameScene.turnManager.getTurn());
		// The turn only advances 0.2 s after the kill, together with the one-kill hit label and
		// the ended pad command.
		Host.Run(0.2f);
		Assert.Equal(1, InGameScene.turnManager.getTurn());
		Assert.Equal("1 hit", InGameScene.hitDisplayer.label.text);
		Assert.True(s.touchPad.isCommandEnd);
		// The dead monster stays active for 0.15 s more and is gone by 0.4 s.
		Host.Run(0.15f);
		Assert.True(m.gameObject.activeSelf);
		Host.Run(0.25f);
		Assert.False(m.gameObject.activeSelf);
	}

	[Fact]
	public void next_turn_spawns_singles_and_groups_shows_kills_fades_guide_and_orders_sprites()
	{
		load("InGame");
		TurnManager tm = InGameScene.turnManager;
		// Monsters at y -3 and y 3 test depth sorting. The third is killed with one hit so that
		// goNextTurn has a kill to display.
		Monster low = spawn(0, 0, -3), high = spawn(0, 0, 3);
		spawn(0, 5, 5).hitted(1);
		tm.goNextTurn();
		Assert.Equal(4, InGameScene.singles.FindAll(m => m.gameObject.activeSelf).Count);
		Assert.Equal("1 hit", InGameScene.hitDisplayer.label.text);
		Assert.True(InGameScene.hitDisplayer.displayGo.activeSelf);
		Assert.Equal(0.95f, InGameScene.targeting.guideTrajectory.GetComponent<SpriteRenderer>().color.a, 4);
		// A higher y gets a lower sorting order, so the lower monster draws over the higher one.
		Assert.True(high.sprite.sortingOrder < low.sprite.sortingOrder);
		// Six turns in all bring up an active group in its warning phase: the warning is shown and
		// the monster is hidden.
		for (int i = 0; i < 5; i++) tm.goNextTurn();
		MonsterGroup g = InGameScene.groups.Find(x => x.gameObject.activeSelf);
		Assert.True(g.warning[0].activeSelf);
		Assert.False(g.monsters[0].activeSelf);
		// Three more turns reveal the group's monsters at full alpha and hide the warning.
		for (int i = 0; i < 3; i++) tm.goNextTurn();
		Assert.True(g.monsters[0].activeSelf);
		Assert.False(g.warning[0].activeSelf);
		Assert.Equal(1f, g.monsterScript[0].sprite.color.a);
	}

	[Fact]
	public void pooled_monsters_get_their_type_stats_and_chase_and_spin_only_while_the_world_runs()
	{
		load("InGame");
		// spawn takes a pool index, then x, then y: n is at (0, 10), s at (10, 0) and t at (0,
		// -10), each from a different pool.
		Monster n = spawn(0, 0, 10), s = spawn(12, 10, 0), t = spawn(24, 0, -10);
		Assert.Equal(new[] { 1, 1, 2 }, new[] { n.health, s.health, t.health });
		Assert.Equal(new[] { 10f, 16f, 8f }, new[] { n.speed, s.speed, t.speed });
		// onSpwanEnd is called by hand so the monsters start moving without the spawn animation.
		n.onSpwanEnd(); s.onSpwanEnd(); t.onSpwanEnd();
		Transform body = s.GetComponentInChildren<RotateAnim>().transform;
		// Before startGame the world is not running, so s stays at (10, 0) and its body keeps
		// pointing up.
		Host.Run(0.5f);
		Assert.True(s.transform.position == new Vector3(10, 0));
		Assert.True(body.up == Vector3.up);
		GameManager.instance.startGame();
		// After 0.25 s of play each monster closes on the origin at its own speed: 10 - 10 × 0.25
		// = 7.5, 10 - 16 × 0.25 = 6, and -10 + 8 × 0.25 = -8.
		Host.Run(0.25f);
		Assert.Equal(7.5f, n.transform.position.y, 3);
		Assert.Equal(6f, s.transform.position.x, 3);
		Assert.Equal(-8f, t.transform.position.y, 3);
		Assert.False(body.up == Vector3.up);
	}

	[Fact]
	public void shield_absorbs_the_first_touch_in_a_slowed_dash_then_a_touch_kills_and_shows_the_result()
	{
		play();
		Samurai s = InGameScene.samurai;
		spawn(0, 0, 6);
		dash(0, -430);
		float slowest = 1;
		// Records the lowest timeScale seen while waiting for the shield, which shows the dash
		// slowed below 0.8 before the touch.
		until(() => { slowest = Mathf.Min(slowest, Time.timeScale); return s.sheild.isSheilding; });
		Assert.True(slowest < 0.8f);
		Assert.Equal(GameState.NONE, GameManager.instance.gameState);
		Assert.False(s.isDead);
		// 0.2 s after shielding, time is back to normal and the samurai has stopped short of the
		// monster at y 6.
		Host.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, TimeEffector.instance.TimeScale);
		Assert.True(s.transform.position.y < 6);
		// The turn is held until between 1.8 and 2.1 s after the shield, and afterwards the shield
		// can't be raised again.
		Host.Run(1.6f);
		Assert.Equal(0, InGameScene.turnManager.getTurn());
		Host.Run(0.3f);
		Assert.Equal(1, InGameScene.turnManager.getTurn());
		Assert.False(s.sheild.isSheildable);
		// A monster half a unit below the samurai touches it with no shield left. It dies, is
		// tinted to red 63/255, plays the dead clip and pauses the game.
		spawn(0, 0, s.transform.position.y - 0.5f);
		Host.Step();
		Assert.True(s.isDead);
		Assert.Equal(63 / 255f, s.GetComponent<SpriteRenderer>().color.r, 4);
		Assert.Contains(SoundManager.instance.effectAudioSource.oneShots, c => c.name == "dead");
		Assert.Equal(GameState.PAUSE, GameManager.instance.gameState);
		// The result window appears between 0.8 and 0.95 s after death.
		Host.Run(0.8f);
		Assert.False(WindowManager.instance.isShowing(WindowManager.RESULT));
		Host.Run(0.15f);
		Assert.True(WindowManager.instance.isShowing(WindowManager.RESULT));
	}

	[Fact]
	public void Touch_without_a_valid_aim_never_attacks()
	{
		load("InGame");
		TouchPad pad = InGameScene.samurai.touchPad;
		// The tutorial window turns the UI state on: input only resets.
		Host.PointerDown(panel, at(C));
		// While the UI state is on, a press does not show the touch pad.
		Assert.False(pad.gameObject.activeSelf);
		Host.Drag(panel, at(C + new Vector2(-430, 0)));
		Host.PointerUp(panel, at(C));
		Assert.False(InGameScene.targeting.guidePlayer.activeSelf);
		Assert.Equal(GameState.NONE, GameManager.instance.gameState);
		InGameScene.tutorialClose.OnClick();
		// Under 0.2 the guide is raised to 0.2, under 0.1 it hides, and lifting then is a tap.
		Host.PointerDown(panel, at(C));
		Assert.True(pad.gameObject.activeSelf);
		Host.Drag(panel, at(C + new Vector2(60, 0)));
		Host.Step();
		// Under the 0.2 floor, the guide uses 0.2 of the 9-unit full reach: 0.2 × 9 = 1.8 to the
		// left.
		Assert.Equal(-1.8f, VectorLine.lastDrawn.drawnPoints[1].x, 3);
		Host.Drag(panel, at(C + new Vector2(30, 0)));
		Host.Step();
		Assert.Null(VectorLine.lastDrawn);
		Assert.False(InGameScene.targeting.guidePlayer.activeSelf);
		Host.PointerUp(panel, at(C));
		Assert.Equal(GameState.NONE, GameManager.instance.gameState);
		Assert.True(pad.isCommandEnd);
		// A tap with no drag.
		Host.PointerDown(panel, at(C));
		Host.PointerUp(panel, at(C));
		Assert.Equal(GameState.NONE, GameManager.instance.gameState);
		Assert.True(pad.isCommandEnd);
		// At the right edge, aiming further right clamps the target onto the samurai.
		InGameScene.samurai.transform.position = new Vector3(8, 0);
		// dash(-430, 0) drags left and so aims right from x 8; the state stays NONE and the turn
		// stays 0.
		dash(-430, 0);
		Host.Step();
		Assert.Equal(GameState.NONE, GameManager.instance.gameState);
		Assert.True(pad.isCommandEnd);
		Assert.False(InGameScene.targeting.guidePlayer.activeSelf);
		Assert.Equal(0, InGameScene.turnManager.getTurn());
		// A touch that UI cuts off, dragged or not, ends its command so the next touch is taken.
		Host.PointerDown(panel, at(C));
		// UI turns on between press and lift with no drag.
		InGameScene.touchPanel.onUIOn();
		Host.PointerUp(panel, at(C));
		Assert.True(pad.isCommandEnd);
		InGameScene.touchPanel.onUIOff();
		Host.PointerDown(panel, at(C));
		Host.Drag(panel, at(C + new Vector2(430, 0)));
		Host.Step();
		Assert.NotNull(VectorLine.lastDrawn);
		// UI turns on during a drawn drag, so the lift also clears the line.
		InGameScene.touchPanel.onUIOn();
		Host.Drag(panel, at(C));
		Host.PointerUp(panel, at(C));
		Assert.True(pad.isCommandEnd);
		Assert.Null(VectorLine.lastDrawn);
	}

	[Fact]
	public void Skill_sword_light_hits_beyond_the_slash_and_holds_the_turn_for_1_7s()
	{
		// With currentSword 18, a monster at y -5 behind the upward dash is also killed and drops
		// to layer 0.
		PrefManager.instance.setIntValue("currentSword", 18);
		play();
		Monster behind = spawn(0, 0, -5);
		dash(0, -430);
		until(() => GameManager.instance.gameState == GameState.NONE);
		Host.Run(0.25f);
		Assert.Equal(0, behind.gameObject.layer);
		// Measured from the state reaching NONE, the turn is still 0 at 1.85 s and advances by 2.0
		// s.
		Host.Run(1.6f);
		Assert.Equal(0, InGameScene.turnManager.getTurn());
		Host.Run(0.15f);
		Assert.Equal(1, InGameScene.turnManager.getTurn());
	}

	[Fact]
	public void Tank_needs_two_hits_group_leaves_2s_after_its_last_death_knockback_stays_on_screen()
	{
		load("InGame");
		// groups[6] is taken from its pool and started by hand; its first monster needs two hits.
		MonsterGroup g = InGameScene.groups[6];
		GameObject go;
		g.transform.parent.GetComponent<EZObjectPool>().TryGetNextObject(Vector3.zero, Quaternion.identity, out go);
		g.onSpawnEnd();
		Monster a = g.monsterScript[0], b = g.monsterScript[1];
		// After one hit, a is still on the collision layer; the second hit drops it to layer 0.
		a.hitted(1);
		Assert.Equal(Scenes.LAYER_COLLISION, a.gameObject.layer);
		a.hitted(1);
		Assert.Equal(0, a.gameObject.layer);
		// While b is alive, the group stays active past 2 s. After b dies it stays for 1.9 s and
		// is gone by 2.1 s.
		Host.Run(2.1f);
		Assert.True(go.activeSelf);
		b.hitted(2);
		Host.Run(1.9f);
		Assert.True(go.activeSelf);
		Host.Run(0.2f);
		Assert.False(go.activeSelf);
		// Knockback pushes 6 units toward the samurai: from y 22 that is 16, past the top at 15.
		Monster k = spawn(0, 0, 22);
		k.knockback();
		Host.Run(0.5f);
		Assert.True((Vector2)k.transform.position == new Vector2(0, 15));
	}

	[Fact]
	public void Group_period_steps_down_by_turn_and_is_shorter_with_a_legend_sword()
	{
		load("InGame");
		GroupGenerator gen = UnityEngine.Object.FindObjectsOfType<GroupGenerator>()[0];
		TurnManager tm = InGameScene.turnManager;
		// Turns call the group generator every third turn; revealed groups are cleared back to their pools.
		Func<int, int, int> period = (sword, turn) => {
			PrefManager.instance.setIntValue("currentSword", sword);
			while (tm.getTurn() < turn)
			{
				tm.goNextTurn();
				InGameScene.groups.ForEach(x => x.gameObject.SetActive(x.gameObject.activeSelf && !x.monsters[0].activeSelf));
			}
			return gen.genPerTurn;
		};
		// Each call advances from the turn the previous call reached, so these checks must keep
		// their order and rising turns; genPerTurn is read after the last turn.
		Assert.Equal(2, period(17, 51));
		Assert.Equal(4, period(18, 54));
		Assert.Equal(7, period(26, 150));
		Assert.Equal(4, period(25, 153));
		Assert.Equal(4, period(0, 450));
		Assert.Equal(3, period(19, 453));
		Assert.Equal(3, period(0, 651));
		Assert.Equal(2, period(24, 654));
	}

	[Fact]
	public void Hit_display_colour_tiers_start_at_1_7_and_15_kills()
	{
		load("InGame");
		HitDisplayer h = InGameScene.hitDisplayer;
		// Activates count singles from index from, kills each one with its full health, then
		// advances a turn so the display shows that turn's kills.
		Action<int, int> killAndTurn = (from, count) => {
			InGameScene.singles.GetRange(from, count).ForEach(m => { m.gameObject.SetActive(true); m.hitted(m.health); });
			InGameScene.turnManager.goNextTurn();
		};
		// With zero kills the display stays hidden and the label fully transparent.
		killAndTurn(0, 0);
		Assert.False(h.displayGo.activeSelf);
		Assert.Equal(0f, h.label.color.a);
		// Seven kills reach the second tier: red 222/255 and a label scale of 2.
		killAndTurn(0, 7);
		Assert.Equal("7 hit", h.label.text);
		Assert.Equal(222 / 255f, h.label.color.r, 4);
		Assert.Equal(2f, h.labelAnim.to.x);
		// Singles 7 to 21 give 15 kills, the third tier: red 240/255 and a scale of 3.
		killAndTurn(7, 15);
		Assert.Equal(240 / 255f, h.label.color.r, 4);
		Assert.Equal(3f, h.labelAnim.to.x);
	}

	[Fact]
	public void A_hit_while_shielding_does_nothing()
	{
		play();
		Samurai s = InGameScene.samurai;
		spawn(0, 0, 6);
		dash(0, -430);
		// One second into the shield, a monster touches the samurai and does not kill it. The turn
		// advances once within 2.1 s and then stays at 1.
		until(() => s.sheild.isSheilding);
		Host.Run(1f);
		spawn(0, 0, s.transform.position.y - 0.5f);
		Host.Step();
		Assert.False(s.isDead);
		Host.Run(1.1f);
		Assert.Equal(1, InGameScene.turnManager.getTurn());
		Host.Run(1.5f);
		Assert.Equal(1, InGameScene.turnManager.getTurn());
		Assert.False(s.isDead);
	}

	static GameObject panel { get { return InGameScene.touchPanel.gameObject; } }

	/// <summary>
	/// All simulated events use pointer id 0.
	/// </summary>
	static PointerEventData at(Vector2 p) { return new PointerEventData { pointerId = 0, position = p }; }

	/// The round with the tutorial closed.
	static void play()
	{
		load("InGame");
		InGameScene.tutorialClose.OnClick();
	}

	/// Drags from the screen centre by the pixel offset and lifts: the dash goes the other way.
	internal static void dash(float dx, float dy)
	{
		Host.PointerDown(panel, at(C));
		Host.Drag(panel, at(C + new Vector2(dx, dy)));
		Host.PointerUp(panel, at(C));
	}

	internal static void until(Func<bool> done)
	{
		// Gives up after 300 frames without failing, so callers assert afterwards to catch a
		// condition that never held.
		for (int i = 0; i < 300 && !done(); i++) Host.Step();
	}

	/// The next free monster of the pool that holds singles[index].
	static Monster spawn(int index, float x, float y)
	{
		GameObject go;
		// The pool is found as the parent of a singles entry, and the monster is placed at (x, y)
		// with no rotation.
		InGameScene.singles[index].transform.parent.GetComponent<EZObjectPool>().TryGetNextObject(new Vector3(x, y), Quaternion.identity, out go);
		return go.GetComponent<Monster>();
	}
}
