using UnityEngine;

/// <summary>
/// A one-time shield. It absorbs hits for duration seconds, then is used up and hands on to
/// onSheildSkillEnd.
/// </summary>
public class Sheild : MonoBehaviour
{
	public bool isSheildable;
	public bool isSheilding;
	public float duration = 2f;
	public EventDelegate onSheildSkillEnd;

	public void useShieldSkill() {
		isSheilding = true;
		Invoke ("endSheild", duration);
	}

	private void endSheild() {
		isSheilding = false;
		isSheildable = false;
		onSheildSkillEnd.Execute ();
	}
}
