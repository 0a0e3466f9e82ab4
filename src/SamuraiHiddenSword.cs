/*
 * Unlocks a hidden sword by storing 1 under "sword" plus hiddenSwordIndex, and shows a dialog.
 */
using UnityEngine;

public class SamuraiHiddenSword : HiddenItemManager
{
	public int hiddenSwordIndex;
	public DialogManager getHiddenDialog;

	protected override void onGetHiddenItem ()
	{
		getHiddenDialog.show ();
		PrefManager.instance.setIntValue ("sword" + hiddenSwordIndex, 1);
	}
}
