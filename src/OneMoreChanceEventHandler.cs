using UnityEngine;

public class OneMoreChanceEventHandler : MonoBehaviour {
	
	public void continueGame()
	{
		 showRewardVideo();
	}
	public void showRewardVideo()
	{
	
	}	
	
	public void endGame()
	{
		// Ending the round is left to GameManager.
		GameManager.instance.endGame();	
	}

}
