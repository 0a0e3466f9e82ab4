/*
 * Plays and reverses by toggling each tween's direction, so forward and reverse calls must
 * alternate to stay matched. Only playForward runs onPlayForward.
 */
using UnityEngine;

public class OptionTweenReseter : TweenReseter {

	
	public override void playForward()
	{
		if(onPlayForward != null)
		{
			onPlayForward.Execute();	
		}
		
		for(int i = 0; i < tweens.Length; i++)
		{
			tweens[i].Toggle();
		}
	}
	
	public override void playReverse()
	{
		for(int i = 0; i < tweens.Length; i++)
		{
			tweens[i].Toggle();
		}
	}
}
