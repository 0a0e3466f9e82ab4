/*
 * Base for result screens. On Start it counts the round, raises the "didRate" counter, reports the
 * score and achievement, saves the result, and after one second shows an interstitial if cross
 * promotion allows. Buttons open credits, achievements or the leaderboard, or leave for home or a
 * restart. A one-time reward video greys out its button and plays the reward animation when it
 * ends.
 */
using UnityEngine;

public class ResultEventHandler : MonoBehaviour {
	public ResultCollector result;
	
	public GameObject rewardAnim;
	
	public string reportLeaderBoardId;
	public int achievementGroupId;
	
	public UIButton adsButton;
	
	public bool doShowScreenAds = true;
	
	protected bool didSeeAds;
	
	protected virtual void Start ()
	{
		StaticData.playTime++;
		// Adds 1 per finished round to the counter that the lobby reads to time its rate prompt.
		PrefManager.instance.setIntValue("didRate", PrefManager.instance.getIntValue("didRate") + 1);
		
		onReportScore();
		reportAchievement();
		// The result is saved after reporting, so a subclass that reads saved values must call
		// base.Start first.
		result.save ();
		
		this.Invoke("showScreenAD", 1.0f);
	}
	
	protected virtual void onReportScore()
	{
		result.reportScoreToLeaderBoard(reportLeaderBoardId);
	}
	
	protected virtual void reportAchievement()
	{
		SocialPlatformManager.Instance.checkIfLowerThanCurrentAcheivementValueThenReport(achievementGroupId, result.getScore(reportLeaderBoardId));
	}
	
	public void showCredit()
	{
		WindowManager.instance.show(WindowManager.CREDIT);
	}
	
	public void showAchievement()
	{
		SocialPlatformManager.Instance.ShowAchivements();
	}
	
	private void showScreenAD()
	{
		if(Percent.CrossPromotion.isInterstitialShowable())
		{
			ADSManager.Instance.ShowInterstitial();
			Percent.CrossPromotion.reportShowInterstitial();
		}
	}
	
	public void showInAppPurchase()
	{
			
	}
	
	public void showRank()
	{
		SocialPlatformManager.Instance.ShowLeaderBoard();
	}
	
	public void goHome()
	{
		// onGameSceneChange runs before each scene load in goHome and restart.
		GameManager.instance.onGameSceneChange();
		Application.LoadLevel("lobby");
	}
	
	public void restart()
	{
		GameManager.instance.onGameSceneChange();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void showRewardAd()
	{
		if(!didSeeAds)
		{
			// didSeeAds stays true for this object's life, so the reward can be claimed once per
			// result screen. The button is disabled and faded to alpha 0.05.
			adsButton.SetState(UIButtonColor.State.Disabled, true);
			
			//gray
			Color adsButtonColor = adsButton.defaultColor;
			adsButtonColor.a = 0.05f;
			adsButton.defaultColor =adsButtonColor;
			
			
			ADSManager.Instance.ShowRewardVideo(new EventDelegate(this,"onRewardAfterSeeingADS"));
			// Music stops for the video and restarts in onRewardAfterSeeingADS.
			SoundManager.instance.stopBgm();
			didSeeAds = true;
		}
	}
	
	//called from reward ad
	public virtual void onRewardAfterSeeingADS()
	{
		playRewardAnim();
		SoundManager.instance.playEffect("getCoin", false, false);
		SoundManager.instance.playBgm();
	}
	
	protected virtual void playRewardAnim()
	{
		rewardAnim.SetActive(true);
	}
}
