/*
 * Builds the in-game round in code: it creates every object, attaches components, sets their
 * values and links them to each other, and keeps static references to the parts that Program
 * drives and reads. Monster pools are filled by factory lambdas. The single monsters they hold are
 * gathered into singles, and each single also gets an Orderer entry. Group patterns register
 * themselves in groups as they are made. The turn manager's onTurnChange gets four listeners, run
 * for the monster generator, hit display, guide offer and orderer in that order. Both static lists
 * are emptied at the start of build, so each build starts from fresh lists.
 */
using System.Collections.Generic;
using EZObjectPools;
using UnityEngine;
using static Scenes;

/// <summary>
/// The round: camera, game manager and windows, the samurai with his sword, trajectory, shield and
/// slow-motion sensor, the touch panel and pad, targeting, turns, monster pools and the HUD.
/// </summary>
public static class InGameScene
{
	/// <summary>
	/// Set by build and read afterwards from outside, for example by Program, which taps
	/// tutorialClose and rewardButton and polls samurai, turnManager and result.
	/// </summary>
	public static GameManager gameManager;
	public static TouchPanel touchPanel;
	public static Samurai samurai;
	public static TargetingSystem targeting;
	public static TurnManager turnManager;
	public static SamuraiResult result;
	public static HitDisplayer hitDisplayer;
	public static SamuraiResultEventHandler resultWindow;
	public static UIButton pauseButton;
	public static UIButton tutorialClose;
	public static UIButton rewardButton;
	/// <summary>
	/// Holds every Monster in the three single pools and every MonsterGroup made by group&lt;T&gt;.
	/// The Orderer loop and Program's groupWarnings walk these lists.
	/// </summary>
	public static List<Monster> singles = new List<Monster>();
	public static List<MonsterGroup> groups = new List<MonsterGroup>();

