/*
 * Makes a fast monster that belongs to a monster group. It stays nearly invisible from activation
 * until the group's spawn ends, and it tells its parent MonsterGroup when it dies. Alpha is set to
 * 0.01 rather than 0, so the sprite renderer still draws a barely visible image.
 */
using UnityEngine;

public class GroupFastMonster : FastMonster
{
	private MonsterGroup myGroup;

	protected override void Awake() {
		base.Awake ();
		myGroup = transform.parent.GetComponent<MonsterGroup> ();
	}

	protected override void OnEnable()
	{
		base.OnEnable ();
		hideMonsterSprite ();
	}

	private void hideMonsterSprite() {		
		Color tempColor = sprite.color;
		tempColor.a = 0.01f;
		sprite.color = tempColor;
	}

	public void showMonsterSprite() {
		Color tempColor = sprite.color;
		tempColor.a = 1;
		sprite.color = tempColor;		
	}

	public override void onSpwanEnd ()
	{
		base.onSpwanEnd ();
		showMonsterSprite ();
	}

	protected override void dead ()
	{
		base.dead ();
		myGroup.deactiveAMonster ();
	}

	/// <summary>
	/// Same knockback as Monster.knockback except that rotateAnim is left alone; likewise
	/// onKnockbackEnd below restores only the move flags.
	/// </summary>
	public override void knockback() {
		headToPlayerDirection ();
		Vector2 dirVec = thisTrans.up;
		Vector2 instantKnockbackTargetPos = new Vector2(thisTrans.position.x, thisTrans.position.y) + dirVec * 6;
		thisTrans.localRotation = Quaternion.identity;

		move.onInstantMoveEnd = this.knockbackEvent;
		move.onlyRunGameIdle = false;
		move.moveInstantTarget(posToInScreenBoundary (instantKnockbackTargetPos), 20);
	}

	public override void onKnockbackEnd() {
		move.onlyRunGameIdle = true;
		move.isInstantMove = false;
		move.isTrackingTargetMove = true;
	}
}
