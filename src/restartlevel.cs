/*
 * Caches interstitials on start. When tapped, it shows an Appodeal or AppLovin ad, clears the
 * saved total score, unpauses, and reloads the current scene.
 */
using UnityEngine;
using AppodealAds.Unity.Api;

public class restartlevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AppLovin.PreloadInterstitial();
		AppodealAds.Unity.Api.Appodeal.cache (AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
		AppodealAds.Unity.Api.Appodeal.cache (2);
		AppodealAds.Unity.Api.Appodeal.cache (128);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseDown()
	{
		if(AppodealAds.Unity.Api.Appodeal.isLoaded(128))
		{
			AppodealAds.Unity.Api.Appodeal.show(128);
		} 
		else {
			AppLovin.ShowInterstitial ();
		}
		// Score, audio pause and timeScale are static or persisted, so they would carry into the
		// reloaded scene if not reset here.
		PlayerPrefs.SetInt("totalscore", 0);
		AudioListener.pause = false;
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevelName);
	}
}
