/*
 * Selector for the Karl character. update shows lock icons, description alpha and selection marks
 * from ownership and the current choice. Select callbacks play a sound or show a toast.
 */
using UnityEngine;

public class KarlSelector : CharacterSelector
{
	public GameObject[] lockIcon;
	public GameObject selectBalloon;
	public GameObject selectLight;
	public UILabel description;

	public override void update ()
	{
		for (int i = 0; i < lockIcon.Length; i++) {
			lockIcon[i].SetActive (!isHave ());
		}
		selectBalloon.SetActive( isThisCurrentCharacter() );
		selectLight.SetActive( isThisCurrentCharacter() );

		// Unowned entries are dimmed to 0.3 alpha.
		if (!isHave ()) {
			description.alpha = 0.3f;
		} else {
			description.alpha = 1;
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
