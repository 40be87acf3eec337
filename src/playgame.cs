/*
 * Sets up the ad SDKs and Play Games sign-in when the scene starts, then handles three buttons.
 * One opens mode selection, one opens the leaderboard, and one shows an interstitial before
 * loading the main menu a second later.
 */
using UnityEngine;
using System.Collections;
using AppodealAds.Unity.Api;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class playgame : MonoBehaviour {
	// Use this for initialization
	/// <summary>
	/// Preloads ads, shows the top banner and signs in to Play Games.
	/// </summary>
	void Start () {
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		// Time.timeScale is global and survives scene loads, so it is reset here in case a
		// previous scene left the game paused.
		Time.timeScale = 1;
		ChartboostSDK.CBExternal.cacheInterstitial (ChartboostSDK.CBLocation.Default);
			
		string appKey = "YOUR_APPODEAL_APP_KEY"; 
		AppodealAds.Unity.Api.Appodeal.disableLocationPermissionCheck();
		AppodealAds.Unity.Api.Appodeal.confirm(2);
		// Both networks are disabled before initialize runs, because this class calls AppLovin and
		// Chartboost directly.
		AppodealAds.Unity.Api.Appodeal.disableNetwork("AppLovin"); // Call to turn off network
		AppodealAds.Unity.Api.Appodeal.disableNetwork("chartboostads"); // Call to turn off network
		AppodealAds.Unity.Api.Appodeal.initialize(appKey, 135);
		AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.BANNER_TOP);
		AppodealAds.Unity.Api.Appodeal.cache (AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
		AppodealAds.Unity.Api.Appodeal.cache (128);
		AppodealAds.Unity.Api.Appodeal.cache (2);


		PlayGamesPlatform.Activate();
		if (!Social.localUser.authenticated) {
			// The callback is empty, so a failed sign-in is ignored and LeaderBoard does nothing
			// until the user is authenticated.
			Social.localUser.Authenticate((bool success) => { 
			});
		}
	}
	
	// Update is called once per frame
	void Update () {	
	}

	public void OnMouseDown() 
	{
		Application.LoadLevel("Mode_Selection");
	}


	public void LeaderBoard()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
	}

	public void OnMouseDown2()
	{

		// Appodeal's interstitial is tried first and AppLovin is only the fallback. If neither is
		// ready, the menu still loads.
		if(AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL))
		{
			AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
		} 
		else if (AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial ();
		}
		StartCoroutine (LoadManeu ());
	}

	IEnumerator LoadManeu()
	{
		// WaitForSeconds uses scaled time, so this delay relies on timeScale being 1.
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("MainMenu");
	}
}
