/*
 * Each call spawns one single monster per 100 turns plus one. It also spawns a group every
 * groupGenPeriod calls.
 */
using EZObjectPools;
using UnityEngine;

public class MonsterGenerator : MonoBehaviour
{
	public int groupGenPeriod;
	public TurnManager turnManager;
	public SingleGenerator monsterSingle;
	public GroupGenerator monsterGroup;

	private int turnCounter;

	private void Awake() {
		turnCounter = groupGenPeriod;
	}

	public void genMonster() {
		// For example, turn 250 gives 250/100 + 1 = 3 singles.
		for (int i = (int)(turnManager.getTurn() / 100) + 1; i > 0; i--) {
			monsterSingle.genMonster ();
		}
		turnCounter--;
		// turnCounter starts at groupGenPeriod, so the first group comes on the groupGenPeriod-th
		// call.
		if (turnCounter <= 0) {
			monsterGroup.genMonster ();
			turnCounter = groupGenPeriod;
		}
	}
}
