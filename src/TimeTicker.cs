using System.Collections;
using UnityEngine;

/// <summary>
/// Runs onTick at once and then every TickInterval seconds of scaled time.
/// </summary>
public class TimeTicker : MonoBehaviour {

	private const string TICK = "tick";

	public EventDelegate[] onTick;
	public float TickInterval = 1f;

	void Start() {
		start();
	}

	/// <summary>
	/// Starting again restarts the ticking, so a ticker started before its own Start does not tick
	/// twice.
	/// </summary>
	public void start() {
		StopCoroutine(TICK);
		StartCoroutine(TICK);
	}

	private IEnumerator tick() {
		WaitForSeconds wait = new WaitForSeconds(TickInterval);
		while (true) {
			for (int i = 0; i < onTick.Length; i++) {
				onTick[i].Execute();
			}
			yield return wait;
		}
	}
}
