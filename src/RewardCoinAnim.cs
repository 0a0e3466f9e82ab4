/*
 * Holds a tween and a target point; both lifecycle hooks are empty.
 */
using UnityEngine;

public class RewardCoinAnim : MonoBehaviour {

	public TweenPosition moveAnim;
	public Vector2 moveTo;

	void Awake() {
	}

	void OnEnable() {
	}
}
