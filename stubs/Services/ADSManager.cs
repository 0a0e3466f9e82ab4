// Stand-in for the ad service: no ad is fetched or shown. An interstitial is only counted; a reward
// "video" runs for a few seconds of real time, then executes its callback.
using UnityEngine;

public class ADSManager : MonoBehaviour
{
	public const float VIDEO_SECONDS = 3f;

	static ADSManager instance;

	public int interstitialsShown;
	public int rewardVideosShown;

	EventDelegate onVideoEnd;
	float videoLeft;

	public static ADSManager Instance
	{
		get { return ServiceObject.get(ref instance); }
	}

	public void ShowInterstitial()
	{
		interstitialsShown++;
	}

	public void ShowRewardVideo(EventDelegate onEnd)
	{
		rewardVideosShown++;
		onVideoEnd = onEnd;
		videoLeft = VIDEO_SECONDS;
	}

	void Update()
	{
		if (onVideoEnd == null) return;
		videoLeft -= Time.unscaledDeltaTime;
		if (videoLeft <= 0f)
		{
			EventDelegate ended = onVideoEnd;
			onVideoEnd = null;
			ended.Execute();
		}
	}
}
