/*
 * Drives the player's turn. moveAndAttack dashes to the targeting position while the game state is
 * IDLE. When the move ends, the world is stopped, and 0.2 seconds later the draw-and-slash runs
 * and may trigger the sword skill. onAttackEnd then resets input and advances the turn. Touching a
 * monster either uses the shield, which ends the turn after 2 seconds, or kills the player and
 * ends the game. isDead guards each delayed step.
 */
using UnityEngine;
using EZCameraShake;

public class Samurai : MonoBehaviour
{
	private const int INDEX_SWORD_LIGHT = 18;
	private const int INDEX_SWORD_DARK = 19;
	private const int INDEX_SWORD_YINYANG = 20;
	private const int INDEX_SWORD_KARL = 25;

	public SamuraiState state;
	public TargetingSystem targetingSystem;
	public Move move;
	public Sword sword;
	public TouchPad touchPad;
	public GameObject swordTrajectoryObj;
	public GameObject baldoEffect;
	public TweenScale baldoSwordEffect;
	public TurnManager turnManager;
	public bool isDead;
	public GameObject slowMotionSensor;
	public GameObject warningForMonster;
	public GameObject shadow;
	public Sheild sheild;

	private SpriteRenderer thisSprite;
	private SwordTrajectory swordTrajectory;
	private Transform thisTrans;
	private Animator animator;
	private float attackAngle;
	private float startAttackAngle;
	private float endAttackAngle;

	private void Awake () {
		state = SamuraiState.IDLE;
		thisTrans = transform;
		thisSprite = GetComponent<SpriteRenderer> ();
		animator = GetComponent<Animator> ();
		move.onInstantMoveEnd = new EventDelegate (onMoveEnd);
		swordTrajectory = swordTrajectoryObj.GetComponent<SwordTrajectory> ();
		setAttackAngle ();
	}

	/// <summary>
	/// The arc is centred on 180 degrees. For example, attackAngle 90 gives 135 to 225.
	/// </summary>
	private void setAttackAngle() {
		attackAngle = sword.attackAngle;
		startAttackAngle = 180 - attackAngle/2f;
		endAttackAngle = 180 + attackAngle/2f;
	}

	public void moveAndAttack() {		
		// Ignored unless state is IDLE.
		if (!state.Equals (SamuraiState.IDLE)) {
			return;
		}
		playMoveAnim ();
		slowMotionSensor.SetActive (true);
		move.moveInstantTarget (targetingSystem.getMoveTargetPos (), 30);
		// The end callback is set again here because onMoveEnd and the shield path clear it.
		move.onInstantMoveEnd = new EventDelegate (onMoveEnd);
		startTheWorld ();
	}


	private void startTheWorld() {
		GameManager.instance.gameState = GameState.IDLE;
	}

	private void playMoveAnim () {
		animator.Play ("anim_player_move");
	}

	/// <summary>
	/// Clearing onInstantMoveEnd keeps a later instant move from calling this again unless
	/// moveAndAttack sets it.
	/// </summary>
	private void onMoveEnd() {
		if (isDead) {
			return;
		}
		stopTheWorld ();
		animator.Play ("anim_player_idle");
		move.onInstantMoveEnd = null;
		Invoker.InvokeDelayed (baldo, 0.2f);
		slowMotionSensor.SetActive (false);
	}

	private void baldo() {
		if (isDead) {
			return;
		}
		animator.speed = 1;
		CameraShaker.Instance.ShakeOnce (1.6f, 20, 0.1f, 0.2f);
		baldoSwordEffect.ResetToBeginning ();
		baldoSwordEffect.PlayForward ();
		animator.Play ("anim_player_baldo");
		SoundManager.instance.playEffect ("baldo", false, false);
		baldoEffect.SetActive (true);
		attack ();
	}

	/// <summary>
	/// When the skill fires, the turn ends after a per-sword delay: 2.0 seconds for the yin-yang
	/// and Karl swords, 1.7 seconds otherwise. Without the skill it ends after 0.2 seconds.
	/// </summary>
	private void attack() {
		if (isDead) {
			return;
		}
		swordTrajectoryObj.SetActive (true);
		swordTrajectory.isAttacking = true;
		sword.playAttackAnim ();
		if (sword.doSkillOn ()) {
			sword.useSkill ();
			float returnTime = 1.7f;
			switch (sword.currentSwordIndex) {
			case INDEX_SWORD_DARK:
				returnTime = 1.7f;
				break;
			case INDEX_SWORD_LIGHT:
				returnTime = 1.7f;
				break;
			case INDEX_SWORD_YINYANG:
				returnTime = 2.0f;
				break;
			case INDEX_SWORD_KARL:
				returnTime = 2.0f;
				break;
			}
			Invoker.InvokeDelayed (onAttackEnd, returnTime);
		} else {
			Invoker.InvokeDelayed (onAttackEnd, 0.2f);
		}
	}

	/// <summary>
	/// Turn end: restores the sword scale, stops trajectory hits, frees the touch pad and asks
	/// TurnManager for the next turn.
	/// </summary>
	public void onAttackEnd() {
		sword.returnOriginScale ();
		swordTrajectory.isAttacking = false; 
		touchPad.isCommandEnd = true;
		touchPad.Reset ();
		turnManager.goNextTurn ();		
	}

	private void stopTheWorld() {
		GameManager.instance.gameState = GameState.NONE;		
	}

	public void onAttackAnimEnd() {
		swordTrajectoryObj.SetActive (false);
	}

	private void OnTriggerEnter2D(Collider2D other) { 
		if (other.CompareTag ("Monster")) { 
			// A usable, inactive shield absorbs the hit and ends the turn after 2 seconds. With no
			// usable shield the player dies. If the shield is already active, the contact does
			// nothing.
			if (sheild.isSheildable && !sheild.isSheilding) {
				stopTheWorld ();
				move.onInstantMoveEnd = null;
				sheild.useShieldSkill ();
				animator.Play ("anim_player_idle");
				slowMotionSensor.SetActive (false);
				Invoker.InvokeDelayed (onAttackEnd, 2.0f);
			} else if(!sheild.isSheildable){
				shadow.SetActive (false);
				thisSprite.color = TanUtil.getColorBaseFloat (63, 200, 255, 255);
				slowMotionSensor.GetComponent<SlowMotionMaker> ().isPlayerDead = true;
				isDead = true;
				SoundManager.instance.playEffect ("dead", false, false);
				stopTheWorld ();
				slowMotionSensor.SetActive (false);
				animator.speed = 1;
				warningForMonster.SetActive (false);
				sword.gameObject.SetActive (false);
				CameraShaker.Instance.ShakeOnce (15f, 20, 0.3f, 0.3f);
				animator.Play ("anim_player_dead");
				other.GetComponent<Monster> ().playAttackAnim ();
				GameManager.instance.endGame ();
			}
		}
	}
}
