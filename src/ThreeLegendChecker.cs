using UnityEngine;

/// <summary>
/// Once the three legend swords are all owned, the sword they unlock is saved as owned too.
/// </summary>
public class ThreeLegendChecker : MonoBehaviour {

	public int[] legendSwordIndexes;
	public int unlockSwordIndex;

	public void checkUnlock() {
		for (int i = 0; i < legendSwordIndexes.Length; i++) {
			if (!PrefManager.instance.getIntValue("sword" + legendSwordIndexes[i]).Equals(1)) {
				return;
			}
		}
		PrefManager.instance.setIntValue("sword" + unlockSwordIndex, 1);
	}
}
