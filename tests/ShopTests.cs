using System;
using UnityEngine;
using Xunit;
using static Scenes;
using S = SelectMultiItemScene;

public class ShopTests : GameTest
{
	/// <summary>
	/// Shortcut to the shared PrefManager singleton that tests use to seed and read saved values.
	/// </summary>
	static PrefManager pref { get { return PrefManager.instance; } }

	[Fact]
	public void score_rolls_best_is_kept_and_saved_and_labels_sync_prefs()
	{
		pref.setLongValue("bestScore", 5);
		load("InGame");
		ScoreManager score = ScoreManager.instance;
		// A best score of 5 is not beaten by this increase, so it stays 5.
		score.increaseScore(3);
		Assert.Equal(5, score.getBestScore());
		score.increaseSocre();
		// The score label and the best score are only checked after a second of host time. Once
		// the label reads 14, the best score rises from 5 to 14.
		Host.Run(1);
		Assert.Equal("14", score.scoreText.text);
		Assert.Equal(14, score.getBestScore());
		score.saveData();

		load("lobby");
		Assert.Equal("14", LobbyScene.bestScoreLabel.text);
		// Changing the pref does not update the label at once. It only shows 20 after more than a
		// second has passed.
		pref.setLongValue("bestScore", 20);
		Host.Run(1.1f);
		Assert.Equal("20", LobbyScene.bestScoreLabel.text);

		SyncPrefData sync = add<SyncPrefData>(obj("Sync"));
		// The synced value is checked on both labels: on B after one step for the long pref, and
		// on A for the int pref later.
		sync.displayer = new[] { label("A", null), label("B", null) };
		sync.dataType = DataType.Long;
		sync.prefName = "coin";
		sync.syncTicker = add<TimeTicker>(sync.gameObject);
		// The ticker's only tick handler is `syncronize`, so the labels refresh when the ticker
		// fires rather than when the pref is written.
		sync.syncTicker.onTick = new[] { call(sync, "syncronize") };
		pref.setLongValue("coin", 123456789);
		Host.Step();
		Assert.Equal("123456789", sync.displayer[1].text);
		sync.dataType = DataType.Int;
		sync.prefName = "didRate";
		pref.setIntValue("didRate", 3);
		Host.Run(1.1f);
		Assert.Equal("3", sync.displayer[0].text);
	}

	[Fact]
	public void shop_opens_tabs_after_the_guide_scrolls_gacha_loading_and_back()
	{
		load("lobby");
		LobbyScene.shopButton.OnClick();
		Host.Step();
		TabEventHandler tabs = S.tabs;
		// The option panel is opened first to show that switching tabs closes it.
		S.option.toggle();
		Assert.True(S.option.optionGroup.activeSelf && S.option.isShowing);
		tabs.magics.OnClick();
		Assert.True(tabs.selectMagicTab.activeSelf);
		Assert.False(tabs.mainTab.activeSelf || tabs.storeTab.activeSelf || S.option.isShowing);
		Assert.Equal("ui_btn_tab_blue", tabs.magics.normalSprite);
		Assert.Equal("ui_btn_tab_gray", tabs.home.normalSprite);
		Assert.False(S.magicGuide.gameObject.activeSelf);
		// Opening the shop and then the magics tab has moved the saved guide step to 2.
		Assert.Equal(2, pref.getIntValue("didVisualGuide"));
		Host.Run(3);
		Assert.Equal(2f, S.inventory.legend.transform.localPosition.y, 1);
		// The legend list is first expected to rest near y = 2. After four seconds this call
		// should have scrolled it to about 10050.
		S.inventory.goSpecialSword();
		Host.Run(4);
		Assert.Equal(10050f, S.inventory.legend.transform.localPosition.y, 0);

		tabs.store.OnClick();
		// The 3000 coins seeded here open the gacha and are still 3000 afterwards. The locked-tabs
		// test shows that 2999 does not open it.
		pref.setLongValue("coin", 3000);
		S.inventory.showGacha();
		Assert.True(S.inventory.gacha.activeSelf);
		Assert.Equal(3000, pref.getLongValue("coin"));
		S.inventory.showLoading();
		// The loading panel is still up at 1.9 s and gone by 2.1 s.
		Host.Run(1.9f);
		Assert.True(S.inventory.loading.activeSelf);
		Host.Run(0.2f);
		Assert.False(S.inventory.loading.activeSelf);
		S.inventory.backToHome();
		Host.Step();
		Assert.Equal("lobby", Application.loadedLevelName);
	}

