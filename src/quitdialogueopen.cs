using UnityEngine;

public class quitdialogueopen : MonoBehaviour {
	// Use this for initialization
	public GameObject exitdialoguebox;

	void Start () {
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);

	
	}
	
	// Update is called once per frame
	void Update () {

		AudioListener.pause = false;
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			exitdialoguebox.SetActive (true);
		}
	}
}
