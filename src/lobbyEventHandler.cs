using UnityEngine;
using System.Collections;

public class lobbyEventHandler : MonoBehaviour {
	
	public GameObject hiddenDialog;
	
	public DialogManager rateDialog;
	
	public string androidUrl = "market://details?id=com.example.nameHere";
	public string iosUrl = "itms-apps://itunes.com/apps/nameHere";
	
	public UISprite rateOrFacebook;
	public string rateSpriteName;
	public string facebookSpriteName;
	
	public int hiddenCount = 10;
	
	
	public EventDelegate onFacebook;
	public EventDelegate onRate;
	
	public SceneAnimationManager sceneAnim;
	
	public AudioClip bgm;
	
	/// <summary>
	/// Ignores repeated taps, so the in-game load starts once per lobby object.
	/// </summary>
	private bool preventCheetahStartOnce = true;
	
	private static bool didCrossMarketing = false;
	
	void Start()
	{
		randomSetRateOrFacebookSprite();
		// The clip is swapped before playBgm so the lobby track is the one that plays.
		SoundManager.instance.bgmAudioSource.clip = bgm;
		SoundManager.instance.playBgm();
		
		// Result screens add 1 to "didRate" per round; at 4 the prompt is scheduled and
		// showRateDialog resets the count to 1, so the next prompt comes three rounds later.
		if(PrefManager.instance.getIntValue("didRate").Equals(4))
		{
			this.Invoke("showRateDialog", 0.3f);
			// Set to 5 at once so that another lobby visit before the delayed call does not
			// schedule a second prompt.
			PrefManager.instance.setIntValue("didRate", 5);
		}
		
		showCrossMarketing();
	}
	
	private void showCrossMarketing()
	{
		Percent.CrossPromotion.showAds();
	}
	
	private void showRateDialog()
	{
		rateDialog.show();
		PrefManager.instance.setIntValue("didRate", 1);
	}
	
	private void randomSetRateOrFacebookSprite()
	{
		rateOrFacebook.spriteName = Random.Range(0, 2).Equals(0) ? rateSpriteName : facebookSpriteName;
	}
	
	public void goInGameScene()
	{
		if(preventCheetahStartOnce)//I started from lobby
		{
			preventCheetahStartOnce = false;
			
			if(sceneAnim != null)
			{
				sceneAnim.fadeOutScene();
			}
			
			// The one-second delay gives the fade-out time to play; Invoke finds the method by
			// name.
			this.Invoke("startLoadIngameCoroutine", 1);
		}
		
	}
	
	private void startLoadIngameCoroutine()
	{
		StartCoroutine(loadIngameAsync());
	}
	
	private IEnumerator loadIngameAsync()
	{
		var async = Application.LoadLevelAsync("InGame");
		
		// Waits until loading finishes; allowSceneActivation defaults to true, so the scene
		// activates by itself.
		while (!async.isDone) {
			yield return null;
		}
		
		async.allowSceneActivation = true;
	}
	
	public void goCharacterChange()
	{
		Application.LoadLevel("VerticalScroll");
	}
	
	public void goMagicChange()
	{
		Application.LoadLevel("SelectMultiItem");
	}
	
	public void goRateOrFacebook()
	{
		// The target depends on which sprite is currently shown.
		if (rateOrFacebook.spriteName.Equals(facebookSpriteName))
		{
			Application.OpenURL("https://www.facebook.com/examplegamestudio");
		} 
		else 
		{
#if UNITY_IOS
			Application.OpenURL(iosUrl);
#else
			Application.OpenURL(androidUrl);
#endif
		}
	}
	
	public void goFacebook()
	{
		Application.OpenURL("https://www.facebook.com/examplegamestudio");
	}
	
	public void showRank()
	{
		SocialPlatformManager.Instance.ShowLeaderBoard();
	}
	public void showAchievement()
	{
		SocialPlatformManager.Instance.ShowAchivements();
	}
}
