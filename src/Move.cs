using UnityEngine;

/// <summary>
/// Moves its object by chasing a target, by going to a point once, or straight along direction. With
/// onlyRunGameIdle on it moves only while the game state is idle.
/// </summary>
public class Move : MonoBehaviour
{
	public float speed;
	public Vector2 direction;
	public bool onlyRunGameIdle = true;
	public bool isInstantMove;
	public bool isTrackingTargetMove;
	public EventDelegate onInstantMoveEnd;

	private bool isStraightMove;
	private Transform thisTrans;
	private Transform trackingTrans;
	private Vector2 instantTarget;
	private float instantSpeed;
	private float delayedDuration;

	private void Awake() {
		thisTrans = transform;
	}

	public void trackingTarget(Transform target, float speed) {
		trackingTrans = target;
		this.speed = speed;
		isTrackingTargetMove = true;
	}

	/// <summary>
	/// Goes to the point instead of chasing, then runs onInstantMoveEnd once on arrival.
	/// </summary>
	public void moveInstantTarget(Vector2 target, float speed) {
		instantTarget = target;
		instantSpeed = speed;
		isTrackingTargetMove = false;
		isInstantMove = true;
	}

	/// <summary>
	/// The same after delay seconds, at the speed that arrives in duration seconds.
	/// </summary>
	public void moveInstantTargetAfter(Vector3 target, float delay, float duration) {
		instantTarget = target;
		delayedDuration = duration;
		Invoke ("startDelayedMove", delay);
	}

	private void startDelayedMove() {
		moveInstantTarget (instantTarget, Vector2.Distance (thisTrans.position, instantTarget) / delayedDuration);
	}

	public void move() {
		isStraightMove = true;
	}

	public void stopMove() {
		isInstantMove = false;
		isTrackingTargetMove = false;
		isStraightMove = false;
	}

	private void Update() {
		if (onlyRunGameIdle && !GameManager.instance.isGameStateIdle ()) {
			return;
		}

		if (isInstantMove) {
			thisTrans.position = Vector2.MoveTowards (thisTrans.position, instantTarget, instantSpeed * Time.deltaTime);
			if ((Vector2)thisTrans.position == instantTarget) {
				isInstantMove = false;
				if (onInstantMoveEnd != null) {
					onInstantMoveEnd.Execute ();
				}
			}
		} else if (isTrackingTargetMove) {
			thisTrans.position = Vector2.MoveTowards (thisTrans.position, trackingTrans.position, speed * Time.deltaTime);
		} else if (isStraightMove) {
			thisTrans.position = (Vector2)thisTrans.position + direction * speed * Time.deltaTime;
		}
	}
}
