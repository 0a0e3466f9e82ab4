/*
 * Holds a pooled pattern of monsters. While enabled it shows warnings with its monsters hidden,
 * activates them all on onSpawnEnd, and counts deaths to disable itself once none remain.
 */
using UnityEngine;

public class MonsterGroup : MonoBehaviour
{
	public GameObject[] monsters;
	public Monster[] monsterScript;
	public GameObject[] warning;

	private int aliveMonsters;
	private Vector3[] savedPos;

	/// <summary>
	/// Layout positions are captured once, before any monster has moved, so every reuse restores
	/// the original pattern.
	/// </summary>
	private void Awake() {
		aliveMonsters = monsters.Length;
		savedPos = new Vector3[aliveMonsters];
		savePos ();
	}

	private void savePos() {
		for (int i = 0; i < monsters.Length; i++) {
			savedPos [i] = monsters [i].transform.localPosition;
		}
	}

	/// <summary>
	/// Resets the alive count and positions, then hides every monster until onSpawnEnd.
	/// </summary>
	private void OnEnable() {
		TanUtil.setActive (warning, true);
		aliveMonsters = monsters.Length;
		loadPos ();
		setActiveFalseAllMonster ();
	}

	private void loadPos() {
		for (int i = 0; i < monsters.Length; i++) {
			monsters [i].transform.localPosition = savedPos [i];
		}
	}

	private void setActiveFalseAllMonster() {
		for (int i = 0; i < monsters.Length; i++) {
			monsters [i].SetActive (false);
		}
	}

	private void setActiveTrueAllMonster() {
		for (int i = 0; i < monsters.Length; i++) {
			monsters [i].SetActive (true);
		}
	}

	public void deactiveAMonster() {
		aliveMonsters--;
		// Once the last monster dies, the group is disabled 2 seconds later.
		if (aliveMonsters <= 0) {
			Invoke ("returnToPool", 2);
		}
	}

	private void returnToPool() {
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Monsters are activated first, so their OnEnable hiding runs before onSpwanEnd reveals them
	/// and starts tracking.
	/// </summary>
	public void onSpawnEnd() {
		setActiveTrueAllMonster ();
		TanUtil.setActive (warning, false);
		for (int i = 0; i < monsterScript.Length; i++) {
			monsterScript [i].onSpwanEnd ();
		}
	}
}
