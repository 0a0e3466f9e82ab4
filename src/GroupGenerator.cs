/*
 * Spawns monster groups on a turn cadence. Each genMonster call first releases the groups queued
 * by the previous call (onSpawnEnd). Then, once every genPerTurn calls, it picks a difficulty tier
 * by weighted draw and takes a random group from one of that tier's pools. A new group therefore
 * shows its warning until the next call activates its monsters. genPerTurn is rewritten from the
 * turn count and the equipped sword before each cycle.
 */
using System.Collections.Generic;
using EZObjectPools;
using UnityEngine;

public class GroupGenerator : MonoBehaviour
{
	private const int INDEX_EASY_PATTERN_GROUP = 0;
	private const int INDEX_NORMAL_PATTERN_GROUP = 1;
	private const int INDEX_HARD_PATTERN_GROUP = 2;

	private const float VALUE_BOUND_X = 9.1f; 
	private const float VALUE_BOUND_Y = 15.1f;

	public EZObjectPool[] easyGroupPools;
	public EZObjectPool[] normalGroupPools;
	public EZObjectPool[] hardGroupPools;
	public Transform playerTrans;
	public int genPerTurn;
	public TurnManager turnManager;

	public float easyProb;
	public float normalProb;
	public float hardProb;
	private int currentTurnPeriod;

	private float[] genKindProb;
	private List<MonsterGroup> lastMonsterGroup = new List<MonsterGroup>();

	private void Awake() {
		setGroupKindProb ();
	}

	/// <summary>
	/// Slot order must match the INDEX_*_PATTERN_GROUP constants. The weights are copied once in
	/// Awake, so later changes to easyProb/normalProb/hardProb have no effect.
	/// </summary>
	private void setGroupKindProb() {
		genKindProb = new float[3]; 
		genKindProb [INDEX_EASY_PATTERN_GROUP] = easyProb;
		genKindProb [INDEX_NORMAL_PATTERN_GROUP] = normalProb;
		genKindProb [INDEX_HARD_PATTERN_GROUP] = hardProb;
	}

	/// <summary>
	/// Legendary sword: turnStep = turn/200, e.g. turn 450 gives step 2 and genPerTurn 3; turn 900
	/// gives step 4 and falls to the else branch, so 2. Otherwise turnStep = turn/100, e.g. turn
	/// 250 gives step 2, case 1, and 6. Turns below 100 keep the current genPerTurn value.
	/// </summary>
	public void genMonster() {
		long turnStep;
		if(isCurrentSwordLegendary()) {
			turnStep = turnManager.getTurn () / 200;
			if (turnStep >=0 && turnStep <= 3) {
				switch(turnStep) {
				case 0:
					genPerTurn = 4;
					break;
				case 1:
					genPerTurn = 4;
					break;
				case 2:
					genPerTurn = 3;
					break;
				case 3:
					genPerTurn = 2;
					break;
				}
			} else if (turnManager.getTurn () > 100) {
				genPerTurn = 2;
			}		
		} else {
			turnStep = turnManager.getTurn () / 100;
			if (turnStep >=1 && turnStep <= 4) {
				switch(turnStep - 1) {
				case 0:
					genPerTurn = 7;
					break;
				case 1:
					genPerTurn = 6;
					break;
				case 2:
					genPerTurn = 5;
					break;
				case 3:
					genPerTurn = 4;
					break;
				}
			} else if (turnManager.getTurn () > 100) {
				genPerTurn = 3;
			}
		}

		// gen runs before warningForGen, so a group added in this call is not released until the
		// next call.
		currentTurnPeriod++;
		gen ();
		warningForGen ();
	}

	/// <summary>
	/// Sword indices 18 through 25 inclusive count as legendary; any other stored value does not.
	/// </summary>
	private bool isCurrentSwordLegendary() {
		int currentSwordIndex = PrefManager.instance.getIntValue ("currentSword");
		bool isLegendary = false;

		switch (currentSwordIndex) {
		case 18:
			isLegendary = true;
			break;
		case 19:
			isLegendary = true;
			break;
		case 21:
			isLegendary = true;
			break;
		case 22:
			isLegendary = true;
			break;
		case 20:
			isLegendary = true;
			break;
		case 23:
			isLegendary = true;
			break;
		case 24:
			isLegendary = true;
			break;
		case 25:
			isLegendary = true;
			break;
		default:
			isLegendary = false;
			break;
		}
		return isLegendary;
	}

	/// <summary>
	/// Activates every group queued last cycle, then empties the queue so each group is released
	/// only once.
	/// </summary>
	private void gen() {
		for (int i = 0; i < lastMonsterGroup.Count; i++) {
				lastMonsterGroup [i].onSpawnEnd ();
		}
		lastMonsterGroup.Clear ();
	}

	private void warningForGen() {
		// currentTurnPeriod counts calls since the last spawn; reaching genPerTurn spawns one
		// group and restarts the count.
		if (currentTurnPeriod >= genPerTurn) {
			randomGroupGenByProb ();
			currentTurnPeriod = 0;
		}
	}

	private void randomGroupGenByProb () {
		// The index returned for genKindProb chooses the tier; the pool inside that tier is
		// uniform, and the group is placed at the world origin.
		int result = TanUtil.indexOfGacha (genKindProb);
		switch (result) {
		case INDEX_EASY_PATTERN_GROUP:
			int randomPatternEasy = Random.Range (0, easyGroupPools.Length);
			GameObject monsterGroupEasy;
			easyGroupPools[randomPatternEasy].TryGetNextObject (Vector3.zero, Quaternion.identity, out monsterGroupEasy);
			lastMonsterGroup.Add (monsterGroupEasy.GetComponent<MonsterGroup>());
			break;
		case INDEX_NORMAL_PATTERN_GROUP:
			int randomPatternNormal = Random.Range (0, normalGroupPools.Length);
			GameObject monsterGroupNormal;
			normalGroupPools[randomPatternNormal].TryGetNextObject (Vector3.zero, Quaternion.identity, out monsterGroupNormal);	
			lastMonsterGroup.Add (monsterGroupNormal.GetComponent<MonsterGroup>());
			break;
		case INDEX_HARD_PATTERN_GROUP:
			int randomPatternHard = Random.Range (0, hardGroupPools.Length);
			GameObject monsterGroupHard;
			hardGroupPools[randomPatternHard].TryGetNextObject (Vector3.zero, Quaternion.identity, out monsterGroupHard);
			lastMonsterGroup.Add (monsterGroupHard.GetComponent<MonsterGroup>());
			break;
		}
	}
}
