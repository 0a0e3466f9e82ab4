/*
 * Three static builders make the menu scenes in code: the lobby, the character scroll and the
 * sword shop. Each one sets up the camera and a UI root, creates objects with their components,
 * and wires buttons to handler methods by name. It keeps static references to the parts that
 * Program taps and reads. The lobby links coin and best-score labels to their managers, builds the
 * rate, quit and hidden-sword dialogs, and pools falling petals. The character scroll makes one
 * grid item per character entry. The shop makes one selector and purchaser per legend sword, all
 * refreshed through one shared UI sender.
 */
using EZObjectPools;
using UnityEngine;
using static Scenes;

/// <summary>
/// The lobby: BGM, saved coins and best score, the start, shop, character, rate, facebook, rank and
/// achievement buttons, the rate, quit and hidden-sword dialogs, and falling petals.
/// </summary>
public static class LobbyScene
{
	/// <summary>
	/// Assigned on each build and read from outside, for example by Program tapping startButton,
	/// shopButton and characterButton and reading the two labels.
	/// </summary>
	public static lobbyEventHandler lobby;
	public static UILabel coinLabel;
	public static UILabel bestScoreLabel;
	public static UIButton startButton;
	public static UIButton shopButton;
	public static UIButton characterButton;
	public static UIButton hiddenButton;
	public static DialogManager rateDialog;
	public static QuitDialogEventHandler quitDialog;

	public static void build()
	{
		camera();
		Transform root = uiRoot();
		SoundManager sounds = soundManager("lobby", "getCoin");

		// The coin manager shows coins on this label.
		coinLabel = label("Coin", root);
		CoinManager coins = add<CoinManager>(obj("CoinManager"));
		coins.displayedLabels = new UILabel[] { coinLabel };

		bestScoreLabel = label("BestScore", root);
		GameObject sync = obj("ScoreSyncronizer");
		ScoreSyncronizer syncronizer = add<ScoreSyncronizer>(sync);
		syncronizer.bestScore = bestScoreLabel;
		syncronizer.syncTicker = add<TimeTicker>(sync);
		// Each tick of the ticker refreshes the best score label.
		syncronizer.syncTicker.onTick = new EventDelegate[] { call(syncronizer, "syncBestScore") };

		GameObject fade = ui("Fade", root);
		TweenAlpha fadeOut = add<TweenAlpha>(fade);
		// The fade starts at alpha 0 and stays switched off until the scene animation plays it as
		// its fade-out. The sprite also starts at alpha 0, so nothing covers the lobby before
		// that.
		fadeOut.from = 0;
		fadeOut.enabled = false;
		add<UISprite>(fade).alpha = 0;
		SceneAnimationManager sceneAnim = add<SceneAnimationManager>(obj("SceneAnimation"));
		sceneAnim.sceneFadeOut = new UITweener[] { fadeOut };

		GameObject rateGo = ui("RateDialog", root, false);
		rateDialog = add<DialogManager>(rateGo);
		// The rate dialog's DialogManager and its handler sit on the same object, and the handler
		// is handed that manager.
		RateDialogEventHandler rate = add<RateDialogEventHandler>(rateGo);
		rate.dialogManager = rateDialog;
		button("Rate", rateGo.transform, call(rate, "goToRate"));
		button("Cancel", rateGo.transform, call(rate, "cancel"));

		GameObject quitGo = ui("QuitDialog", root, false);
		quitDialog = add<QuitDialogEventHandler>(quitGo);
		quitDialog.dialogManager = add<DialogManager>(quitGo);
		// The coin manager's saveData runs before the game quits.
		quitDialog.onBeforeQuit = call(coins, "saveData");

		GameObject hiddenGo = ui("HiddenSwordDialog", root, false);
		SamuraiHiddenSword hidden = add<SamuraiHiddenSword>(obj("HiddenSword"));
		// Index 24 is the sword given for finding the hidden object.
		hidden.hiddenSwordIndex = 24;
		hidden.getHiddenDialog = add<DialogManager>(hiddenGo);
		add<HiddenItemDialogEventHandler>(hiddenGo);
		// Close hides the hidden-sword dialog through its DialogManager.
		button("Close", hiddenGo.transform, call(hidden.getHiddenDialog, "hide"));

		lobby = add<lobbyEventHandler>(obj("Lobby"));
		lobby.hiddenDialog = hiddenGo;
		lobby.rateDialog = rateDialog;
		lobby.rateOrFacebook = add<UISprite>(ui("RateOrFacebook", root));
		// The rate-or-facebook sprite switches between these two sprite names.
		lobby.rateSpriteName = "btn_rate";
		lobby.facebookSpriteName = "btn_facebook";
		lobby.sceneAnim = sceneAnim;
		lobby.bgm = sounds.bgmAudioSource.clip;

		// The first visual guide points at the shop; opening the shop finishes it.
		GameObject guideGo = ui("ShopGuide", root);
		VisualGuide shopGuide = add<VisualGuide>(guideGo);
		// The shop's magic-tab guide uses the same "didVisualGuide" key with sequence 1, so the
		// guides share one saved progress value.
		shopGuide.prefName = "didVisualGuide";
		shopGuide.showOnAwake = true;

		startButton = button("Start", root, call(lobby, "goInGameScene"));
		// doneGuide runs before goMagicChange, so the guide is marked done before the lobby leaves
		// for the shop.
		shopButton = button("Shop", root, call(shopGuide, "doneGuide"), call(lobby, "goMagicChange"));
		characterButton = button("Character", root, call(lobby, "goCharacterChange"));
		hiddenButton = button("SamuraiImage", root, call(hidden, "clickHiddenObject"));
		button("RateOrFacebook", root, call(lobby, "goRateOrFacebook"));
		button("Facebook", root, call(lobby, "goFacebook"));
		button("Rank", root, call(lobby, "showRank"));
		button("Achievement", root, call(lobby, "showAchievement"));
		// Quit only shows the dialog; the yes and no buttons inside it quit or cancel.
		button("Quit", root, call(quitDialog.dialogManager, "show"));
		button("QuitYes", quitGo.transform, call(quitDialog, "quitGame"));
		button("QuitNo", quitGo.transform, call(quitDialog, "cancel"));

		CherryBlossomMaker petals = add<CherryBlossomMaker>(obj("CherryBlossomMaker"));
		// Eight petals are pooled, and each one hides itself when its position tween finishes.
		petals.CherryBlossomPool = new EZObjectPool[] { pool("Petals", null, 8, parent => {
			GameObject petal = obj("Petal", parent);
			hideWhenDone(add<TweenPosition>(petal));
			return petal;
		}) };
		// Petals start at x -9 to 9 and y 16 to 17 and end at x -12 to 6 and y -17 to -16. They
		// are scaled 0.5 to 1 on each axis, take 6 seconds, and 3 are made at first.
		petals.minFromXPosition = -9;
		petals.maxFromXPosition = 9;
		petals.minFromYPosition = 16;
		petals.maxFromYPosition = 17;
		petals.minToXPosition = -12;
		petals.maxToXPosition = 6;
		petals.minToYPosition = -17;
		petals.maxToYPosition = -16;
		petals.minScaleX = 0.5f;
		petals.maxScaleX = 1;
		petals.minScaleY = 0.5f;
		petals.maxScaleY = 1;
		petals.duration = 6;
		petals.numOfInitMake = 3;
	}
}

