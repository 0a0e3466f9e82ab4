using UnityEngine;

public class TutorialEventHandler : MonoBehaviour {
	
	
	public void hideTutorial()
	{
		
		//if user who is never played this game, and this window is tutorial window
		if(GameManager.instance != null)
		{
			// Closing the tutorial on the first play starts the game; after the flag is cleared,
			// closing only hides windows.
			if(GameManager.instance.doingTutorial.Equals(true))
			{
				GameManager.instance.startGame(0);
				GameManager.instance.doingTutorial = false;
			}
			//else just display the main window 
		}
		WindowManager.instance.hideAll ();
	}
	
	public void hideTutorialAndShowPause()
	{
		
		// The first close only marks the tutorial done; later closes return to the pause window.
		if(PrefManager.instance.getIntValue("didTutorial").Equals(0) )
		{
			hideTutorial();
			PrefManager.instance.setIntValue("didTutorial", 1);
		}
		else
		{
			hideTutorial();
			// Must come after hideTutorial, whose hideAll would otherwise hide the pause window
			// again.
			WindowManager.instance.show(WindowManager.PAUSE);	
		}
		
	}
	
}
