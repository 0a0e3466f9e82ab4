/*
 * Game-over screen. It shows the run's coin total and a random 2x to 4x multiplier offer. After a
 * rewarded video, it credits the coins times that multiplier once.
 */
using UnityEngine;

public class SamuraiResultEventHandler : CommonResultEventHandler
{
	private const int MIN_MULTIPLY_COIN = 2;
	private const int MAX_MULTIPLY_COIN = 4;

	private const string PREFIX_GET = "Get";
	private const string PREFIX_X = "x";

	public UILabel getRandomMultiplyCoin;
	public UILabel getRandomMultiplyCoinBallon;
	public UILabel earnCoin;
	public UILabel rewardLabel;
	public GameObject textBaloon;
	private int randomCoinMultiplyValue = 1;

	protected override void Start()
	{
		base.Start ();
		earnCoin.text = "+" + result.getScore ("coin").ToString ();
		SoundManager.instance.playEffect ("gameOver", false, false);
		SoundManager.instance.stopBgm ();
		setViewRandomCoinText ();
	}

	private void setViewRandomCoinText() {
		// The integer Random.Range excludes its upper bound, so the +1 makes 2, 3 and 4 possible.
		randomCoinMultiplyValue = Random.Range (MIN_MULTIPLY_COIN,MAX_MULTIPLY_COIN + 1);
		getRandomMultiplyCoin.text = PREFIX_GET + " " + PREFIX_X + randomCoinMultiplyValue;
		getRandomMultiplyCoinBallon.text = PREFIX_X + randomCoinMultiplyValue;
	}

	public override void onRewardAfterSeeingADS ()
	{
		base.onRewardAfterSeeingADS ();
		// For example, 10 coins with multiplier 3 adds 30 to the stored balance on top of what
		// save already added.
		long earnCointCount = result.getScore (coinResultCollectorId) * randomCoinMultiplyValue;
		rewardLabel.text = "+" + earnCointCount;
		PrefManager.instance.addLongValue ("coin", earnCointCount);
	}

	protected override void playRewardAnim ()
	{
		rewardLabel.text = (result.getScore ("coin") * randomCoinMultiplyValue).ToString();
		rewardAnim.SetActive (true);
	}

	public virtual void showRewardAd() {
		// didSeeAds allows only one ad request per screen. The button is disabled and faded to
		// 0.05 alpha before the video starts.
		if (!didSeeAds) {
			textBaloon.SetActive (false);
			adsButton.SetState (UIButtonColor.State.Disabled, true);
			Color tempColor = adsButton.defaultColor;
			tempColor.a = 0.05f;
			adsButton.defaultColor = tempColor;
			ADSManager.Instance.ShowRewardVideo (new EventDelegate (this, "onRewardAfterSeeingADS"));
			SoundManager.instance.stopBgm ();
			didSeeAds = true;
		}
	}
}
