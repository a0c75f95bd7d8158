/*
 * Coordinates level start, music and an interstitial ad around the isPlaying flag. While a
 * Loading_Manager exists, Start leaves play off and shows its button screen until StartLevel's
 * half-second delay turns play and music on. The ad is created with loaded and closed handlers.
 * Closing it hides the overlay, reveals the cross-promo panel and resumes play, and OnDestroy
 * releases it.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
	public static LevelManager Instance;

	public GameObject StartLevelOverlay;

	public GameObject LoadAdOverlay;

	public bool isPlaying;

	private InterstitialAd interstitial;

	private bool autoShow;

	private string adUnitIdAndroid = "YOUR_AD_UNIT_ID";

	public GameObject loadingLabel;

	public GameObject loadingImage;

	public string nextLevelToLoadPrefs = "MGLoadingPref";

	private void Awake()
	{
		// The first instance to wake stays as Instance; later ones do not replace it.
		if (LevelManager.Instance == null)
		{
			LevelManager.Instance = this;
		}
	}

	private void Start()
	{
		if (Loading_Manager.Instance)
		{
			this.isPlaying = false;
			Loading_Manager.Instance.Button_Screen.SetActive(true);
		}
		else
		{
			this.isPlaying = true;
		}
		this.StartLevelOverlay.SetActive(false);
	}

	private void Update()
	{
		// Whenever the in-game music object is off, it is switched back on at volume 0.4.
		if (MenuIngame.Instance != null && !MenuIngame.Instance.music.activeSelf)
		{
			MenuIngame.Instance.music.GetComponent<AudioSource>().volume = 0.4f;
			MenuIngame.Instance.music.SetActive(true);
		}
	}

	public void StartLevel()
	{
		base.StartCoroutine(this.startDelay());
	}

	private IEnumerator startDelay()
	{
		yield return new WaitForSeconds(0.5f);
		this.isPlaying = true;
		MenuIngame.Instance.music.GetComponent<AudioSource>().volume = 0.4f;
		MenuIngame.Instance.music.SetActive(true);
	}

	private void RequestInterstitial()
	{
		this.interstitial = new InterstitialAd(this.adUnitIdAndroid);
		this.interstitial.OnAdLoaded += this.HandleAdLoaded;
		this.interstitial.OnAdClosed += this.HandleAdClosed;
		AdRequest adRequest = new AdRequest.Builder().AddTestDevice("SIMULATOR").Build();
		this.interstitial.LoadAd(adRequest);
	}

	private void HandleAdLoaded(object sender, EventArgs e)
	{
		if (this.autoShow)
		{
			this.ShowInterstitialAd();
		}
	}

	private void HandleAdClosed(object sender, EventArgs e)
	{
		if (CrossPromoOldGUI.instance != null)
		{
			CrossPromoOldGUI.instance.hide = false;
		}
		this.LoadAdOverlay.SetActive(false);
		this.isPlaying = true;
		// Detaches this handler once it has run.
		this.interstitial.OnAdClosed -= this.HandleAdClosed;
	}

	public void ShowInterstitialAd()
	{
		this.isPlaying = true;
	}

	/// <summary>
	/// With an overlay, the overlay stays up for a second before the loading visuals are hidden and
	/// the ad is shown. Without one, the promo is revealed and play resumes before the ad is shown.
	/// </summary>
	private IEnumerator showAdWithLoadingDelay()
	{
		if (this.LoadAdOverlay != null)
		{
			this.LoadAdOverlay.SetActive(true);
			yield return new WaitForSeconds(1f);
			this.loadingLabel.SetActive(false);
			this.loadingImage.SetActive(false);
			this.interstitial.Show();
		}
		else
		{
			if (CrossPromoOldGUI.instance != null)
			{
				CrossPromoOldGUI.instance.hide = false;
			}
			this.isPlaying = true;
			yield return new WaitForSeconds(0f);
			this.interstitial.Show();
		}
	}

	private void OnDestroy()
	{
		if (this.interstitial != null)
		{
			this.interstitial.Destroy();
		}
	}
}
