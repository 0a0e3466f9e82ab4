/*
 * Group member built on Monster, with the same behaviour as GroupMonster. It is hidden at alpha
 * 0.01 until the spawn ends, then shown and set tracking, and it notifies its parent MonsterGroup
 * on death.
 */
using UnityEngine;

public class GroupNormalMonster : Monster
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
		// The parent MonsterGroup is looked up once in Awake, so the object must stay under that
		// group.
		myGroup.deactiveAMonster ();
	}
}
