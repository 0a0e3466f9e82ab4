/*
 * Runs onBeforeQuit and then quits the application, or hides the dialog and then runs onCancel.
 */
using UnityEngine;

public class QuitDialogEventHandler : MonoBehaviour {

	public DialogManager dialogManager;
	public EventDelegate onBeforeQuit;
	public EventDelegate onCancel;
	
	public void quitGame()
	{
		if(onBeforeQuit != null)
		{
			onBeforeQuit.Execute();	
		}
		Application.Quit();
	}
	public void cancel()
	{
		dialogManager.hide();
		if(onCancel != null)
		{
			onCancel.Execute();	
		}
	}
}
