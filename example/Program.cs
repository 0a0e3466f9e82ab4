/*
 * Runs a scripted play-through from start to finish and prints what each screen shows. Random is
 * seeded with a fixed value and the scenes are registered. Then the host loads the lobby, steps or
 * runs the game between inputs, and buttons are tapped through their static references. The round
 * is played by picking targets, turning a wanted landing point into a touch drag on the touch
 * panel, and waiting for each command to end. After death it watches the reward video, returns
 * home, visits the shop and the character scroll, and finally prints the count of script
 * exceptions.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: registers the scenes, loads the lobby as the engine would, then plays as a user would
/// and prints what the game shows.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// A fixed seed makes the random choices repeat from run to run.
		UnityEngine.Random.InitState(20);
		Scenes.register();

		Host.LoadScene(GlobalConstants.SCENE_LOBBY);
		Host.Step(2);
		say("Lobby: coins " + LobbyScene.coinLabel.text + ", best score " + LobbyScene.bestScoreLabel.text
			+ ", BGM " + SoundManager.instance.bgmAudioSource.clip.name + (SoundManager.instance.bgmAudioSource.isPlaying ? " playing" : " stopped"));

		say("Tap Start");
		LobbyScene.startButton.OnClick();
		LobbyScene.startButton.OnClick();
		Host.Run(1.2f);
		say("InGame loaded: tutorial " + shown(WindowManager.instance.isShowing(WindowManager.TUTORIAL))
			+ ", BGM " + SoundManager.instance.bgmAudioSource.clip.name + ", frame rate " + Application.targetFrameRate);
		InGameScene.tutorialClose.OnClick();
		Host.Run(0.5f);
		say("Tutorial closed; monsters on the field: " + aliveMonsters());

		int turn = 0;
		// Phase one makes up to 8 slashes, preferring targets at least 6.5 units away. It stops
		// early if the samurai dies or no monster is alive.
		while (turn < 8 && !InGameScene.samurai.isDead)
		{
			Monster target = pickTarget(6.5f);
			if (target == null) break;
			// Taking the monster score before the slash lets the turn report how many monsters
			// that one slash killed.
			int kills = InGameScene.result.getScore("monster");
			slashAt(target);
			turn++;
			say("Turn " + InGameScene.turnManager.getTurn() + ": aimed at a " + target.type + " monster, killed "
				+ (InGameScene.result.getScore("monster") - kills) + " (" + InGameScene.hitDisplayer.label.text + "), score "
				+ InGameScene.result.getScore("monster") + ", coins " + InGameScene.result.getScore("coin")
				+ ", monsters on the field " + aliveMonsters() + ", group warnings " + groupWarnings());
		}

		// Phase two dashes into monsters until the samurai dies or no alive monster is left.
		while (!InGameScene.samurai.isDead)
		{
			Monster target = pickTarget();
			if (target == null) break;
			// Read before the dash, because the dash is what may use up the shield.
			bool shielded = InGameScene.samurai.sheild.isSheildable;
			say(shielded ? "Dash straight into a monster with the shield ready" : "Dash straight into a monster with no shield");
			dashInto(target);
			if (!InGameScene.samurai.isDead) say((shielded ? "The shield took the hit" : "No contact") + "; the turn went on to " + InGameScene.turnManager.getTurn());
		}

		Host.Run(1f);
		SamuraiResultEventHandler result = InGameScene.resultWindow;
		say("The samurai died. Result window " + shown(WindowManager.instance.isShowing(WindowManager.RESULT))
			+ ": score " + result.scoreLabelRolling.text + ", best " + result.bestScoreLabel.text + ", coins " + result.currentCoinLabel.text
			+ " (" + result.earnCoin.text + "), reward offer \"" + result.getRandomMultiplyCoin.text + "\"");
		say("Watch the reward video");
		InGameScene.rewardButton.OnClick();
		// The run lasts the video's length plus half a second.
		Host.Run(ADSManager.VIDEO_SECONDS + 0.5f);
		say("Reward " + result.rewardLabel.text + ", saved coins now " + PrefManager.instance.getLongValue("coin")
			+ ", BGM " + (SoundManager.instance.bgmAudioSource.isPlaying ? "playing" : "stopped"));

		say("Home");
		// Home is found by name among the active buttons.
		click("Home");
		Host.Step(2);
		say("Lobby: coins " + LobbyScene.coinLabel.text + ", best score " + LobbyScene.bestScoreLabel.text);

		say("Open the sword shop");
		LobbyScene.shopButton.OnClick();
		Host.Step(2);
		SelectMultiItemScene.tabs.magics.OnClick();
		Host.Step(1);
		say("Shop: magic tab " + shown(SelectMultiItemScene.tabs.selectMagicTab.activeSelf) + ", Light sword owned: "
			+ SelectMultiItemScene.legends[0].isHave() + ", buy button " + shown(SelectMultiItemScene.legends[0].buyInappButton.activeSelf));
		SelectMultiItemScene.legends[0].select();
		Host.Step(1);
		say("Select the Light sword: toast \"" + lastToast() + "\"");
		SelectMultiItemScene.purchasers[0].buy();
		Host.Step(1);
		say("Buy the Light sword: loading " + shown(SelectMultiItemScene.inventory.loading.activeSelf)
			+ ", billing asked " + IapManager.Instance.requests.Count + " time(s), answered unpaid: owned "
			+ SelectMultiItemScene.legends[0].isHave());
		Host.Run(2.1f);
		SelectMultiItemScene.inventory.backToHome();
		Host.Step(2);

		say("Open the character scroll");
		LobbyScene.characterButton.OnClick();
		Host.Step(2);
		// Each item is centred in turn, and the name, type and select button are printed for each
		// one.
		for (int i = 0; i < VerticalScrollScene.items.Length; i++)
		{
			VerticalScrollScene.scroll.uiCenterOnChild.CenterOn(VerticalScrollScene.items[i].transform);
			say("Centred item " + i + ": " + VerticalScrollScene.scroll.chracterName.text + " " + VerticalScrollScene.scroll.chracterType.text
				+ ", select button " + shown(VerticalScrollScene.scroll.selectButton.gameObject.activeSelf));
		}
		Host.Run(0.2f);
		say("Shadow under the character at y " + VerticalScrollScene.shadow.position.y.ToString("F1"));
		say("Script exceptions: " + Host.exceptionCount);
	}

	static void say(string line)
	{
		Console.WriteLine(line);
	}

	static string shown(bool isShown)
	{
		return isShown ? "shown" : "hidden";
	}

	/// <summary>
	/// Taps the first active button with that name, in the order FindObjectsOfType returns them. If
	/// none matches, nothing happens.
	/// </summary>
	static void click(string buttonName)
	{
		foreach (UIButton button in UnityEngine.Object.FindObjectsOfType<UIButton>())
		{
			if (button.name == buttonName && button.gameObject.activeInHierarchy)
			{
				button.OnClick();
				return;
			}
		}
	}

	/// <summary>
	/// Returns the text of the first active toast in pool order, which is not necessarily the
	/// newest, or an empty string when none is active.
	/// </summary>
	static string lastToast()
	{
		foreach (GameObject toast in ToastMessenger.instance.messagePool.ObjectList)
		{
			if (toast.activeSelf) return toast.GetComponent<UILabel>().text;
		}
		return "";
	}

	static bool isAlive(Monster m)
	{
		// A monster counts as alive only if it is active, still on the collision layer, and its
		// sprite alpha is above 0.5. A faded or layer-changed monster counts as dead.
		return m.gameObject.activeInHierarchy && m.gameObject.layer == Scenes.LAYER_COLLISION && m.sprite.color.a > 0.5f;
	}

	static int aliveMonsters()
	{
		int count = 0;
		foreach (Monster m in UnityEngine.Object.FindObjectsOfType<Monster>())
		{
			if (isAlive(m)) count++;
		}
		return count;
	}

	static int groupWarnings()
	{
		int count = 0;
		// Counts active warnings across every group in the static list.
		foreach (MonsterGroup group in InGameScene.groups)
		{
			foreach (GameObject warning in group.warning)
			{
				if (warning.activeInHierarchy) count++;
			}
		}
		return count;
	}

	/// The alive monster nearest to the player, one that dies in one hit first, within a dash's reach
	/// when one is asked.
	static Monster pickTarget(float beyond = 0)
	{
		Vector2 player = InGameScene.samurai.transform.position;
		Monster best = null;
		float bestCost = float.MaxValue;
		foreach (Monster m in UnityEngine.Object.FindObjectsOfType<Monster>())
		{
			float distance = Vector2.Distance(player, m.transform.position);
			// Each extra point of health adds 10 to the cost. For example, a health-1 monster 8
			// away costs 8, while a health-2 monster 3 away costs 13, so the farther one wins.
			float cost = distance + (m.health - 1) * 10f;
			// With beyond above 0, only distances from beyond up to 13 are accepted; with beyond
			// 0, any distance is.
			if (isAlive(m) && distance >= beyond && (beyond == 0 || distance < 13f) && cost < bestCost)
			{
				best = m;
				bestCost = cost;
			}
		}
		// If a minimum distance was asked for and nothing qualified, it retries with no limit. The
		// result is null only when no monster is alive.
		return beyond > 0 && best == null ? pickTarget() : best;
	}

	/// Lands where the slash reaches the monster after its approach during the dash; a monster too
	/// near for that is dashed away from instead.
	static void slashAt(Monster target)
	{
		Vector2 player = InGameScene.samurai.transform.position;
		Vector2 toTarget = (Vector2)target.transform.position - player;
		Vector2 land;
		if (toTarget.magnitude < 6.5f)
		{
			// A near monster is dashed away from by 5 units. If that lands past x 7 or y 13, the
			// samurai goes 5 units toward the origin instead; at the origin, normalized is zero
			// and he stays put.
			land = player - toTarget.normalized * 5f;
			if (Mathf.Abs(land.x) > 7f || Mathf.Abs(land.y) > 13f) land = player - player.normalized * 5f;
		}
		else
		{
			// The slash reaches 0.32 units a unit of dash, plus half a unit.
			float dash = (toTarget.magnitude - 0.1f) / (1f + target.speed / 30f + 0.322f);
			land = player + toTarget.normalized * Mathf.Min(9f, dash);
		}
		aimAndRelease(land);
		waitForTurnEnd();
	}

	static void dashInto(Monster target)
	{
		Vector2 player = InGameScene.samurai.transform.position;
		Vector2 toTarget = (Vector2)target.transform.position - player;
		// Aims 2 units past the target, capped at 9. For example, a target 5 away gives a dash of
		// 7.
		aimAndRelease(player + toTarget.normalized * Mathf.Min(9f, toTarget.magnitude + 2f));
		waitForTurnEnd();
	}

	static void waitForTurnEnd()
	{
		// Steps until the touch pad reports the command ended or the samurai dies, for at most 600
		// steps, then 2 more.
		for (int i = 0; i < 600 && !InGameScene.samurai.touchPad.isCommandEnd && !InGameScene.samurai.isDead; i++) Host.Step();
		Host.Step(2);
	}

	/// A touch at the screen centre dragged opposite the aim, as far as the wanted dash, then lifted.
	static void aimAndRelease(Vector2 worldTarget)
	{
		Vector2 player = InGameScene.samurai.transform.position;
		Vector2 down = new Vector2(Screen.width / 2f, Screen.height / 2f);
		// The drag goes opposite the aim, with 9 world units mapping to 430 pixels. For example, a
		// target 4.5 units to the right drags 215 pixels left of centre.
		Vector2 drag = down - (worldTarget - player) / 9f * 430f;
		GameObject panel = InGameScene.touchPanel.gameObject;
		// Down, drag and up all use pointer id 0, with a step between each so each event is seen
		// in its own frame.
		Host.PointerDown(panel, new PointerEventData { pointerId = 0, position = down });
		Host.Step();
		Host.Drag(panel, new PointerEventData { pointerId = 0, position = drag });
		Host.Step();
		Host.PointerUp(panel, new PointerEventData { pointerId = 0, position = drag });
	}
}
