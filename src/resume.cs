/*
 * Drives the pause menu. Resuming shows an ad, unpauses time and audio, and hides the menu.
 * nextlevel shows an ad, saves levelname, and loads that scene.
 */
using UnityEngine;
using AppodealAds.Unity.Api;


public class resume : MonoBehaviour {

	public GameObject pausemenu;
	/// <summary>
	/// Scene to load next, also stored under "savedlevel" in PlayerPrefs.
	/// </summary>
	public string levelname;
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
		
		// Appodeal is used if loaded. Otherwise AppLovin is called without first checking for a
		// preloaded ad.
		if(AppodealAds.Unity.Api.Appodeal.isLoaded(2))
		{
			AppodealAds.Unity.Api.Appodeal.show(2);
		} 
		else {
			AppLovin.ShowInterstitial ();
		}
		
		Time.timeScale = 1;
		AudioListener.pause = false;
			pausemenu.SetActive(false);

	}

	public void nextlevel()
	{
	
		if(AppodealAds.Unity.Api.Appodeal.isLoaded(2))
		{
			AppodealAds.Unity.Api.Appodeal.show(2);
		} 
		else {
			AppLovin.ShowInterstitial ();
		}
		PlayerPrefs.SetString ("savedlevel",levelname);

		Application.LoadLevel (levelname);

	}

}
