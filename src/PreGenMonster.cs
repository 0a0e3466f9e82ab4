/*
 * Fills the field at start: 0.2 seconds after Start, it schedules numOfMonster batches of four
 * single monsters.
 */
using EZObjectPools;
using UnityEngine;

public class PreGenMonster : MonoBehaviour
{
	public SingleGenerator singleMonsterGen;
	public int numOfMonster;
	public float interval;

	private void Start() {
		Invoke ("preGen", 0.2f);
	}

	public void preGen() {
		for (int i = 0; i < numOfMonster; i++) {
			// Batch i runs i * interval seconds later. For example, 3 batches at 0.5 run at 0, 0.5
			// and 1.0 seconds, giving 12 monsters.
			Invoke ("delyedGen", i * interval);
		}
	}

	private void delyedGen() {
		singleMonsterGen.genMonster ();
		singleMonsterGen.genMonster ();		
		singleMonsterGen.genMonster ();
		singleMonsterGen.genMonster ();
	}
}
