using UnityEngine;

public class RateDialogEventHandler : MonoBehaviour {

	public DialogManager dialogManager;
	public EventDelegate onBeforeGoToRate;
	public EventDelegate onCancel;
	
	public string androidUrl = "market://details?id=com.example.nameHere";
	public string iosUrl = "itms-apps://itunes.com/apps/nameHere";
	
	public void goToRate()
	{
		if(onBeforeGoToRate != null)
		{
			onBeforeGoToRate.Execute();	
		}
#if UNITY_IOS
		Application.OpenURL(iosUrl);
#else
		Application.OpenURL(androidUrl);
#endif
		// cancel hides the dialog and fires onCancel, so after rating both callbacks run in that
		// order.
		cancel();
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
