// Replacement for the QbRollingNumbers plug-in: each shown number rolls toward the value it was last
// moved to, written to its label. Own code, written from its callers.
using UnityEngine;

public class QbRollingNumbers : MonoBehaviour
{
	public UILabel[] numberLabels;
	public float rollSpeed = 8f;

	long[] shown = new long[0];
	long[] targets = new long[0];

	public void MoveToTime(int index, long value)
	{
		if (index >= targets.Length)
		{
			System.Array.Resize(ref shown, index + 1);
			System.Array.Resize(ref targets, index + 1);
		}
		targets[index] = value;
	}

	void Update()
	{
		for (int i = 0; i < targets.Length; i++)
		{
			long gap = targets[i] - shown[i];
			if (gap == 0) continue;
			long step = (long)(gap * Mathf.Clamp01(rollSpeed * Time.unscaledDeltaTime));
			shown[i] += step != 0 ? step : System.Math.Sign(gap);
			if (i < numberLabels.Length) numberLabels[i].text = shown[i].ToString();
		}
	}
}
