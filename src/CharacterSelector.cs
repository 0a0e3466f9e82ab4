using UnityEngine;

/// <summary>
/// One sword of the shop. It is owned when "sword" plus its index is saved as 1; selecting an owned one
/// saves it as "currentSword" and refreshes the other selectors.
/// </summary>
public abstract class CharacterSelector : MonoBehaviour
{
	private const int HAVE = 1;

	public int swordIndex;

	protected virtual void OnEnable() {
		update ();
	}

	public bool isHave() {
		return PrefManager.instance.getIntValue ("sword" + swordIndex).Equals (HAVE);
	}

	public bool isThisCurrentCharacter() {
		return PrefManager.instance.getIntValue ("currentSword").Equals (swordIndex);
	}

	public void select() {
		if (isHave ()) {
			PrefManager.instance.setIntValue ("currentSword", swordIndex);
			onSelectSuccess ();
			refreshOthers ();
		} else {
			onSelectFail ();
		}
	}

	private void refreshOthers() {
		CharacterSelector[] selectors = FindObjectsOfType<CharacterSelector> ();
		for (int i = 0; i < selectors.Length; i++) {
			if (selectors [i] != this) {
				selectors [i].update ();
			}
		}
	}

	public abstract void update ();

	protected abstract void onSelectSuccess ();

	protected abstract void onSelectFail ();
}
