/*
 * Switches between the game's overlay windows, identified by the integer constants 1 to 8. show
 * hides everything first and then activates the requested window, so at most one of these windows
 * is active after it. hide and isShowing act on a single window. The first instance to wake
 * becomes the static instance.
 */
using UnityEngine;

public class WindowManager : MonoBehaviour {
	
	public const int TUTORIAL = 1;
	public const int CONTINUE = 2;
	public const int RESULT = 3;
	public const int PAUSE = 4;
	public const int CREDIT = 5;
	public const int NEXT_STAGE = 6;
	public const int STORE = 7;
	public const int LIFE = 8;

	
	/// <summary>
	/// Set in Awake only while null, so a later WindowManager leaves the first one registered.
	/// </summary>
	public static WindowManager instance { get; set; }
	
	public GameObject tutorialWindow;
	public GameObject continueWindow;
	public GameObject resultWindow;
	public GameObject pauseWindow;
	public GameObject creditWindow;
	public GameObject nextStageWindow;
	public GameObject storeWindow;
	public GameObject lifeWindow;
	
	private void Awake()
	{
		if (instance == null)
		{
			instance = GetComponent<WindowManager>();
		}
	}
	
	public void show(int windowId)
	{
		// hideAll skips unassigned windows, but the window being shown must be assigned.
		hideAll();
		
		// An unknown ID matches no case, so every window stays hidden.
		switch (windowId) 
		{
		case TUTORIAL :
			tutorialWindow.SetActive(true);
			break;
		case CONTINUE :
			continueWindow.SetActive(true);
			break;
		case RESULT :
			resultWindow.SetActive(true);
			break;
		case PAUSE :
			pauseWindow.SetActive(true);
			break;
		case CREDIT :
			creditWindow.SetActive(true);
			break;
		case NEXT_STAGE :
			nextStageWindow.SetActive(true);
			break;
		case STORE :
			storeWindow.SetActive(true);
			break;
		case LIFE :
			lifeWindow.SetActive(true);
			break;
		}
	}
	
	public bool isShowing(int windowId)
	{
		switch (windowId) 
		{
		case TUTORIAL :
			return tutorialWindow.activeSelf;
		case CONTINUE :
			return continueWindow.activeSelf;
		case RESULT :
			return resultWindow.activeSelf;
		case PAUSE :
			return pauseWindow.activeSelf;
		case CREDIT :
			return creditWindow.activeSelf;
		case NEXT_STAGE :
			return nextStageWindow.activeSelf;
		case STORE :
			return storeWindow.activeSelf;
		case LIFE :
			return lifeWindow.activeSelf;
		}
		
		// Any ID outside 1 to 8 reports false.
		return false;
	}
	
	public void hide(int windowId)
	{
		// An unknown ID changes nothing.
		switch (windowId) 
		{
		case TUTORIAL :
			tutorialWindow.SetActive(false);
			break;
		case CONTINUE :
			continueWindow.SetActive(false);
			break;
		case RESULT :
			resultWindow.SetActive(false);
			break;
		case PAUSE :
			pauseWindow.SetActive(false);
			break;
		case CREDIT :
			creditWindow.SetActive(false);
			break;
		case NEXT_STAGE :
			nextStageWindow.SetActive(false);
			break;
		case STORE :
			storeWindow.SetActive(false);
			break;
		case LIFE :
			lifeWindow.SetActive(false);
			break;
		}
	}
	
	public void hideAll()
	{
		// Each window is checked for null, so a scene that assigns only some windows can still
		// call hideAll.
		if(tutorialWindow != null)
		{
			tutorialWindow.SetActive(false);
		}
		
		if(continueWindow != null)
		{
			continueWindow.SetActive(false);
		}
		
		if(resultWindow != null)
		{
			resultWindow.SetActive(false);
		}
		
		if(pauseWindow != null)
		{
			pauseWindow.SetActive(false);
		}
		
		if(creditWindow != null)
		{
			creditWindow.SetActive(false);
		}
		
		if(nextStageWindow != null)
		{
			nextStageWindow.SetActive(false);
		}
		
		if(storeWindow != null)
		{
			storeWindow.SetActive(false);
		}
		
		if(lifeWindow != null)
		{
			lifeWindow.SetActive(false);
		}
	}
}
