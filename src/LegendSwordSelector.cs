/*
 * Selector for a legendary sword. It matches KarlSelector, and also shows an in-app purchase
 * button only while the sword is not owned.
 */
using UnityEngine;

public class LegendSwordSelector : CharacterSelector 
{
	public GameObject[] lockIcon;
	public GameObject selectBalloon;
	public GameObject selectLight;
	public UILabel description;
	public GameObject buyInappButton;

	public override void update ()
	{
		for (int i = 0; i < lockIcon.Length; i++) {
			lockIcon[i].SetActive (!isHave ());
		}
		selectBalloon.SetActive( isThisCurrentCharacter() );
		selectLight.SetActive( isThisCurrentCharacter() );

		// Ownership switches both the description dimming and the buy button together.
		if (!isHave ()) {
			description.alpha = 0.3f;
			buyInappButton.SetActive (true);
		} else {
			description.alpha = 1;
			buyInappButton.SetActive (false);
		}
	}

	protected override void onSelectSuccess ()
	{
		selectBalloon.SetActive (true);
		selectLight.SetActive (true);
		SoundManager.instance.playEffect ("changeSword", false, false);
	}

	protected override void onSelectFail ()
	{
		ToastMessenger.instance.toast ("Don't have", " ");
	}
}
