// Stand-in for the ad service (AdMob, Unity Ads, Chartboost), which is not rebuilt: each call
// prints the ad it would show.
using System;

public static class TsAdsManager {

	public static void InitializeAdmobInterstitial () {
		Console.WriteLine ("[ads] AdMob interstitial loaded");
	}

	public static void ShowAdmobInterstitial () {
		Console.WriteLine ("[ads] AdMob interstitial shown");
	}

	public static void HideAdmob () {
		Console.WriteLine ("[ads] AdMob banner hidden");
	}

	public static void VisibleAdmob () {
		Console.WriteLine ("[ads] AdMob banner shown");
	}

	public static void ShowUnityAd () {
		Console.WriteLine ("[ads] Unity ad shown");
	}

	public static void ShowChartboost () {
		Console.WriteLine ("[ads] Chartboost ad shown");
	}
}