	public static void build()
	{
		// Emptied first so that another build does not keep monsters from an earlier build, which
		// would then get stale Orderer entries and be counted by groupWarnings.
		singles.Clear();
		groups.Clear();
		camera();
		Transform root = uiRoot();
		SoundManager sounds = soundManager("inGame", "baldo", "dead", "gameOver", "getCoin", "changeSword");

		GameObject managers = obj("GameManager");
		WindowManager windows = add<WindowManager>(managers);
		add<TimeEffector>(managers);
		add<ApplicationConfig>(managers).targetFrame = 60;
		gameManager = add<GameManager>(managers);
		gameManager.gameState = GameState.NONE;
		// GameManager takes the clip of this scene's BGM source, so the sound manager must be made
		// before this line.
		gameManager.bgm = sounds.bgmAudioSource.clip;
		gameManager.dummyEnemy = obj("DummyEnemy", null, false);

		GameObject turns = obj("TurnManager");
		turnManager = add<TurnManager>(turns);

		// The samurai and what he carries.
		GameObject player = obj("Samurai");
		player.tag = GlobalConstants.TAG_PLAYER;
		player.layer = LAYER_PLAYER;
		add<SpriteRenderer>(player).sprite = art("samurai");
		add<Animator>(player);
		add<CircleCollider2D>(player);
		// Move is added before Samurai so that the same Move can be handed to samurai.move below.
		Move playerMove = add<Move>(player);
		samurai = add<Samurai>(player);

		GameObject swordGo = obj("Sword", player.transform);
		add<Animator>(swordGo);
		Sword sword = add<Sword>(swordGo);
		GameObject lightGo = obj("LightSkill", player.transform, false);
		lightGo.layer = LAYER_SWORD;
		add<BoxCollider2D>(lightGo).size = new Vector2(3, 30);
		LightSkill light = add<LightSkill>(lightGo);
		light.sword = sword;
		// Index 18 is also the first legend sword index in SelectMultiItemScene, and the skill's
		// collider is a tall 3 by 30 box on the sword layer.
		light.swordIndex = 18;
		light.duration = 1.5f;
		// The sword's only skill is the light skill.
		sword.skills = new Skill[] { light };

		// This one trajectory object is shared: the targeting system gets it as swordTrajectory
		// and the samurai gets it as swordTrajectoryObj.
		GameObject trajectory = obj("SwordTrajectory", player.transform, false);
		trajectory.layer = LAYER_SWORD;
		add<CircleCollider2D>(trajectory);
		add<SwordTrajectory>(trajectory).sword = sword;

		GameObject sensor = obj("SlowMotionSensor", player.transform, false);
		sensor.layer = LAYER_SENSOR;
		// The sensor is a circle of radius 2.5 on its own sensor layer, centred on the player
		// because it is his child.
		add<CircleCollider2D>(sensor).radius = 2.5f;
		add<SlowMotionMaker>(sensor);

		GameObject baldo = obj("BaldoEffect", player.transform, false);
		TweenScale baldoSword = add<TweenScale>(obj("BaldoSwordEffect", player.transform));
		// The scale tween is switched off here and lasts 0.2 seconds once it runs.
		baldoSword.enabled = false;
		baldoSword.duration = 0.2f;
		Sheild sheild = add<Sheild>(obj("Sheild", player.transform));
		// The shield starts ready; Program reads this flag before each dash to know whether a
		// contact should be absorbed.
		sheild.isSheildable = true;

		// Aiming.
		GameObject guidePlayer = obj("GuidePlayer", null, false);
		GameObject guideTrajectory = obj("GuideTrajectory", guidePlayer.transform);
		SpriteRenderer guideSprite = add<SpriteRenderer>(guideTrajectory);
		LineRender line = add<LineRender>(obj("GuideLine"));
		// The guide line draws with a blank 1 by 1 texture on the UI layer.
		line.texture = new Texture2D(1, 1);
		line.layerName = "UI";
		targeting = add<TargetingSystem>(obj("TargetingSystem"));
		targeting.player = samurai;
		targeting.guideLine = line;
		targeting.guidePlayer = guidePlayer;
		targeting.guideTrajectory = guideTrajectory;
		targeting.swordTrajectory = trajectory;
		targeting.swordTrans = swordGo.transform;
		targeting.baldoEffectTrans = baldo.transform;

		// The touch panel fills the screen; the pad with its two circles shows where a touch began.
		GameObject panel = ui("TouchPanel", root);
		touchPanel = add<TouchPanel>(panel);
		GameObject pad = ui("TouchPad", panel.transform);
		add<UnityEngine.UI.Image>(ui("CenterCircle", pad.transform));
		add<UnityEngine.UI.Image>(ui("OutCircle", pad.transform));
		TouchPad touchPad = add<TouchPad>(pad);
		touchPad.player = samurai;
		touchPad.targetingSystem = targeting;
		touchPanel.touchPad = touchPad;
		// When the shield skill ends, the touch pad is told by name through an event delegate.
		sheild.onSheildSkillEnd = call(touchPad, "onSheildSkillEnd");

		// The samurai's links are set only after every part he refers to exists, including the
		// touch pad from the panel section.
		samurai.targetingSystem = targeting;
		samurai.move = playerMove;
		samurai.sword = sword;
		samurai.touchPad = touchPad;
		samurai.swordTrajectoryObj = trajectory;
		samurai.baldoEffect = baldo;
		samurai.baldoSwordEffect = baldoSword;
		samurai.turnManager = turnManager;
		samurai.slowMotionSensor = sensor;
		samurai.warningForMonster = obj("WarningForMonster", player.transform);
		samurai.shadow = obj("Shadow", player.transform);
		samurai.sheild = sheild;

		// HUD and results.
		UILabel scoreLabel = label("Score", root, "0");
		UILabel coinLabel = label("Coin", root, "0");
		GameObject collector = obj("ResultCollector");
		collector.tag = GlobalConstants.TAG_RESULT_COLLECTOR;
		result = add<SamuraiResult>(collector);
		// The ids "monster" and "coin" must match the ids used elsewhere: the result window's
		// leaderboard and coin ids, and Program's getScore calls. Each score also keeps its HUD
		// label in sync.
		result.scores = new ResultCollector.ScoreData[] {
			new ResultCollector.ScoreData { id = "monster", syncLabel = new UILabel[] { scoreLabel } },
			new ResultCollector.ScoreData { id = "coin", syncLabel = new UILabel[] { coinLabel } }
		};
		// Three tweens for the result: a scale on the score label, and a scale plus an alpha on
		// the coin label.
		result.anim = add<TweenScale>(scoreLabel.gameObject);
		result.anim2 = add<TweenScale>(coinLabel.gameObject);
		result.anim3 = add<TweenAlpha>(coinLabel.gameObject);
		result.totalCoin = label("TotalCoin", root, "0");

		GameObject hitGo = obj("HitDisplayer");
		hitGo.tag = GlobalConstants.TAG_HIT_DISPLAY;
		hitDisplayer = add<HitDisplayer>(hitGo);
		GameObject display = ui("HitDisplay", root, false);
		hitDisplayer.displayGo = display;
		hitDisplayer.displayTrans = display.transform;
		hitDisplayer.sprite = add<UISprite>(ui("HitSprite", display.transform));
		hitDisplayer.label = label("HitLabel", display.transform);
		// The hit label pops over 0.5 seconds. When the pop finishes, onAnimEnd is called, and the
		// TweenReseter on the display resets that same tween.
		hitDisplayer.labelAnim = add<TweenScale>(hitDisplayer.label.gameObject);
		hitDisplayer.labelAnim.duration = 0.5f;
		hitDisplayer.labelAnim.onFinished.Add(call(hitDisplayer, "onAnimEnd"));
		add<TweenReseter>(display).tweens = new UITweener[] { hitDisplayer.labelAnim };

		// Sparks grow, then hide themselves back into their pool.
		GameObject sparks = pool("SparkPool", null, 10, parent => {
			GameObject spark = obj("Spark", parent);
			TweenScale grow = hideWhenDone(add<TweenScale>(spark));
			grow.to = new Vector3(2, 2, 1);
			grow.duration = 0.3f;
			add<TweenReseter>(spark).tweens = new UITweener[] { grow };
			return spark;
		}).gameObject;
		sparks.tag = GlobalConstants.TAG_SPARK_MAKER;

		// Monsters: single pools by type, and group patterns from easy to hard.
		SingleGenerator singleGen = add<SingleGenerator>(obj("SingleGenerator"));
		// There are three single pools of 12, one each for NORMAL, SPEED and TANK monsters, and
		// each is made by monster<T> with its own component type.
		singleGen.monsterPools = new EZObjectPool[] {
			pool("NormalPool", null, 12, parent => monster<Monster>("Normal", parent, MonsterType.NORMAL)),
			pool("SpeedPool", null, 12, parent => monster<FastMonster>("Speed", parent, MonsterType.SPEED)),
			pool("TankPool", null, 12, parent => monster<TankMonster>("Tank", parent, MonsterType.TANK))
		};
		foreach (EZObjectPool p in singleGen.monsterPools)
		{
			// Only the objects the pools hold at this moment are collected; anything a pool makes
			// later is not in singles.
			foreach (GameObject go in p.ObjectList) singles.Add(go.GetComponent<Monster>());
		}
		PreGenMonster preGen = add<PreGenMonster>(obj("PreGenMonster"));
		preGen.singleMonsterGen = singleGen;
		// The pre-generator works on the single generator, with one monster and an interval of 1.
		preGen.numOfMonster = 1;
		preGen.interval = 1;

		GroupGenerator groupGen = add<GroupGenerator>(obj("GroupGenerator"));
		groupGen.playerTrans = player.transform;
		groupGen.turnManager = turnManager;
		groupGen.genPerTurn = 2;
		// The easy, normal and hard chances add up to 1.0 (0.5 + 0.35 + 0.15).
		groupGen.easyProb = 0.5f;
		groupGen.normalProb = 0.35f;
		groupGen.hardProb = 0.15f;
		// Each pattern lists x, y pairs. Easy is three NORMAL monsters at x -4, 0 and 4 on y 13.
		// Normal is three SPEED monsters along y -13. Hard is two TANK monsters at (-7, 8) and (7,
		// 8). Mixed is two monsters of type NORMAL at (-7, -8) and (7, -8). Each pool holds 3
		// groups.
		groupGen.easyGroupPools = new EZObjectPool[] { pool("EasyGroups", null, 3, parent => group<GroupMonster>(parent, MonsterType.NORMAL, -4, 13, 0, 13, 4, 13)) };
		groupGen.normalGroupPools = new EZObjectPool[] { pool("NormalGroups", null, 3, parent => group<GroupFastMonster>(parent, MonsterType.SPEED, -6, -13, 0, -13, 6, -13)) };
		groupGen.hardGroupPools = new EZObjectPool[] {
			pool("HardGroups", null, 3, parent => group<GroupTankMonster>(parent, MonsterType.TANK, -7, 8, 7, 8)),
			pool("MixedGroups", null, 3, parent => group<GroupNormalMonster>(parent, MonsterType.NORMAL, -7, -8, 7, -8))
		};

		MonsterGenerator generator = add<MonsterGenerator>(obj("MonsterGenerator"));
		// The group generation period is 3 for the main generator, which hands out work to the
		// single and group generators.
		generator.groupGenPeriod = 3;
		generator.turnManager = turnManager;
		generator.monsterSingle = singleGen;
		generator.monsterGroup = groupGen;

		GuideTrajectoryOffer offer = add<GuideTrajectoryOffer>(obj("GuideTrajectoryOffer"));
		offer.sprites = new SpriteRenderer[] { guideSprite };
		Orderer orderer = add<Orderer>(obj("Orderer"));
		// Only single monsters get an Orderer entry, keyed by instance id; monsters inside groups
		// get none.
		foreach (Monster m in singles)
		{
			orderer.enemyOrderList.Add(new Orderer.EnemyOrder { enemyID = m.GetInstanceID(), enemyTrans = m.transform, sprite = m.sprite });
		}
		// The listeners run in the order they are added: new monsters first, then the hit display,
		// the guide offer and finally sorting.
		turnManager.onTurnChange.Add(call(generator, "genMonster"));
		turnManager.onTurnChange.Add(call(hitDisplayer, "onTurnChange"));
		turnManager.onTurnChange.Add(call(offer, "onTurnChange"));
		turnManager.onTurnChange.Add(call(orderer, "onSortTime"));

		CoinManager coins = add<CoinManager>(obj("CoinManager"));
		// The saved coin total appears on a label separate from the round's Coin label.
		coins.displayedLabels = new UILabel[] { label("SavedCoin", root) };
		ScoreManager scores = add<ScoreManager>(obj("ScoreManager"));
		scores.scoreText = label("RollingScore", root, "0");
		scores.saver = add<Saver>(scores.gameObject);
		scores.scoreRolling = add<QbRollingNumbers>(scores.gameObject);
		scores.scoreRolling.numberLabels = new UILabel[] { scores.scoreText };
		LifeManager life = add<LifeManager>(obj("LifeManager"));
		life.lifeBar = add<UISlider>(ui("LifeBar", root));
		// When life reaches zero, the game manager's endGame runs.
		life.onLifeIsZero = call(gameManager, "endGame");

		// Windows.
		pauseButton = button("PauseButton", root, call(gameManager, "pauseGame"), call(touchPanel, "onUIOn"));
		// A single delegate instance, reused on several buttons, that returns input to the touch
		// panel when a window closes.
		EventDelegate uiOff = call(touchPanel, "onUIOff");

		GameObject tutorialGo = window("TutorialWindow", root, touchPanel);
		TutorialEventHandler tutorial = add<TutorialEventHandler>(tutorialGo);
		// Closing the tutorial first restores touch input, then hides the tutorial and shows the
		// pause window.
		tutorialClose = button("Close", tutorialGo.transform, uiOff, call(tutorial, "hideTutorialAndShowPause"));
		windows.tutorialWindow = tutorialGo;

		GameObject pauseGo = window("PauseWindow", root, touchPanel);
		PauseEventHandler pause = add<PauseEventHandler>(pauseGo);
		pause.soundOnSpriteName = "btn_sound_on";
		pause.soundOffSpriteName = "btn_sound_off";
		pause.bgmOnSpriteName = "btn_bgm_on";
		pause.bgmOffSpriteName = "btn_bgm_off";
		pause.effect = button("Effect", pauseGo.transform, call(pause, "toggleEffect"));
		pause.bgm = button("Bgm", pauseGo.transform, call(pause, "toggleBgm"));
		// Resume restores touch input before the pause handler resumes.
		button("Resume", pauseGo.transform, uiOff, call(pause, "resume"));
		button("Tutorial", pauseGo.transform, call(pause, "showTutorial"));
		button("Lobby", pauseGo.transform, call(pause, "goLobby"));
		windows.pauseWindow = pauseGo;

		GameObject resultGo = window("ResultWindow", root, touchPanel);
		resultWindow = add<SamuraiResultEventHandler>(resultGo);
		resultWindow.result = result;
		// These ids match the ScoreData ids set on the result above.
		resultWindow.reportLeaderBoardId = "monster";
		resultWindow.achievementGroupId = 1;
		resultWindow.coinResultCollectorId = "coin";
		resultWindow.scoreLabelRolling = label("Score", resultGo.transform);
		resultWindow.bestScoreLabel = label("BestScore", resultGo.transform);
		resultWindow.currentCoinLabel = label("CurrentCoin", resultGo.transform);
		resultWindow.earnCoin = label("EarnCoin", resultGo.transform);
		resultWindow.getRandomMultiplyCoin = label("Multiply", resultGo.transform);
		resultWindow.getRandomMultiplyCoinBallon = label("MultiplyBalloon", resultGo.transform);
		resultWindow.rewardLabel = label("Reward", resultGo.transform);
		resultWindow.textBaloon = ui("TextBalloon", resultGo.transform);
		// The reward button is kept both in a static field, which Program taps, and as the result
		// window's adsButton.
		rewardButton = button("RewardAd", resultGo.transform, call(resultWindow, "showRewardAd"));
		resultWindow.adsButton = rewardButton;
		button("Restart", resultGo.transform, call(resultWindow, "restart"));
		button("Home", resultGo.transform, call(resultWindow, "goHome"));
		button("Credit", resultGo.transform, call(resultWindow, "showCredit"));
		button("Rank", resultGo.transform, call(resultWindow, "showRank"));
		button("Achievement", resultGo.transform, call(resultWindow, "showAchievement"));
		// The reward animation sends coins flying to the coin label, where they go back to their pool.
		GameObject rewardAnim = ui("RewardAnim", resultGo.transform, false);
		RewardSomething reward = add<RewardSomething>(rewardAnim);
		// Between 3 and 6 coins fly, and the pool holds 6, which is the maximum.
		reward.minSomethingNum = 3;
		reward.maxSomethingNum = 6;
		reward.moveTargetUITrans = resultWindow.currentCoinLabel.transform;
		reward.rewardPool = pool("RewardCoins", root, 6, parent => {
			GameObject coin = ui("RewardCoin", parent);
			Move move = add<Move>(coin);
			move.onlyRunGameIdle = false;
			Quiter quiter = add<Quiter>(coin);
			quiter.target = coin;
			// When a coin's instant move ends, its Quiter is called on the coin itself.
			move.onInstantMoveEnd = call(quiter, "quit");
			return coin;
		});
		TweenReseter rewardPlay = add<TweenReseter>(rewardAnim);
		// Playing the reward animation forward starts playRewardAnimation.
		rewardPlay.onPlayForward = call(reward, "playRewardAnimation");
		resultWindow.rewardAnim = rewardAnim;
		windows.resultWindow = resultGo;

		GameObject creditGo = window("CreditWindow", root, touchPanel);
		// The credit Back button calls a CreditEventHandler that is created inline and kept
		// nowhere else.
		button("Back", creditGo.transform, call(add<CreditEventHandler>(creditGo), "hideCreditAndShowResult"));
		windows.creditWindow = creditGo;

		GameObject continueGo = window("ContinueWindow", root, touchPanel);
		OneMoreChanceEventHandler oneMore = add<OneMoreChanceEventHandler>(continueGo);
		// Watch restores touch input and then continues the game.
		button("Watch", continueGo.transform, uiOff, call(oneMore, "continueGame"));
		button("GiveUp", continueGo.transform, call(oneMore, "endGame"));
		// Restart here calls a separate ContinueEventHandler on the same window, not the
		// one-more-chance handler.
		button("Restart", continueGo.transform, call(add<ContinueEventHandler>(continueGo), "restartGame"));
		windows.continueWindow = continueGo;
	}

