/*
 * Shows a per-turn kill counter. Monsters call reportKill on each death, and onTurnChange shows
 * the count for the finished turn before zeroing it. The animation's end callback hides it again.
 */
using UnityEngine;

public class HitDisplayer : MonoBehaviour
{
	public UISprite sprite;
	public UILabel label;
	public GameObject displayGo;
	public Transform displayTrans;
	public TweenScale labelAnim;

	private int thisTurnKill;

	/// <summary>
	/// Kill count picks the style: 15 or more is red at scale 3, 7 to 14 is purple at scale 2, 1 to
	/// 6 is cyan at scale 1.4. Zero sets both colours to transparent and does not activate
	/// displayGo.
	/// </summary>
	public void display() {
		if (thisTurnKill >= 15) {
			displayGo.SetActive (true);
			label.color = TanUtil.getColorBaseFloat (240, 49, 49, 255);
			sprite.color = TanUtil.getColorBaseFloat (240, 49, 49, 255);
			labelAnim.to = new Vector3 (3f, 3f, 3f);
		}
		else if (thisTurnKill >= 7) {
			displayGo.SetActive (true);
			label.color = TanUtil.getColorBaseFloat (222, 98, 234, 255);
			sprite.color = TanUtil.getColorBaseFloat (222, 98, 234, 255);
			labelAnim.to = new Vector3 (2f, 2f, 2f);

		} else if (thisTurnKill.Equals (0 )) {
			label.color = TanUtil.getColorBaseFloat (0, 0, 0, 0);
			sprite.color = TanUtil.getColorBaseFloat (0, 0, 0, 0);
			labelAnim.to = new Vector3 (2f, 2f, 2f);
		} else {
			displayGo.SetActive (true);
			label.color = TanUtil.getColorBaseFloat (0, 227, 230, 255);
			sprite.color = TanUtil.getColorBaseFloat (0, 227, 230, 255);
			labelAnim.to = new Vector3 (1.4f, 1.4f, 1.4f);
		}
		label.text = thisTurnKill + " hit";
	}

	public void onTurnChange() {
		// display must come before the reset so that it shows the kill count of the turn that just
		// ended.
		display ();
		thisTurnKill = 0;
	}

	public void reportKill() {
		thisTurnKill++;
	}

	public void onAnimEnd() {
		displayGo.SetActive (false);
	}
}
