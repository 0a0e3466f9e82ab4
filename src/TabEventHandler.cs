/*
 * Switches between the main, magic-selection and store screens. Each show method fades in, closes
 * the options panel and hides all tabs. It then resets every button to the gray sprite, activates
 * its own tab and gives that tab's button the blue sprite. While the stored didVisualGuide value
 * is zero, every show call does nothing.
 */
using UnityEngine;
/// <summary>
/// 여러가지 팝업 X
/// 말 그대로 하나의 화면을 구성하는 하나의 컨퍼넌트 집합들 그룹
/// </summary>
public class TabEventHandler : MonoBehaviour {

	private const string FOCUS_ON = "ui_btn_tab_blue";
	private const string FOCUS_OFF = "ui_btn_tab_gray";

	public GameObject mainTab;
	public GameObject selectMagicTab;
	public GameObject storeTab;
	public SceneAnimationManager sceneAnim;
	public UIButton home;
	public UIButton magics;
	public UIButton store;
	public VisualGuide goMagicListTabGuide;
	public OptionShower optionShower;

	bool didVisualGuide;

	void Awake() {
		// The flag is read only once here and is never updated afterwards, so later preference
		// changes are not seen by this handler.
		didVisualGuide = PrefManager.instance.getIntValue("didVisualGuide").Equals(0)
			? false : true;
	}

	public void showMainTab() {
		if (!didVisualGuide) {
			return;
		}
		sceneAnim.fadeInTab();
		hideAll();
		mainTab.SetActive(true);
		home.normalSprite = FOCUS_ON;
	}

	public void showSelectMagicTab() {
		if (!didVisualGuide) {
			return;
		}
		// shopTab 처럼 계속 Hide를 하는 것이 아니기에
		goMagicListTabGuide.doneGuide();
		sceneAnim.fadeInTab();
		hideAll();
		selectMagicTab.SetActive(true);
		magics.normalSprite = FOCUS_ON;
	}

	public void showStoreTab() {
		if (!didVisualGuide) {
			return;
		}
		sceneAnim.fadeInTab();
		hideAll();
		storeTab.SetActive(true);
		store.normalSprite = FOCUS_ON;
	}

	void hideAll() {
		hideOption();
		eraseFocusAllTab();

		mainTab.SetActive(false);
		selectMagicTab.SetActive(false);
		storeTab.SetActive(false);
	}

	void eraseFocusAllTab() {
		home.normalSprite = FOCUS_OFF;
		magics.normalSprite = FOCUS_OFF;
		store.normalSprite = FOCUS_OFF;
	}

	void hideOption() {
		if (optionShower.isShowing) {
			optionShower.hide();
		}
	}
}
