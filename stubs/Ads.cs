// Stand-in for the ad plugins (UM_AdManager, GoogleMobileAd): nothing is shown, loads and shows are counted.
using UnityEngine;

public static class UM_AdManager
{
	static UM_AdManager() { EngineHost.Resetting += () => InterstitialLoads = InterstitialShows = 0; }
	public static int InterstitialLoads { get; private set; }
	public static int InterstitialShows { get; private set; }
	public static void LoadInterstitialAd() => InterstitialLoads++;
	public static void ShowInterstitialAd() => InterstitialShows++;
}

public static class GoogleMobileAd
{
	static GoogleMobileAd() { EngineHost.Resetting += () => { InterstitialShows = RewardedShows = 0; IsRewardedVideoReady = false; }; }
	public static int InterstitialShows { get; private set; }
	public static int RewardedShows { get; private set; }
	/// <summary>Set by the host when a video has loaded.</summary>
	public static bool IsRewardedVideoReady { get; set; }
	public static void ShowInterstitialAd() => InterstitialShows++;
	public static void ShowRewardedVideo() { if (IsRewardedVideoReady) { RewardedShows++; IsRewardedVideoReady = false; } }
}
