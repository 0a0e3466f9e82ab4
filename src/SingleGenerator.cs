using EZObjectPools;
using UnityEngine;

/// <summary>
/// Spawns one pooled monster from a random pool at a random point on the edge of the play area.
/// </summary>
public class SingleGenerator : MonoBehaviour
{
	private const float VALUE_BOUND_X = 9.1f;
	private const float VALUE_BOUND_Y = 15.1f;

	public EZObjectPool[] monsterPools;

	public void genMonster() {
		GameObject monster;
		// An exhausted pool spawns nothing.
		if (monsterPools [Random.Range (0, monsterPools.Length)].TryGetNextObject (randomEdgePos (), Quaternion.identity, out monster)) {
			monster.GetComponent<Monster> ().onSpwanEnd ();
		}
	}

	/// <summary>
	/// Half of the spawns are on the left or right edge, the others on the top or bottom edge.
	/// </summary>
	private Vector2 randomEdgePos() {
		float side = Random.Range (0, 2).Equals (0) ? -1 : 1;
		if (Random.Range (0, 2).Equals (0)) {
			return new Vector2 (side * VALUE_BOUND_X, Random.Range (-VALUE_BOUND_Y, VALUE_BOUND_Y));
		}
		return new Vector2 (Random.Range (-VALUE_BOUND_X, VALUE_BOUND_X), side * VALUE_BOUND_Y);
	}
}
