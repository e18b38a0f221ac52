// Stand-in for the ConsoliAds ad SDK. Ads are a service that is not rebuilt here: each call prints what
// it would show, and a rewarded video counts as watched at once.
using System;
using UnityEngine;

public enum ConsoliAdType { VIDEOREWARD }

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();
	public static event Action onRewardedVideoAdShownEvent;
	public static event Action onRewardedVideoAdCompletedEvent;

	public string bundleIdentifier = Constant.Package_Name;

	public bool IsAdAvailable(ConsoliAdType type) => true;

	internal static void WatchRewardedVideo()
	{
		onRewardedVideoAdShownEvent?.Invoke();
		onRewardedVideoAdCompletedEvent?.Invoke();
	}
}

public static class ConsoliPELDERIXUtills
{
	static bool adsRemoved => PlayerPrefs.GetInt("RemoveAds", 0) == 1;

	static void Show(string ad)
	{
		if (!adsRemoved)
			Debug.Log("Ad: " + ad);
	}

	public static void showBanner() => Show("banner shown");
	public static void hideBanner() => Debug.Log("Ad: banner hidden");
	public static void showAd(int placement) => Show("interstitial " + placement);
	public static void showExitAd() => Show("exit ad");
	public static void logScreen(string screen) => Debug.Log("Analytics: " + screen);

	public static void showRewardedVideo()
	{
		Debug.Log("Ad: rewarded video watched");
		ConsoliAds.WatchRewardedVideo();
	}

	public static void removeAds()
	{
		PlayerPrefs.SetInt("RemoveAds", 1);
		Debug.Log("Ad: ads removed");
	}
}
