/*
 * Base pooled monster. Each activation resets stats by type, looks up scene objects by tag, and
 * waits idle until onSpwanEnd starts tracking the player. Hits lower health. Death spawns a spark,
 * awards score and coin, reports the kill, sends the body flying and deactivates the object after
 * returnToPoolSec. Knockback is an instant move whose end callback (knockbackEvent) resumes
 * tracking.
 */
using UnityEngine;
using EZCameraShake;
using EZObjectPools;

public class Monster : MonoBehaviour
{
	public const int VALUE_ORDER_IN_LAYER_IDLE = 12;
	public const int VALUE_ORDER_IN_LAYER_DEAD = 7;

	public MonsterType type;
	public int health;
	public float speed;
	public SpriteRenderer sprite;
	public EventDelegate knockbackEvent;

	protected Samurai player;
	protected Transform playerTrans;
	protected Transform thisTrans;
	protected ResultCollector result;
	protected Move move;
	protected RotateAnim rotateAnim;
	protected EZObjectPool sparkPool;
	protected HitDisplayer hitDisplayer;
	protected Rect worldBoundary;
	protected int collisionLayer;
	protected int defaultLayer;
	protected float returnToPoolSec = 0.6f;

	protected virtual void Awake() {
		thisTrans = transform;
		move = GetComponent<Move> ();
		collisionLayer = LayerMask.NameToLayer("Collision");
		defaultLayer = LayerMask.NameToLayer ("Default");
		// Bound to onKnockbackEnd by name; knockback hands it to move as the instant-move end
		// callback.
		knockbackEvent = new EventDelegate (this, "onKnockbackEnd");
		worldBoundary = TanUtil.getWorldBoundary (1);
	}

	/// <summary>
	/// Runs on every reuse from a pool: stats and references are refreshed, and the Collision layer
	/// and idle sort order undo what dead changed.
	/// </summary>
	protected virtual void OnEnable()
	{
		resetSpec ();
		resetRef ();
		stopMove ();
		gameObject.layer = collisionLayer;		
		sprite.sortingOrder = Monster.VALUE_ORDER_IN_LAYER_IDLE;
	}		

	public virtual void onSpwanEnd() {
		move.trackingTarget (playerTrans, speed);
	}

	/// <summary>
	/// Overwrites inspector values; a type not listed keeps its current health and speed.
	/// </summary>
	protected void resetSpec() {
		switch (type) {
		case MonsterType.NORMAL:
			health = 1;
			speed = 10;
			break;
		case MonsterType.SPEED:
			health = 1;
			speed = 16;
			break;
		case MonsterType.TANK:
			health = 2;
			speed = 8;
			break;
		}
	}

	protected virtual void resetRef() {
		GameObject playerObj = GameObject.FindGameObjectWithTag ("Player");
		player = playerObj.GetComponent<Samurai> ();
		playerTrans = playerObj.transform;
		result = GameObject.FindGameObjectWithTag ("ResultCollector").GetComponent<SamuraiResult>();
		rotateAnim = GetComponentInChildren<RotateAnim> ();
		sparkPool = GameObject.FindGameObjectWithTag ("SparkMaker").GetComponent<EZObjectPool> ();
		hitDisplayer = GameObject.FindGameObjectWithTag ("HitLabel").GetComponent<HitDisplayer> (); 
	}

	/// <summary>
	/// dead runs only when health lands exactly on 0. For example, a TANK at health 2 hit twice for
	/// 1 goes 2, 1, 0 and dies on the second hit.
	/// </summary>
	public virtual void hitted(int damage) {
		health -= damage;		
		if (health.Equals(0)) {
			dead ();
		}
	}

	/// <summary>
	/// Moving to the Default layer and a lower sort order takes the corpse out of collisions and
	/// draws it behind live monsters. Tracking is turned off before playDeadAnim sets a
	/// straight-line move.
	/// </summary>
	protected virtual void dead () {
		stopMove ();
		GameObject spark;
		sparkPool.TryGetNextObject (thisTrans.position, Quaternion.identity, out spark);		
		result.earnScore ("monster", 1);	
		result.earnScore ("coin", 1);
		hitDisplayer.reportKill ();
		sprite.sortingOrder = Monster.VALUE_ORDER_IN_LAYER_DEAD;
		gameObject.layer = defaultLayer;
		Invoker.InvokeDelayed (returnToPool, returnToPoolSec);
		CameraShaker.Instance.ShakeOnce (1.3f, 20, 0.1f, 0.2f);
		move.isTrackingTargetMove = false;
		playDeadAnim (); 
	}

	/// <summary>
	/// The direction is read from transform.up right after facing the player and before the
	/// rotation is reset. The body then moves at speed 25 with rotation animation active.
	/// </summary>
	protected virtual void playDeadAnim() {		
		headToPlayerDirection ();
		Vector2 dirVec = thisTrans.up;
		thisTrans.localRotation = Quaternion.identity;	
		move.onlyRunGameIdle = false;		
		move.speed = 25;			
		move.direction = dirVec;
		move.move ();
		rotateAnim.onlyRunGameIdle = false;
	}

	protected void headToPlayerDirection() {
		TanUtil.headTo2D (thisTrans, playerTrans.position);
	}

	/// <summary>
	/// Restores the onlyRunGameIdle flags that death and knockback cleared, so the next activation
	/// starts in a consistent state.
	/// </summary>
	protected virtual void returnToPool()
	{
		move.stopMove ();
		move.onlyRunGameIdle = true;
		rotateAnim.onlyRunGameIdle = true;
		gameObject.SetActive(false);
	}

	protected virtual void stopMove() {
		move.stopMove ();
	}

	public void playAttackAnim() {

	}		

	/// <summary>
	/// Target is 6 units along the facing direction, clamped to the world boundary and reached at
	/// speed 20. When it arrives, onKnockbackEnd resumes tracking.
	/// </summary>
	public virtual void knockback() {
		headToPlayerDirection ();
		Vector2 dirVec = thisTrans.up;
		Vector2 instantKnockbackTargetPos = new Vector2(thisTrans.position.x, thisTrans.position.y) + dirVec * 6;
		thisTrans.localRotation = Quaternion.identity;

		move.onInstantMoveEnd = this.knockbackEvent;
		move.onlyRunGameIdle = false;
		move.moveInstantTarget(posToInScreenBoundary (instantKnockbackTargetPos), 20);
		rotateAnim.onlyRunGameIdle = false;
	}

	/// <summary>
	/// Clamps each axis separately; for example, with xMax 5, a point at x 7 becomes x 5 and y is
	/// left alone.
	/// </summary>
	protected Vector2 posToInScreenBoundary(Vector2 originPos) {
		Vector2 returnPos = originPos;

		if (originPos.x > worldBoundary.xMax) { returnPos.x = worldBoundary.xMax; }
		else if (originPos.x < worldBoundary.xMin) { returnPos.x = worldBoundary.xMin; }

		if (originPos.y > worldBoundary.yMax) { returnPos.y = worldBoundary.yMax; }
		else if (originPos.y < worldBoundary.yMin) { returnPos.y = worldBoundary.yMin; }
		return returnPos;
	}

	public virtual void onKnockbackEnd() {
		move.onlyRunGameIdle = true;
		rotateAnim.onlyRunGameIdle = true;
		move.isInstantMove = false;
		move.isTrackingTargetMove = true;
	}
}
