/*
 * Stores the countdown's start in PlayerPrefs as a DateTime binary string, so it survives
 * restarts. Each displayTime call measures the time elapsed since that start. Once timeSec has
 * passed, it moves the start to now and fires onMeetZero. It then shows the remainder as HH:MM:SS.
 */
using UnityEngine;
using System;

/// <summary>
/// Counts down timeSec from a stored pivot time and restarts when timeSec seconds have elapsed.
/// </summary>
public class TimeCountDown : MonoBehaviour {

	private const string PREF_PIVOT_TIME = "pivotTime";
	private const string DEFAULT_TIME = "-8587121094985604498";
	public UILabel display;
	public int timeSec;
	public EventDelegate onMeetZero;

	DateTime oldDate;
	DateTime currentDate;
	TimeSpan difference;

	void Start() {
		if (string.IsNullOrEmpty(PlayerPrefs.GetString (PREF_PIVOT_TIME))) {
			PlayerPrefs.SetString (PREF_PIVOT_TIME, DEFAULT_TIME);
		}

		oldDate = DateTime.FromBinary(Convert.ToInt64 (PlayerPrefs.GetString (PREF_PIVOT_TIME)));

		displayTime();
	}

	public void displayTime() {
		ifCountDownMeetZeroThenReset();

		// Whole seconds elapsed. For 1 h 2 min 5 s this is 3725, so with timeSec 7200 the label
		// shows 00:57:55.
		int totalRestTime = difference.Days * 86400 + difference.Hours * 3600 + difference.Minutes * 60 + difference.Seconds;
		int result = timeSec - totalRestTime;
		int hours = result / 3600;
		int minutes = (result - hours * 3600) / 60;
		int seconds = result - minutes * 60 - hours * 3600;
		display.text = hours.ToString("D2") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2");
	}

	void ifCountDownMeetZeroThenReset() {
		currentDate = DateTime.Now;
		difference = currentDate.Subtract(oldDate);
		if(difference.TotalSeconds >= timeSec) {
			reset();
			if (null != onMeetZero) {
				onMeetZero.Execute();
			}
		}
	}

	public void reset() {
		long now = DateTime.Now.ToBinary();
		PlayerPrefs.SetString(PREF_PIVOT_TIME, now.ToString());
		oldDate = DateTime.FromBinary(now);
		difference = TimeSpan.Zero;
	}
}
