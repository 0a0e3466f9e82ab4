// Replacement for the NGUI widgets the game uses: UIWidget, UILabel, UISprite, UIButtonColor, UIButton,
// UISlider, UIScrollView, UICenterOnChild and SpringPanel. Nothing is drawn; the host clicks a button
// with OnClick and centres a child with CenterOn. Own code, written from its callers.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled
	}

	public Color defaultColor = Color.white;

	public State state { get; private set; }

	public void SetState(State state, bool instant) { this.state = state; }
}

public class UIButton : UIButtonColor
{
	public string normalSprite = "";
	public string hoverSprite = "";
	public string pressedSprite = "";
	public string disabledSprite = "";
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// What a tap on the button does.
	public void OnClick() { EventDelegate.Execute(onClick); }
}

public class UISlider : MonoBehaviour
{
	float sliderValue = 1f;

	public float value
	{
		get { return sliderValue; }
		set { sliderValue = Mathf.Clamp01(value); }
	}
}

public class UIScrollView : MonoBehaviour
{
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;

	public GameObject centeredObject { get; private set; }

	/// What a drag that comes to rest on this child does.
	public void CenterOn(Transform target)
	{
		centeredObject = target.gameObject;
		if (onCenter != null) onCenter(centeredObject);
	}
}

/// Springs a panel's local position to a target over real time, then turns itself off.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 next = Vector3.Lerp(transform.localPosition, target, 1f - Mathf.Exp(-strength * Time.unscaledDeltaTime));
		if ((next - target).sqrMagnitude < 0.0001f)
		{
			next = target;
			enabled = false;
		}
		transform.localPosition = next;
	}
}
