using UnityEngine;

public class SwordTrajectory : MonoBehaviour
{
	public bool isAttacking;
	public Sword sword;

	/// <summary>
	/// While attacking, deals the sword's damage to every monster that enters the trajectory.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other) {
		if (isAttacking && other.CompareTag ("Monster")) {
			other.GetComponent<Monster> ().hitted (sword.damage);
		}
	}
}
