/*
 * Wraps the Appodeal ads SDK for the game. Awake initializes the SDK, registers this object as the
 * listener for interstitial, video and rewarded-video events, and starts caching all three kinds
 * of ad. Start keeps the object alive across scene loads. Other scripts reach it through the
 * static instance. Each show method is skipped while the stored RemoveAds value is nonzero. The
 * callbacks only log, except a finished rewarded video, which adds to the stored balloon total.
 */
using UnityEngine;
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.SceneManagement;

public class Admanager : MonoBehaviour , IInterstitialAdListener,IRewardedVideoAdListener,IVideoAdListener
{
    public static Admanager instance;
    public static bool startTimer;
    public static float levelTimer;
    public static string completionTime;
    int TotalBalloonscountThoughoutGame;
    /// <summary>
    /// Passed to Appodeal.initialize as the set of ad types to enable. The banner has its own
    /// constant because it is cached, shown and hidden by that value.
    /// </summary>
    private const int InitializedAdTypes = 135;
    private const int BannerAdType = 8;
    void Awake ()
    {
        instance = this;
        startTimer = false;
        string AppKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.initialize(AppKey, InitializedAdTypes);
        Debug.Log("Appodeal Initialized.");

        // Callbacks are registered and caching starts right after initialization, so the first
        // show call can find an ad already loaded.
        Appodeal.setInterstitialCallbacks(this);
        Appodeal.setVideoCallbacks(this);
          Appodeal.setRewardedVideoCallbacks(this);
        Appodeal.cache(Appodeal.INTERSTITIAL);
        Appodeal.cache(Appodeal.VIDEO);
     Appodeal.cache(Appodeal.REWARDED_VIDEO);
    }


    void Start ()
    {
        DontDestroyOnLoad(this.gameObject);
        // Stores 0 on first run. The show methods compare this value with 0, so ads show until
        // something stores another value.
        if (!PlayerPrefs.HasKey("RemoveAds")) {
            PlayerPrefs.SetInt("RemoveAds", 0);
        }
    }

    public void showInterstitial(){
        if (PlayerPrefs.GetInt("RemoveAds")==0)
        {
            // When no interstitial is ready, this call shows nothing. It only requests a cache so
            // that a later call can succeed.
            if (Appodeal.isLoaded(Appodeal.INTERSTITIAL)) {
                Appodeal.show(Appodeal.INTERSTITIAL);
                Debug.Log("Appodeal.INTERSTITIAL show.");
            } else {
                Appodeal.cache(Appodeal.INTERSTITIAL);
                Debug.Log("Appodeal.INTERSTITIAL cache.");
            }
        }
    }
    public void showRewardedVideo(){

        if (PlayerPrefs.GetInt("RemoveAds")==0)
        {
    				
            if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO)) {
                Appodeal.show(Appodeal.REWARDED_VIDEO);
                Debug.Log("Appodeal.REWARDED_VIDEO show.");
            } else {
                Appodeal.cache(Appodeal.REWARDED_VIDEO);
                Debug.Log("Appodeal.REWARDED_VIDEO cache.");
            }
        }
    }
    public void showBanner(){

        if (PlayerPrefs.GetInt("RemoveAds")==0)
        {
            if (Appodeal.isLoaded(BannerAdType)) {
                Appodeal.show(BannerAdType);
                Debug.Log("Appodeal.banner show.");
            } else {
                Appodeal.cache(BannerAdType);
                Debug.Log("Appodeal.banner cache.");
            }
        }
    }
    public void hideBanner ()
    {
        // Unlike the show methods, hiding ignores RemoveAds.
        Appodeal.hide(BannerAdType);
        Debug.Log("Appodeal.hide");
    }

    public void onInterstitialLoaded()
    {
    	Debug.Log("Interstitial loaded");
    }
    public void onInterstitialFailedToLoad()
    {
    	Debug.Log("Interstitial failed");
    }
    public void onInterstitialShown()
    {
    	Debug.Log("Interstitial opened");
    }
    public void onInterstitialClosed()
    {
    	Debug.Log("Interstitial closed");
    }
    public void onInterstitialClicked()
    {
    	Debug.Log("Interstitial clicked");
    }
    public void onVideoLoaded()
    {
    	Debug.Log("Video loaded");
    }
    public void onVideoFailedToLoad()
    {
    	Debug.Log("Video failed");
    }

    public void onVideoShown()
    {
    	Debug.Log("Video shown");
    }
    public void onVideoClosed()
    {
    	Debug.Log("Video closed");
    }
    public void onVideoFinished()
    {
    	Debug.Log("Video shown");
    }


 public void onRewardedVideoLoaded() {
 		Debug.Log("onRewardedVideoLoaded");
 }
 public void onRewardedVideoFailedToLoad() {
 	Debug.Log("onRewardedVideoFailedToLoad");
 }
 public void onRewardedVideoShown() {
 	Debug.Log("onRewardedVideoShown");
 }
 public void onRewardedVideoClosed() {
 	Debug.Log("onRewardedVideoClosed");
 }
 public void onRewardedVideoFinished(int amount,String name) {
 	// The amount and name passed in are ignored, and the reward is a fixed 100 added to the stored
 	// TotalBalloons value. For example, 40 stored becomes 140. Only PlayerPrefs is written; the
 	// field just holds the sum.
 	TotalBalloonscountThoughoutGame=PlayerPrefs.GetInt("TotalBalloons")+ 100;
                PlayerPrefs.SetInt("TotalBalloons",TotalBalloonscountThoughoutGame);
  	Debug.Log("onRewardedVideoFinished");
 }
}
