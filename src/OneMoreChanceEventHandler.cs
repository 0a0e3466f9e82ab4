/*
 * Offers a continue by playing a reward video whose completion calls GameManager's one-more-chance
 * handler, or ends the game.
 */
using UnityEngine;

public class OneMoreChanceEventHandler : MonoBehaviour {
	
	public void continueGame()
	{
		 showRewardVideo();
	}
	public void showRewardVideo()
	{
		ADSManager.Instance.ShowRewardVideo(new EventDelegate(GameManager.instance.onOneMoreChanceRewardVideoEnd));
	}	
	
	public void endGame()
	{
		GameManager.instance.endGame();	
	}

}