	[Fact]
	public void owned_sword_selects_buy_asks_billing_and_paid_grants_and_unlocks()
	{
		pref.setIntValue("didVisualGuide", 2);
		pref.setIntValue("sword19", 1);
		pref.setIntValue("sword20", 1);
		pref.setIntValue("currentSword", 20);
		load("SelectMultiItem");
		S.tabs.magics.OnClick();
		LegendSwordSelector[] l = S.legends;
		// Sword 19 and sword 20 are owned and 20 is current, so l[1] and l[2] are unlocked and
		// only l[2] shows the balloon. l[0] is locked, dimmed to 0.3 alpha and offers the in-app
		// buy.
		Assert.True(l[0].lockIcon[0].activeSelf && l[0].buyInappButton.activeSelf);
		Assert.Equal(0.3f, l[0].description.alpha);
		Assert.False(l[1].lockIcon[0].activeSelf || l[1].buyInappButton.activeSelf || l[1].selectBalloon.activeSelf);
		Assert.True(l[2].selectBalloon.activeSelf && S.karl.lockIcon[0].activeSelf);

		l[1].select();
		Assert.Equal(19, pref.getIntValue("currentSword"));
		Assert.True(l[1].selectBalloon.activeSelf && l[1].selectLight.activeSelf);
		Assert.False(l[2].selectBalloon.activeSelf);
		Assert.Equal("changeSword", SoundManager.instance.effectAudioSource.oneShots[0].name);

		// This buy only sends request 0 and shows the loading panel. Nothing is granted until the
		// store answers.
		S.purchasers[0].buy();
		Assert.True(S.inventory.loading.activeSelf);
		Assert.Equal(new[] { 0 }, IapManager.Instance.requests);
		Assert.False(l[0].isHave());

		IapManager.Instance.answerPaidForTest();
		// The wait is longer than two seconds so that this second buy is not dropped as a repeat.
		// Because the answer is already paid, the sword is granted, achievement slot 10 reaches
		// 100, and with all three legends owned sword25 (Karl) unlocks.
		Host.Run(2.1f);
		S.purchasers[0].buy();
		Assert.True(l[0].isHave());
		Assert.Equal(100, SocialPlatformManager.Instance.achievements[10]);
		Assert.False(l[0].lockIcon[0].activeSelf || l[0].buyInappButton.activeSelf);
		Assert.Equal(1, pref.getIntValue("sword25"));
		Assert.False(S.karl.lockIcon[0].activeSelf);
	}

	[Fact]
	public void scroll_colours_by_unlock_centres_with_name_type_button_and_shadow()
	{
		pref.setIntValue("character0", 1);
		pref.setIntValue("character2", 1);
		pref.setIntValue("currentCharacter", 2);
		load("VerticalScroll");
		// The shadow starts at y = -5.2. The last check shows it stays at that height while
		// following the character's x.
		Assert.Equal(-5.2f, VerticalScrollScene.shadow.position.y, 3);
		ScrollViewManager scroll = VerticalScrollScene.scroll;
		GameObject[] items = VerticalScrollScene.items;
		// Characters 0 and 2 are owned and 1 is not, so sprite 0 is white and sprite 1 is black.
		Assert.Equal(Color.white, scroll.characterSprites[0].color);
		Assert.Equal(Color.black, scroll.characterSprites[1].color);
		scroll.uiCenterOnChild.CenterOn(items[0].transform);
		// The centred item is scaled to 1.3, and its name, type and select button describe it.
		Assert.Equal(1.3f, items[0].transform.localScale.x, 3);
		Assert.Equal("Kenshin NORMAL", scroll.chracterName.text + " " + scroll.chracterType.text);
		Assert.True(scroll.selectButton.gameObject.activeSelf);

		scroll.uiCenterOnChild.CenterOn(items[1].transform);
		// After recentring, the previous item drops back to scale 1 and its position tween stops.
		// The new centre starts its tween.
		Assert.Equal(1f, items[0].transform.localScale.x);
		Assert.False(items[0].GetComponentInChildren<TweenPosition>().enabled);
		Assert.True(items[1].GetComponentInChildren<TweenPosition>().enabled);
		// An unowned character shows `???` in the unique type colour and hides the select button.
		Assert.Equal("??? UNIQUE", scroll.chracterName.text + " " + scroll.chracterType.text);
		Assert.Equal(CharacterData.instance.unique, scroll.chracterType.color);
		Assert.False(scroll.selectButton.gameObject.activeSelf);

		// The shadow uses the sprite of the current character, index 2.
		Assert.Same(CharacterData.instance.infos[2].sprite, VerticalScrollScene.shadow.GetComponent<SpriteRenderer>().sprite);
		VerticalScrollScene.character.transform.position = new Vector3(3, 1, 0);
		Host.Run(0.2f);
		Assert.Equal(new Vector3(3, -5.2f, 0), VerticalScrollScene.shadow.position);
	}

