// Stand-in for the MoPub ad SDK (not its code): the calls that mainmenu and finalpoint make, which
// print what they would load or show. No network, no ads.
using System;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner-ad-unit";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _interstitialOnSelectionId = "interstitial-selection";
	public static string _interstitialOnGpExitId = "interstitial-gameplay-exit";

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Console.WriteLine("[ad] banner " + adUnitId + " at " + position);
	}

	public static void loadAd(string adUnitId)
	{
		Console.WriteLine("[ad] load " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		Console.WriteLine("[ad] show " + adUnitId);
	}

	public static void showBanner()
	{
		Console.WriteLine("[ad] show banner");
	}
}
