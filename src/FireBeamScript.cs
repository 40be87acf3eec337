/*
 * Runs one level. On start it caches ads, turns on the controls, camera and joystick of the
 * vehicle stored under the "selectedbus" preference, and counts objects tagged "Surrender". Each
 * physics step recounts them, and the first time none remain it shows an ad and the win screen. A
 * click handler reloads "Level1".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
public class FireBeamScript : MonoBehaviour
{
    const int InterstitialAd = 1;
    const int VideoAd = 2;
    const int RewardedVideoAd = 128;

    public GameObject Tip;
    GameObject enemy;
    public GameObject MegatronX;
    public GameObject MegatronControls;
    public GameObject MegatronCamera;
    public GameObject MegatronMissileJoystick;
    public GameObject Tron;
    public GameObject TronControls;
    public GameObject TronCamera;
    public GameObject TronMissileJoystick;
    public GameObject YouWon;
    public int EnemyCount;
    /// <summary>
    /// Latches the win so the ad and win screen fire once, not on every later step with zero
    /// enemies.
    /// </summary>
    bool won;

    void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        //Applovin
        AppLovin.PreloadInterstitial();
        //Appodeal
        Appodeal.cache(InterstitialAd);
        Appodeal.cache(VideoAd);
        Appodeal.cache(RewardedVideoAd);

        // Any value other than "bus1" or "bus2" activates no vehicle.
        string bus = PlayerPrefs.GetString("selectedbus");
        if (bus.Equals("bus1"))
        {
            MegatronX.SetActive(true);
            MegatronMissileJoystick.SetActive(true);
            MegatronCamera.SetActive(true);
            MegatronControls.SetActive(true);
        }
        else if (bus.Equals("bus2"))
        {
            Tron.SetActive(true);
            TronCamera.SetActive(true);
            TronControls.SetActive(true);
            TronMissileJoystick.SetActive(true);
        }
        EnemyCount = GameObject.FindGameObjectsWithTag("Surrender").Length;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        // Counted anew each step, so destroyed enemies drop out of the count.
        EnemyCount = GameObject.FindGameObjectsWithTag("Surrender").Length;
        if (EnemyCount == 0 && !won)
        {
            won = true;
            // Falls back to the AppLovin interstitial preloaded in Start when the Appodeal video
            // isn't loaded.
            if (Appodeal.isLoaded(VideoAd))
            {
                Appodeal.show(VideoAd);
            }
            else {
                AppLovin.ShowInterstitial();
            }
            YouWon.SetActive(true);
        }
    }
    
    public void OnClick()
    {
        SceneManager.LoadScene("Level1");
    }

    void TipF()
    {
        Tip.SetActive(false);
    }

}