	[Fact]
	public void hidden_sword_after_ten_clicks_shows_dialog_and_saves_sword()
	{
		load("lobby");
		// Nine clicks are one short of the ten the dialog needs.
		for (int i = 0; i < 9; i++) LobbyScene.hiddenButton.OnClick();
		Assert.False(LobbyScene.lobby.hiddenDialog.activeSelf);
		Assert.Equal(0, pref.getIntValue("sword24"));
		LobbyScene.hiddenButton.OnClick();
		Assert.True(LobbyScene.lobby.hiddenDialog.activeSelf);
		Assert.Equal(1, pref.getIntValue("sword24"));
		LobbyScene.lobby.hiddenDialog.GetComponentInChildren<UIButton>().OnClick();
		Assert.False(LobbyScene.lobby.hiddenDialog.activeSelf);
	}

	[Fact]
	public void guides_follow_the_saved_step_and_countdown_counts_from_the_pivot()
	{
		load("lobby");
		// The first VisualGuide found is the lobby's shop guide. Clicking the shop hides it and
		// saves step 1.
		VisualGuide shopGuide = UnityEngine.Object.FindObjectsOfType<VisualGuide>()[0];
		LobbyScene.shopButton.OnClick();
		Assert.False(shopGuide.gameObject.activeSelf);
		Assert.Equal(1, pref.getIntValue("didVisualGuide"));
		// The pivot is 1830 s old. With a two-hour length that leaves 7200 - 1830 = 5370 s, which
		// displays as 01:29:30.
		PlayerPrefs.SetString("pivotTime", DateTime.Now.AddSeconds(-1830).ToBinary().ToString());
		Host.Step();
		Assert.True(S.magicGuide.gameObject.activeSelf);
		// A guide hidden on awake shows when asked at its step.
		GameObject later = obj("LaterGuide", null, false);
		VisualGuide laterGuide = add<VisualGuide>(later);
		laterGuide.prefName = "didVisualGuide";
		laterGuide.sequence = 1;
		later.SetActive(true);
		// Activating the object does not keep it active, because this guide hides itself on awake.
		Assert.False(later.activeSelf);
		laterGuide.show();
		Assert.True(later.activeSelf);
		S.tabs.store.OnClick();
		Host.Step();
		Assert.Equal("01:29:30", S.countDown.display.text);
		S.countDown.display.text = "";
		Host.Run(1f);
		// The text is cleared so that only a fresh tick can refill it within a second.
		Assert.StartsWith("01:29:", S.countDown.display.text);

		// A pivot a day and an hour ago is past the two hours too.
		PlayerPrefs.SetString("pivotTime", DateTime.Now.AddHours(-25).ToBinary().ToString());
		Host.LoadScene("SelectMultiItem");
		S.tabs.store.OnClick();
		int zero = 0;
		// An overdue pivot fires onMeetZero once, restarts the display at 02:00:00 and saves a new
		// pivot close to now.
		S.countDown.onMeetZero = new EventDelegate(() => zero++);
		Host.Step();
		Assert.Equal(1, zero);
		Assert.Equal("02:00:00", S.countDown.display.text);
		long pivot = Convert.ToInt64(PlayerPrefs.GetString("pivotTime"));
		Assert.True((DateTime.Now - DateTime.FromBinary(pivot)).TotalSeconds < 5);

		// A length of 25.5 hours, 25 hours in, has half an hour left.
		PlayerPrefs.SetString("pivotTime", DateTime.Now.AddHours(-25).ToBinary().ToString());
		Host.LoadScene("SelectMultiItem");
		S.tabs.store.OnClick();
		// 91800 s is 25.5 hours, so a pivot 25 hours old leaves 1800 s, shown as 00:30:00.
		S.countDown.timeSec = 91800;
		Host.Step();
		Assert.Equal("00:30:00", S.countDown.display.text);
	}

	[Fact]
	public void Tabs_stay_locked_before_the_guide_and_gacha_needs_the_price()
	{
		load("SelectMultiItem");
		S.tabs.store.OnClick();
		// At guide step 0, the store tab stays shut and the main tab stays open.
		Assert.True(S.tabs.mainTab.activeSelf);
		Assert.False(S.tabs.storeTab.activeSelf || S.magicGuide.gameObject.activeSelf);
		S.magicGuide.doneGuide();
		// Calling doneGuide on the hidden guide does not move the saved step.
		Assert.Equal(0, pref.getIntValue("didVisualGuide"));
		pref.setLongValue("coin", 2999);
		S.inventory.showGacha();
		Assert.False(S.inventory.gacha.activeSelf);
	}

