// Stand-in for the ad services (Google Mobile Ads and Unity Ads): no ad is shown; each call prints
// what was asked for. A rewarded video counts as ready, so the code's award branch runs.
using System;
using UnityEngine;

public class GoogleMobileAdsImplement : MonoBehaviour
{
	public void ShowInterstitial() { Console.WriteLine("Ad: interstitial asked for"); }
}

public class UnityAdsImplement : MonoBehaviour
{
	public void showAd() { Console.WriteLine("Ad: video asked for"); }
	public void ShowRewardedAd() { Console.WriteLine("Ad: rewarded video asked for"); }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return true; }
	}
}
