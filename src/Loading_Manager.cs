/*
 * Owns the loading, button and black cover screens, and drives scene loads and ad display between
 * them. Load_Level shows the loading screen, waits the given delay, then loads the scene
 * asynchronously. When the new scene arrives, the ShowBlack flag decides whether the button screen
 * appears or both screens close. Show_Ad_Now raises the black cover and picks a video or an
 * interstitial by adType and a play counter. The cover stays up until an ad opens, closes, fails
 * or is skipped. The first instance becomes the static Instance, and Unity Ads starts in Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Loading_Manager : MonoBehaviour
{
    public static Loading_Manager Instance;

    AsyncOperation async;
    public enum AdType
    {
        UnityAdsOnly,
        InterstitialOnly,
        InterstitialAndVideoAds
    }
    public GameObject Loading_Screen;
    public GameObject Black_Screen;
    public GameObject Button_Screen;
    bool isGameScene;
    
    /// <summary>
    /// Stored for Load_Now, because Invoke calls methods without arguments.
    /// </summary>
    int LvlToLoad;
    
    /// <summary>
    /// Counts Show_Ad_Now calls since the last video and goes back to 0 when a video is chosen.
    /// </summary>
    int PlayNumber;
    bool enableTestMode;


    public AdType adType;
    /// <summary>
    /// With 1 and InterstitialAndVideoAds, play 1 shows an interstitial and play 2 exceeds 1, so it
    /// shows a video and resets the count; the two ad kinds alternate.
    /// </summary>
    public int NumOfInterstitialPerVideoAd = 1;
    public string VideoAdIntegrationID = "defaultZone";
    string gameId = "YOUR_UNITY_ADS_GAME_ID";
    public string zoneId = "rewardedVideoZone";




    void initUnityAds()
    {
        Debug.Log("Initializing Unity Ads.");

        // Skipped on unsupported platforms and when Unity Ads is already set up.
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(gameId, enableTestMode);
            Debug.Log("Doing it now! with id: " + gameId);
        }
    }

    void Awake()
    {
        // Later instances leave Instance pointing at the first one.
        if (Instance == null)
        { Instance = this; }

        initUnityAds();
    }

	void Start ()
    {
        Loading_Screen.SetActive(false);
	}

    public void Load_Level(int LevelNumber,float Delay,bool ShowBlack = false)
    {
        // Kept until the scene finishes loading, where OnLevelWasLoaded reads it.
        isGameScene = ShowBlack;
        Loading_Screen.SetActive(true);
        LvlToLoad = LevelNumber;
        Invoke("Load_Now", Delay);
    }

    void Load_Now()
    {
        StartCoroutine(Load_Level_Dynamically(LvlToLoad));
       
    }

    IEnumerator Load_Level_Dynamically(int LevelToLoad)
    {
        async = SceneManager.LoadSceneAsync(LevelToLoad);

        // Yields once per frame until the load reports done, logging progress each time.
        while (!async.isDone)
        {
            print(async.progress);

            yield return null;
        }
    }
    
    void OnLevelWasLoaded()
    {
        if(isGameScene)
        {
            // For game scenes the loading screen is left active and the button screen is added.
            Button_Screen.SetActive(true);
        }
        else
        {
            Loading_Screen.SetActive(false);
            Button_Screen.SetActive(false);
        }
    }
    public void Show_Ad_Now()
    {
        PlayNumber++;
        // The cover stays up until an ad callback or the no-ads path hides it.
        Black_Screen.SetActive(true);
        Loading_Screen.SetActive(false);
        Button_Screen.SetActive(false);
        if (adType == AdType.InterstitialAndVideoAds)
        {
            if (PlayNumber > NumOfInterstitialPerVideoAd)
            {
                PlayNumber = 0;
                Show_Skippable_Video_Ad();
            }
            else
            {
                Ad.ShowInterstitial();
            }
        }
        else if(adType == AdType.InterstitialOnly)
        {
            Ad.ShowInterstitial();
        }
        else if(adType == AdType.UnityAdsOnly)
        {
            // Every play offers a video.
            if (PlayNumber > NumOfInterstitialPerVideoAd)
            {
                PlayNumber = 0;
                Show_Skippable_Video_Ad();
            }
            else
            {
                Show_Skippable_Video_Ad();
             
            }
        }
    }
    void Show_Skippable_Video_Ad()
    {
        if (PlayerPrefs.GetInt("Purchase_No_Ads",0) == 0)
        {
            // If no video is ready, the interstitial path takes over, including hiding the cover.
            if (Advertisement.IsReady())
            {
                ShowOptions options = new ShowOptions();
                options.resultCallback = Give_Free_Time;
                Advertisement.Show(VideoAdIntegrationID, options);
            }
            else
            { Ad.ShowInterstitial(); }
        }
        else
        {
            Black_Screen.SetActive(false);
        }
    }
    void Give_Free_Time(ShowResult result)
    {
        // Each result, Finished included, only lowers the cover.
        switch (result)
        {
            case ShowResult.Failed:
                Black_Screen.SetActive(false);
                break;

            case ShowResult.Skipped:
                Black_Screen.SetActive(false);
                break;

            case ShowResult.Finished:
                Black_Screen.SetActive(false);
                break;
        }
    }
}
