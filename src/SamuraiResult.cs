/*
 * Result collector for a run. Every score event replays three tweens, and a coin event increments
 * the on-screen total. save adds the collected coins to the stored balance.
 */
using UnityEngine;

public class SamuraiResult : ResultCollector
{	
	public TweenScale anim;
	public TweenScale anim2;
	public TweenAlpha anim3;
	public UILabel totalCoin;

	public override void onEarnScore (string scoreID, int score)
	{
		anim.ResetToBeginning ();
		anim.PlayForward ();
		anim2.ResetToBeginning ();
		anim2.PlayForward ();
		anim3.ResetToBeginning ();
		anim3.PlayForward ();
		if (scoreID.Equals ("coin")) {
			// The label goes up by exactly 1 per coin event, whatever the score argument.
			totalCoin.text = (int.Parse (totalCoin.text) + 1).ToString ();
		}
	}

	public override void save ()
	{
		PrefManager.instance.addLongValue ("coin", getScore ("coin"));
	}
}
