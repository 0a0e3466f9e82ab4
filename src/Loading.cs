/*
 * Shows this object as an overlay that can close itself after time seconds, and runs onClose when
 * it closes.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	
	public EventDelegate onClose;
	
	public void closeWindow()
	{
		if(onClose != null)
		{
			onClose.Execute();	
		}
		
		this.gameObject.SetActive(false);
	}
	
	public void showWindow(float time = -1)
	{
		this.gameObject.SetActive(true);
		// Cancelling first makes a repeat call restart the timer instead of stacking closes; a
		// time of zero or less keeps the overlay open.
		this.CancelInvoke("closeWindow");
		
		if(time > 0)
		{
			this.Invoke("closeWindow", time);
		}
	}
}
