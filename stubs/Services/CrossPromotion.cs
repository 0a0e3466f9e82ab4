// Stand-in for the cross-promotion ad service: no ad is shown. An interstitial is allowed once every
// INTERSTITIAL_PERIOD asks since the last one reported shown; showAds is only counted.
namespace Percent
{
	public static class CrossPromotion
	{
		public const int INTERSTITIAL_PERIOD = 2;

		static int asksSinceShown;

		public static int adsShown { get; private set; }

		public static bool isInterstitialShowable()
		{
			asksSinceShown++;
			return asksSinceShown >= INTERSTITIAL_PERIOD;
		}

		public static void reportShowInterstitial()
		{
			asksSinceShown = 0;
		}

		public static void showAds()
		{
			adsShown++;
		}
	}
}
