using UnityEngine;

/// <summary>
/// On the sensor that is on only during a dash. A monster coming near slows time through TimeEffector
/// and its leaving brings time back; Time.timeScale follows TimeEffector while the sensor is on and the
/// game is not paused.
/// </summary>
public class SlowMotionMaker : MonoBehaviour
{
	public bool isPlayerDead;
	public float slowTimeScale = 0.2f;
	public float slowDuration = 0.1f;
	public float fastDuration = 0.1f;

	private void Update() {
		if (!GameManager.instance.gameState.Equals (GameState.PAUSE)) {
			Time.timeScale = TimeEffector.instance.TimeScale;
		}
	}

	private void OnDisable() {
		Time.timeScale = 1;
	}

	private void OnTriggerEnter2D(Collider2D other) {
		if (!isPlayerDead && other.CompareTag ("Monster")) {
			TimeEffector.instance.doSlowMotion (slowTimeScale, slowDuration);
		}
	}

	private void OnTriggerExit2D(Collider2D other) {
		if (!isPlayerDead && other.CompareTag ("Monster")) {
			TimeEffector.instance.doFastMotion (1, fastDuration);
		}
	}
}
