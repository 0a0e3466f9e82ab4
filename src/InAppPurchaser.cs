/*
 * Buys product index through IapManager and, once rewarded, stores 1 under prefName to mark it
 * owned. It then reports the linked achievement, rechecks legend unlocks and tells the UI to
 * update. A loading overlay and a tap block both last two seconds.
 */
using UnityEngine;

public class InAppPurchaser : MonoBehaviour {
	
	public int index;
	
	private const float PREVENT_MULTIPLE_CLICK_SEC = 2f;
	
	private const int HAVE = 1, NOT_HAVE = 0;
	
	public string prefName;
	/// <summary>
	/// -1 means no achievement is linked; any other value is reported with progress 100.
	/// </summary>
	public int indexOfAchievementId = -1;
	
	public GameObject loading;
	protected bool didClick;
	
	public EventSender updateUISender;
	public ThreeLegendChecker legendUnlockChecker;
	
	private void Awake()
	{
	}
	
	public void showLoading()
	{
		loading.SetActive(true);
		this.Invoke("doneLoading", 2f);
	}
	
	private void doneLoading()
	{
		loading.SetActive(false);
	}
	
	public void buy()
	{
		// didClick is cleared by setClickable two seconds later, so repeat taps within that time
		// are ignored.
		if(didClick == false)
		{
			showLoading();
			IapManager.Instance.buy(index, new EventDelegate(onReward), true);
			didClick = true;
			
			this.Invoke("setClickable", PREVENT_MULTIPLE_CLICK_SEC);
		}
	}
	
	protected void setClickable()
	{
		didClick = false;
	}
	
	public virtual void onReward()
	{
		PrefManager.instance.setIntValue(prefName, HAVE);
		
		if(indexOfAchievementId.Equals( -1) == false)
		{
			SocialPlatformManager.Instance.ReportAchievementProgress(indexOfAchievementId, 100);
		}
		
		if(legendUnlockChecker != null)
		{
			legendUnlockChecker.checkUnlock();
		}
		
		updateUISender.sendEvent();
	}
}