/// <summary>
/// The character scroll: the characters centred by a drag, their name and type, the select button and
/// the shadow under the shown character.
/// </summary>
public static class VerticalScrollScene
{
	public static ScrollViewManager scroll;
	public static GameObject[] items;
	public static SpriteRenderer character;
	public static Transform shadow;

	public static void build()
	{
		camera();
		Transform root = uiRoot();
		CharacterData data = add<CharacterData>(obj("CharacterData"));
		// There are three characters, one of each type. The colour fields below give each type's
		// colour: white for normal, a violet for unique and a gold for legend.
		data.infos = new Character[] {
			new Character { characterName = "Kenshin", sprite = art("kenshin"), type = CharacterType.NORMAL },
			new Character { characterName = "Musashi", sprite = art("musashi"), type = CharacterType.UNIQUE },
			new Character { characterName = "Karl", sprite = art("karl"), type = CharacterType.LEGEND }
		};
		data.normal = Color.white;
		data.unique = new Color(0.6f, 0.3f, 1f);
		data.legend = new Color(1f, 0.8f, 0f);

		GameObject grid = ui("Grid", root);
		scroll = add<ScrollViewManager>(obj("ScrollViewManager"));
		scroll.uiCenterOnChild = add<UICenterOnChild>(grid);
		scroll.chracterName = label("Name", root);
		scroll.chracterType = label("Type", root);
		scroll.selectButton = button("Select", root);
		// The items array and characterSprites are both sized from infos, so there is one grid
		// item and one sprite slot per character.
		items = new GameObject[data.infos.Length];
		scroll.characterSprites = new UISprite[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = ui("Item" + i, grid.transform);
			// Items go down the grid 400 apart: y 0, -400 and -800 for the three characters.
			items[i].transform.localPosition = new Vector3(0, -400 * i, 0);
			scroll.characterSprites[i] = add<UISprite>(ui("CharacterSprite", items[i].transform));
			// Each item has a Float child with a position tween that starts switched off.
			add<TweenPosition>(ui("Float", items[i].transform)).enabled = false;
		}

		GameObject shown = obj("Character");
		character = add<SpriteRenderer>(shown);
		GameObject shadowGo = obj("Shadow", shown.transform);
		shadow = shadowGo.transform;
		add<SpriteRenderer>(shadowGo);
		// The shadow is a child of the shown character. ShadowMaker gets both transforms, and
		// Program reads the shadow's y position after a short run.
		ShadowMaker maker = add<ShadowMaker>(shadowGo);
		maker.thisTrans = shown.transform;
		maker.shadowTrans = shadow;

		GameObject ground = obj("Ground");
		ground.layer = LAYER_COLLISION;
		// A 20 by 1 box collider on the collision layer at y -8 serves as ground under the
		// character.
		ground.transform.position = new Vector3(0, -8, 0);
		add<BoxCollider2D>(ground).size = new Vector2(20, 1);
	}
}

