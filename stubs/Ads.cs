// Stand-ins for the Appodeal, AppLovin and Chartboost ad plug-ins: an ad is loaded once cached or
// preloaded and used up once shown; one not loaded shows nothing, banners aside.
using System.Collections.Generic;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int BANNER_TOP = 8;
		public static HashSet<int> loaded = new HashSet<int>();

		public static void disableLocationPermissionCheck() { Debug.Log("Appodeal: location check skipped"); }
		public static void confirm(int adTypes) { Debug.Log("Appodeal: confirmed " + adTypes); }
		public static void disableNetwork(string network) { Debug.Log("Appodeal: " + network + " off"); }
		public static void initialize(string appKey, int adTypes) { Debug.Log("Appodeal: initialized " + appKey + " " + adTypes); }
		/// <summary>
		/// Marks the type loaded at once; the real SDK loads ads over the network, so isLoaded
		/// stays false until a load finishes.
		/// </summary>
		public static void cache(int adType) { loaded.Add(adType); }
		public static bool isLoaded(int adType) { return loaded.Contains(adType); }
		public static void show(int adType) { if (adType == BANNER_TOP || loaded.Remove(adType)) Debug.Log("Appodeal shows " + adType); }
	}
}

namespace AppodealAds.Unity.Common { }

public static class AppLovin
{
	public static bool preloaded;
	public static void InitializeSdk() { Debug.Log("AppLovin: initialized"); }
	public static void PreloadInterstitial() { preloaded = true; }
	public static bool HasPreloadedInterstitial() { return preloaded; }
	public static void ShowInterstitial()
	{
		if (preloaded) Debug.Log("AppLovin shows interstitial");
		preloaded = false;
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static HashSet<CBLocation> cached = new HashSet<CBLocation>();
		public static void cacheInterstitial(CBLocation location) { cached.Add(location); }
		public static void showInterstitial(CBLocation location) { if (cached.Remove(location)) Debug.Log("Chartboost shows interstitial"); }
	}

	public static class CBExternal
	{
		public static void cacheInterstitial(CBLocation location) { Chartboost.cacheInterstitial(location); }
	}
}
