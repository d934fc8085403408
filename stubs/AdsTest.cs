// Stand-in for the game's ad networks and store pages, not rebuilt: each call logs what it would do.
using UnityEngine;

public static class AdsTest {
	public static string UnityAdsId = "unity-ads-game-id";
	public static void InitializAds () => Debug.Log ("Ad networks initialised");
	public static void _LoadChartboostGameOver () => Debug.Log ("Chartboost interstitial loaded");
	public static void _ShowChartboostIntertitial () => Debug.Log ("Chartboost interstitial shown");
	public static void _ShowAdmobIntertitial () => Debug.Log ("AdMob interstitial shown");
	public static void _ShowLeadboltIntertestial () => Debug.Log ("Leadbolt interstitial shown");
	public static void RateUs () => Debug.Log ("Rating page opened");
	public static void MoreApps () => Debug.Log ("More apps page opened");
}
