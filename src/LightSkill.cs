/*
 * Applies the equipped sword's damage to anything tagged Monster that enters this skill's trigger.
 */
using UnityEngine;

public class LightSkill : Skill
{
	public Sword sword;

	private void OnTriggerEnter2D(Collider2D other) {
		if (other.CompareTag("Monster")) {
			other.GetComponent<Monster> ().hitted (sword.damage);
		}
	}
}