	/// <summary>
	/// Makes one monster: it is tagged "Monster", put on the collision layer, given a sprite looked
	/// up by its name, a circle collider, Move, and a rotating Body child, and then T. Its type and
	/// sprite are stored on T. Program's isAlive relies on that layer and that sprite, and the
	/// Orderer relies on the sprite.
	/// </summary>
	static GameObject monster<T>(string name, Transform parent, MonsterType type) where T : Monster
	{
		GameObject go = obj(name, parent);
		go.tag = "Monster";
		go.layer = LAYER_COLLISION;
		SpriteRenderer sprite = add<SpriteRenderer>(go);
		sprite.sprite = art(name);
		add<CircleCollider2D>(go);
		add<Move>(go);
		add<RotateAnim>(obj("Body", go.transform));
		T monster = add<T>(go);
		monster.type = type;
		monster.sprite = sprite;
		return go;
	}

	/// A group pattern: its monsters at the given x, y pairs, each with a warning at its place.
	static GameObject group<T>(Transform parent, MonsterType type, params float[] layout) where T : Monster
	{
		GameObject go = obj("Group", parent);
		MonsterGroup group = add<MonsterGroup>(go);
		// Each monster takes two values, and an odd trailing value is dropped. For example, 6
		// values give count 3, and 4 values give 2.
		int count = layout.Length / 2;
		group.monsters = new GameObject[count];
		group.monsterScript = new Monster[count];
		group.warning = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Pair i is layout[2i] and layout[2i+1], so pair 1 of the easy layout is (0, 13).
			Vector3 place = new Vector3(layout[2 * i], layout[2 * i + 1], 0);
			// The name is "Group" followed by the enum's name, for example "GroupTANK", and the
			// same string is passed to art.
			group.monsters[i] = monster<T>("Group" + type, go.transform, type);
			group.monsters[i].transform.localPosition = place;
			// GetComponent<Monster> finds the T added by monster<T>, since T derives from Monster.
			group.monsterScript[i] = group.monsters[i].GetComponent<Monster>();
			// Each monster gets a warning at its own local position; groupWarnings counts the
			// active ones.
			group.warning[i] = obj("Warning", go.transform);
			group.warning[i].transform.localPosition = place;
		}
		// The group is registered here, as it is made, whichever pool made it.
		groups.Add(group);
		return go;
	}
}
