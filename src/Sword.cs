using UnityEngine;

/// <summary>
/// The equipped sword: its damage and swing angle, the saved sword index, and the skill of a skill
/// sword.
/// </summary>
public class Sword : MonoBehaviour
{
	public int damage = 1;
	public float attackAngle = 90;
	public int currentSwordIndex;
	public Skill[] skills;

	private Transform thisTrans;
	private Vector3 originScale;
	private Animator animator;
	private Skill currentSkill;

	private void Awake() {
		thisTrans = transform;
		originScale = thisTrans.localScale;
		animator = GetComponent<Animator> ();
		currentSwordIndex = PrefManager.instance.getIntValue ("currentSword");
		for (int i = 0; i < skills.Length; i++) {
			if (skills [i].swordIndex.Equals (currentSwordIndex)) {
				currentSkill = skills [i];
			}
		}
	}

	public void playAttackAnim() {
		animator.Play ("anim_sword_attack");
	}

	public bool doSkillOn() {
		return currentSkill != null;
	}

	public void useSkill() {
		currentSkill.gameObject.SetActive (true);
		Invoke ("endSkill", currentSkill.duration);
	}

	private void endSkill() {
		currentSkill.gameObject.SetActive (false);
	}

	/// <summary>
	/// Undoes the scaling that aiming applies.
	/// </summary>
	public void returnOriginScale() {
		thisTrans.localScale = originScale;
	}
}
