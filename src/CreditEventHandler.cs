/*
 * Closes the credit window, or replaces it with the result window through WindowManager.
 */
using UnityEngine;

public class CreditEventHandler : MonoBehaviour {
	
	
	public void hideCredit()
	{
		WindowManager.instance.hideAll ();
	}
	
	public void hideCreditAndShowResult()
	{
		hideCredit();
		WindowManager.instance.show(WindowManager.RESULT);	
	}
	
}
