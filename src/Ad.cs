/*
 * Manages one static interstitial ad that every caller shares. Start caches the Loading_Manager on
 * the same GameObject and requests the first ad. ShowInterstitial either shows that ad or lowers
 * the black cover screen. The event handlers release the ad after a failed load or a close.
 * RequestInterstitial builds an ad only while the field is null, so each path that destroys an ad
 * also nulls the field. LM must be set by Start before any handler or ShowInterstitial runs,
 * because they all reach the cover through it.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class Ad  : MonoBehaviour{
    static string adUnitId = "ca-app-pub-0000000000000000/0000000000";

    public static InterstitialAd interstitial;
   

    public static Loading_Manager LM;
   
    static void Interstitial_OnAdLoaded(object sender, EventArgs e)
    {
        
    }
    static void Interstitial_OnAdFailedToLoad(object sender, EventArgs e)
    {
        // The cover state is read before it is hidden, so the check below still knows whether an
        // ad was being waited for.
        bool covered = LM.Black_Screen.activeSelf;
        HideBlackScreen();
        // The failed ad is released; ShowInterstitial requests the next one when an ad is due.
        interstitial.Destroy();
        interstitial = null;
        // Play resumes only when the cover was up for an ad.
        if (covered && LevelManager.Instance)
        { LevelManager.Instance.isPlaying = true; }
    }

     static void Interstitial_OnAdClosed(object sender, EventArgs e)
    {
        HideBlackScreen();
        // Unlike a failed load, a closed ad requests its replacement at once, so the next
        // ShowInterstitial usually finds one ready.
        interstitial.Destroy();
        interstitial = null;
        RequestInterstitial();
        if (LevelManager.Instance)
        { LevelManager.Instance.isPlaying = true; }

    }

     static void Interstitial_OnAdOpening(object sender, EventArgs e)
    {
        Ad.LM.Black_Screen.SetActive(false);
    }

     void OnDisable()
    {
        // Handlers are only attached to a created interstitial, so nothing needs removing when the
        // field is null.
        if (interstitial != null)
        {
            interstitial.OnAdOpening -= Interstitial_OnAdOpening;
           
            interstitial.OnAdClosed -= Interstitial_OnAdClosed;
            interstitial.OnAdLoaded -= Interstitial_OnAdLoaded;
            interstitial.OnAdFailedToLoad -= Interstitial_OnAdFailedToLoad;
        }
      
    }

    void Start()
    {
        LM = GetComponent<Loading_Manager>();
        RequestInterstitial();
    }

    static AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .Build();
    }


    public static void RequestInterstitial()
    {
        print("Requesting Interestial");
        // While an ad is loading or loaded, a second call does nothing.
        if (interstitial == null)
        {
                interstitial = new InterstitialAd(adUnitId);
                interstitial.OnAdOpening += Interstitial_OnAdOpening;
                interstitial.OnAdClosed += Interstitial_OnAdClosed;
                interstitial.OnAdLoaded += Interstitial_OnAdLoaded;
                interstitial.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
                interstitial.LoadAd(createAdRequest());
            
        }
    }

    public static void HideBlackScreen()
    {
        LM.Black_Screen.SetActive(false);
    }
    public static void ShowInterstitial()
    {
        // In the Windows editor the cover is hidden up front, and the checks below still run.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            HideBlackScreen();
        
        }
        // A stored nonzero Purchase_No_Ads value skips ads and only removes the cover.
        if (PlayerPrefs.GetInt("Purchase_No_Ads",0) == 0)
        {
            print("ShowInterestial() Called");
            if (interstitial != null)
            {
                print("Is it loaded?");
                if (interstitial.IsLoaded())
                {
                    print("Yes it is loaded, showing now..");
                    interstitial.Show();
                }
                else
                {
                    // An ad that is still loading is not waited for; the same instance is kept for
                    // a later call.
                    print("no its not loaded >:|");
                    HideBlackScreen();
                }

               
            }
            else
            {
                // A null field follows a failed load, whose handler leaves the new request to this
                // call.
                print("interstial is null");
                HideBlackScreen();
                RequestInterstitial();
            }
        }
        else
        {
            HideBlackScreen();
        }
       
    }
}
