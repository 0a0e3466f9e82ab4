/*
 * Tank-type group member. It hides its sprite on enable and reveals it when the group's spawn
 * ends. Each death is counted by the parent MonsterGroup so the whole group can return to its
 * pool.
 */
using UnityEngine;

public class GroupTankMonster : TankMonster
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
		// Reveal happens after base.onSpwanEnd has started tracking the player.
		showMonsterSprite ();
	}

	protected override void dead ()
	{
		base.dead ();
		myGroup.deactiveAMonster ();
	}
}
