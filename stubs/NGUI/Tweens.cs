// Replacement for NGUI's tweens: UITweener advances a factor over its duration in real time while it is
// enabled, applies it through TweenPosition (local position), TweenScale (local scale) or TweenAlpha (the
// widget's alpha), and at the end turns off and runs onFinished. Own code, written from its callers.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;
	float direction = 1f;

	public float tweenFactor { get { return factor; } }

	public void PlayForward() { play(1f); }

	public void PlayReverse() { play(-1f); }

	/// Reverses the direction it plays in; forward when it rests at the start.
	public void Toggle() { play(factor > 0f ? -direction : 1f); }

	void play(float direction)
	{
		this.direction = direction;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction < 0f ? 1f : 0f;
		OnUpdate(factor);
	}

	void Update()
	{
		factor += duration > 0f ? Time.unscaledDeltaTime / duration * direction : direction;
		bool finished = direction > 0f ? factor >= 1f : factor <= 0f;
		factor = Mathf.Clamp01(factor);
		OnUpdate(factor);
		if (finished)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = from + (to - from) * factor;
	}
}