	[Fact]
	public void Unowned_sword_toasts_and_changes_nothing()
	{
		pref.setIntValue("currentSword", 5);
		load("SelectMultiItem");
		S.legends[0].select();
		S.karl.select();
		// Entry 1 of the toast pool is the toast from the Karl select, which comes after the one
		// for legends[0].
		Assert.Equal("Don't have", ToastMessenger.instance.messagePool.ObjectList[1].GetComponent<UILabel>().text);
		// Toasts fade back into their pool of four, so a fifth still comes.
		for (int i = 0; i < 3; i++)
		{
			Host.Run(0.5f);
			S.legends[0].select();
		}
		// With half a second between selects, three toasts are still showing at the end. The sword
		// stays 5 and no sound plays.
		Assert.Equal(3, ToastMessenger.instance.messagePool.ObjectList.FindAll(t => t.activeSelf).Count);
		Assert.Equal(5, pref.getIntValue("currentSword"));
		Assert.Empty(SoundManager.instance.effectAudioSource.oneShots);
	}

	[Fact]
	public void Second_buy_within_two_seconds_is_ignored()
	{
		load("SelectMultiItem");
		S.purchasers[1].buy();
		// A repeat at 1.9 s is dropped, and one at 2.1 s is sent again as request 1.
		Host.Run(1.9f);
		S.purchasers[1].buy();
		Assert.Equal(new[] { 1 }, IapManager.Instance.requests);
		Host.Run(0.2f);
		S.purchasers[1].buy();
		Assert.Equal(new[] { 1, 1 }, IapManager.Instance.requests);
	}

	[Fact]
	public void Karl_unlocks_only_when_all_three_legends_are_owned()
	{
		pref.setIntValue("sword18", 1);
		load("SelectMultiItem");
		IapManager.Instance.answerPaidForTest();
		// Because the paid answer is set before buying, each buy grants at once. One purchase
		// fills achievement slot 12 but leaves Karl locked until the next buy completes all three
		// legends.
		S.purchasers[2].buy();
		Assert.Equal(0, pref.getIntValue("sword25"));
		Assert.Equal(100, SocialPlatformManager.Instance.achievements[12]);
		S.purchasers[1].buy();
		Assert.Equal(1, pref.getIntValue("sword25"));
	}

	[Fact]
	public void Hidden_sword_is_given_once_also_after_reloading()
	{
		load("lobby");
		for (int i = 0; i < 10; i++) LobbyScene.hiddenButton.OnClick();
		LobbyScene.lobby.hiddenDialog.GetComponent<DialogManager>().hide();
		// Clearing the sword pref and clicking three more times, even across a reload, must not
		// give the sword a second time.
		pref.setIntValue("sword24", 0);
		for (int i = 0; i < 3; i++) LobbyScene.hiddenButton.OnClick();
		load("lobby");
		for (int i = 0; i < 10; i++) LobbyScene.hiddenButton.OnClick();
		Assert.False(LobbyScene.lobby.hiddenDialog.activeSelf);
		Assert.Equal(0, pref.getIntValue("sword24"));
	}

	[Fact]
	public void Item_click_listener_replaces_handlers_and_finds_items_by_name()
	{
		load("SelectMultiItem");
		GameObject go = obj("Items", null, false);
		ItemClickListener listener = add<ItemClickListener>(go);
		int old = 0;
		UIButton a = button("A", go.transform, new EventDelegate(() => old++));
		UIButton b = button("B", go.transform);
		listener.targetItem = new[] { a.gameObject, b.gameObject };
		// Enabling the listener replaces the buttons' click handlers, so A's original counter
		// never runs. B keeps a single handler whose parameter is B's own object.
		go.SetActive(true);
		a.OnClick();
		Assert.Equal(0, old);
		Assert.Same(b.gameObject, Assert.Single(b.onClick).parameters[0].value);
		// indexOf looks an item up by object or by name and returns its position in targetItem. It
		// returns -1 for anything not in the list, including the listener's own object.
		Assert.Equal(1, listener.indexOf(b.gameObject));
		Assert.Equal(0, listener.indexOf("A"));
		Assert.Equal(-1, listener.indexOf("C"));
		Assert.Equal(-1, listener.indexOf(go));
	}
}