/// <summary>
/// The sword shop: tabs, the option panel, the inventory with the gacha and the legend panel, the Karl
/// and legend sword selectors with their purchase buttons, toasts and the free-gacha countdown.
/// </summary>
public static class SelectMultiItemScene
{
	public static TabEventHandler tabs;
	public static InventoryEventHandler inventory;
	public static OptionShower option;
	public static KarlSelector karl;
	public static LegendSwordSelector[] legends;
	public static InAppPurchaser[] purchasers;
	public static VisualGuide magicGuide;
	public static TimeCountDown countDown;

	public static void build()
	{
		camera();
		Transform root = uiRoot();
		soundManager("shop", "changeSword");
		// The messenger is found by Program through ToastMessenger.instance to read the active
		// toast.
		ToastMessenger toaster = add<ToastMessenger>(obj("ToastMessenger"));
		// Its pool is its child, so the toasts are kept with the messenger across scenes.
		toaster.messagePool = pool("Toasts", toaster.transform, 4, parent => {
			GameObject toast = ui("Toast", parent);
			add<UILabel>(toast);
			// Each toast fades, then hides itself back into its pool.
			TweenAlpha fade = hideWhenDone(add<TweenAlpha>(toast));
			// Toasts fade to alpha 0, and the reseter resets that fade.
			fade.to = 0;
			add<TweenReseter>(toast).tweens = new UITweener[] { fade };
			return toast;
		});

		GameObject tabFade = ui("TabFade", root);
		add<UISprite>(tabFade);
		TweenAlpha fadeIn = add<TweenAlpha>(tabFade);
		// The tab fade starts at alpha 0 and waits switched off for the scene animation's
		// tabFadeIn.
		fadeIn.from = 0;
		fadeIn.enabled = false;
		SceneAnimationManager sceneAnim = add<SceneAnimationManager>(obj("SceneAnimation"));
		sceneAnim.tabFadeIn = new UITweener[] { fadeIn };

		GameObject optionGroup = ui("OptionGroup", root, false);
		option = add<OptionShower>(obj("OptionShower"));
		option.optionGroup = optionGroup;
		option.optionGroupAnim = add<OptionTweenReseter>(optionGroup);
		// The option panel does not play by itself when enabled. Its unfold tween grows from a y
		// scale of 0 and is run by the toggle through the reseter.
		option.optionGroupAnim.playForwardOnEnable = false;
		TweenScale unfold = add<TweenScale>(optionGroup);
		unfold.from = new Vector3(1, 0, 1);
		unfold.enabled = false;
		option.optionGroupAnim.tweens = new UITweener[] { unfold };
		button("Option", root, call(option, "toggle"));

		GameObject mainTab = ui("MainTab", root);
		GameObject magicTab = ui("SelectMagicTab", root, false);
		GameObject storeTab = ui("StoreTab", root, false);
		magicGuide = add<VisualGuide>(ui("MagicTabGuide", root));
		// This guide uses the same key as the lobby's shop guide, with sequence 1.
		magicGuide.sequence = 1;
		magicGuide.prefName = "didVisualGuide";
		magicGuide.showOnAwake = true;
		tabs = add<TabEventHandler>(obj("TabEventHandler"));
		tabs.mainTab = mainTab;
		tabs.selectMagicTab = magicTab;
		tabs.storeTab = storeTab;
		tabs.sceneAnim = sceneAnim;
		tabs.goMagicListTabGuide = magicGuide;
		tabs.optionShower = option;
		// The tab buttons are created with no action, and their click handlers are added right
		// after.
		tabs.home = button("HomeTab", root);
		tabs.home.onClick.Add(call(tabs, "showMainTab"));
		tabs.magics = button("MagicsTab", root);
		tabs.magics.onClick.Add(call(tabs, "showSelectMagicTab"));
		tabs.store = button("StoreTab", root);
		tabs.store.onClick.Add(call(tabs, "showStoreTab"));

		GameObject loadingGo = ui("Loading", root, false);
		add<Loading>(loadingGo);
		GameObject legendPanel = ui("LegendPanel", magicTab.transform);
		inventory = add<InventoryEventHandler>(obj("InventoryEventHandler"));
		inventory.loading = loadingGo;
		inventory.scrollView = add<UIScrollView>(legendPanel);
		inventory.gacha = ui("Gacha", storeTab.transform, false);
		// A gacha costs 3000.
		inventory.gachaPrice = 3000;
		inventory.legend = legendPanel;
		button("Gacha", storeTab.transform, call(inventory, "showGacha"));
		button("SpecialSword", magicTab.transform, call(inventory, "goSpecialSword"));
		button("Back", root, call(inventory, "backToHome"));
		GameObject freeGacha = ui("FreeGacha", storeTab.transform);
		countDown = add<TimeCountDown>(freeGacha);
		countDown.display = label("FreeGachaTime", storeTab.transform);
		// The free gacha counts down 7200 seconds, which is two hours.
		countDown.timeSec = 7200;
		// Added after the countdown, so that the countdown has read its saved pivot before the first tick.
		add<TimeTicker>(freeGacha).onTick = new EventDelegate[] { call(countDown, "displayTime") };

		// The three legend swords unlock Karl's sword, which has no buy button.
		EventSender updateUI = add<EventSender>(obj("UpdateUISender"));
		ThreeLegendChecker checker = add<ThreeLegendChecker>(obj("ThreeLegendChecker"));
		// These indexes must stay equal to legendIndexes below. The checker watches them, and
		// index 25 is Karl's swordIndex.
		checker.legendSwordIndexes = new int[] { 18, 19, 20 };
		checker.unlockSwordIndex = 25;
		int[] legendIndexes = { 18, 19, 20 };
		legends = new LegendSwordSelector[legendIndexes.Length];
		purchasers = new InAppPurchaser[legendIndexes.Length];
		for (int i = 0; i < legendIndexes.Length; i++)
		{
			GameObject item = ui("LegendSword" + legendIndexes[i], legendPanel.transform);
			legends[i] = add<LegendSwordSelector>(item);
			legends[i].swordIndex = legendIndexes[i];
			// The selector's lock, balloon, light and description fields are filled through out
			// parameters. swordIndex is set first because selectorParts reads it.
			selectorParts(legends[i], item, out legends[i].lockIcon, out legends[i].selectBalloon, out legends[i].selectLight, out legends[i].description);
			button("Select", item.transform, call(legends[i], "select"));
			GameObject buy = ui("BuyButton", item.transform);
			legends[i].buyInappButton = buy;
			purchasers[i] = add<InAppPurchaser>(buy);
			// Each purchaser keeps its slot i and a saved key such as "sword18", with achievement
			// slots 10, 11 and 12 for the three swords.
			purchasers[i].index = i;
			purchasers[i].prefName = "sword" + legendIndexes[i];
			purchasers[i].indexOfAchievementId = 10 + i;
			purchasers[i].loading = loadingGo;
			purchasers[i].updateUISender = updateUI;
			purchasers[i].legendUnlockChecker = checker;
			button("Buy", buy.transform, call(purchasers[i], "buy"));
			// A single update sender refreshes every selector, so a purchase updates all of them.
			updateUI.receivers.Add(call(legends[i], "update"));
		}
		GameObject karlItem = ui("KarlSword", legendPanel.transform);
		karl = add<KarlSelector>(karlItem);
		karl.swordIndex = 25;
		selectorParts(karl, karlItem, out karl.lockIcon, out karl.selectBalloon, out karl.selectLight, out karl.description);
		button("Select", karlItem.transform, call(karl, "select"));
		updateUI.receivers.Add(call(karl, "update"));
	}

	/// <summary>
	/// Builds a selector's common parts under item. The lock list has one icon. The description
	/// reads "sword " plus selector.swordIndex, for example "sword 18", so swordIndex must be set
	/// before the call.
	/// </summary>
	static void selectorParts(CharacterSelector selector, GameObject item, out GameObject[] lockIcon, out GameObject balloon, out GameObject light, out UILabel description)
	{
		lockIcon = new GameObject[] { ui("Lock", item.transform) };
		balloon = ui("SelectBalloon", item.transform);
		light = ui("SelectLight", item.transform);
		description = label("Description", item.transform, "sword " + selector.swordIndex);
	}
}
