/*
 * Persistent service object reached through a lazy singleton that finds an existing instance or
 * spawns one from the Music resource. It draws a full-screen loading texture while a scene load is
 * in flight, wraps banner and interstitial ads, keeps a copy of the selected object alive across
 * scenes, and saves that object's name. An ad wait started by InterstitialIE freezes time and is
 * abandoned after five real seconds or when the app regains focus.
 */
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;

public class Utility : MonoBehaviour
{
		private static Utility _instance;

		
		public static Utility instance {
				get {
						if (_instance == null) {
								_instance = GameObject.FindObjectOfType<Utility> ();
								if (_instance == null) {
										// Falls back to spawning the Music prefab, which must
										// carry a Utility component.
										GameObject g = Instantiate (Resources.Load ("Music", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
										_instance = g.GetComponent<Utility> ();
								}
						}
						
						return _instance;
				}
		}
		
		public Texture2D loadingTexture;

		public bool loading = false;

		public bool amazon;

		private BannerView banner;
		private InterstitialAd interstitial;	
		public string bannerID = "YOUR_AD_UNIT_ID";
		private string interstitialID = "YOUR_AD_UNIT_ID";

		public bool loadStore;

		bool loadingAd = false;
		float adWaitStart, adWaitTime;

		public bool showAdAfterNextLoad;

		public GameObject selectedObject;

		void Awake ()
		{
				// Awake overwrites the cached instance, so the last Utility to wake becomes the
				// singleton.
				_instance = this;
		}
		
		// Update is called once per frame
		void Update ()
		{		
				if (loadingAd) {
						// Holds timeScale at zero on every frame of the wait and measures real
						// time, because scaled time is stopped.
						Time.timeScale = 0;
						
						adWaitTime = Time.realtimeSinceStartup - adWaitStart;
						
						// After five unscaled seconds, the wait is dropped, the ad is destroyed
						// and time resumes.
						if (Time.realtimeSinceStartup - adWaitStart > 5) {
								
								loadingAd = false;						
								loading = false;
								
								DestroyInterstitial ();

								Time.timeScale = 1;
						}
				}
		}	
		
		public void LoadLevel (int i)
		{
				// Set before loading so that OnGUI covers the screen until OnLevelWasLoaded clears
				// it.
				loading = true;
				Application.LoadLevel (i);
		}

		public void LoadLevel (string s)
		{
				loading = true;
				Application.LoadLevel (s);
		}

		public void CrossPromo ()
		{
				Instantiate (Resources.Load ("CrossPromo", typeof(GameObject)) as GameObject);
		}
		
		void OnLevelWasLoaded (int i)
		{
				loading = false;
				
				// Every scene except index 0 preloads an interstitial on arrival.
				if (i != 0) {
						LoadInterstitial ();
				}

				// A pending request loads an ad, asks LevelManager to show it, and is then cleared
				// so it runs once.
				if (showAdAfterNextLoad) {
						LoadInterstitial ();
						Interstitial ();
						showAdAfterNextLoad = false;
				}

		}
		
		void OnApplicationFocus (bool pauseStatus)
		{
				// Regaining focus during an ad wait cancels the wait, destroys the ad and preloads
				// a fresh one.
				if (loadingAd && pauseStatus) {
						loadingAd=false;
						loading = false;
						
						DestroyInterstitial ();

						Time.timeScale = 1;

						LoadInterstitial ();
				}
		}
		
		void OnGUI ()
		{			
				if (loading) {
						// A lower GUI.depth places this overlay above scripts that use depth 0.
						GUI.depth = -1;
						GUI.enabled = false;
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), loadingTexture);
						GUI.depth = 0;
				} else {
						GUI.enabled = true;
				}
				
		}
		
		public void SetSelection (GameObject g)
		{
				// Only one copy exists at a time: the old one is destroyed before a new inactive
				// copy is made and kept across scene loads.
				if (selectedObject != null) {
						Destroy (selectedObject);
				}
				
				GameObject copy = Instantiate (g) as GameObject;
				DontDestroyOnLoad (copy);
				copy.SetActive (false);
				
				selectedObject = copy;

				// Saving the source name lets Selector.Start find the same object by name.
				PlayerPrefs.SetString ("SelectedBall", g.name);
		}

		public void LoadBanner(){
				
			// The banner is created once and reused, and each call requests a new ad.
			if (banner == null) {
				banner = new BannerView (bannerID, AdSize.SmartBanner, AdPosition.Top);
			}
			
			banner.LoadAd (new AdRequest.Builder ().Build ());
			
		}
			
		public void ShowBanner(){
			
			if (banner != null) {
				banner.Show ();
			}
			
		}

		public void HideBanner(){
			
			if (banner != null) {
				banner.Hide ();
			}
			
		}		

		public void DestroyBanner(){
			if (banner != null) {
				banner.Destroy ();
				banner = null;
			}
		}

		public void LoadInterstitial ()
		{
				// The interstitial is created once and reused, and each call requests a new ad.
				if (interstitial == null) {
						interstitial = new InterstitialAd (interstitialID);
				}
				interstitial.LoadAd (new AdRequest.Builder ().Build ());
		}
		
		public void ShowInterstitial ()
		{						
				if (interstitial != null && interstitial.IsLoaded ()) {
						interstitial.Show ();
				} else {
						LoadInterstitial ();
						interstitial.Show ();
				}
		}
		
		public void DestroyInterstitial ()
		{		
				if (interstitial != null) {
						interstitial.Destroy ();
						// Clearing the field lets LoadInterstitial build a fresh ad next time.
						interstitial = null;
				}				
		}

		public void Interstitial ()
		{		
				LevelManager.Instance.ShowInterstitialAd ();
		}
		
		IEnumerator InterstitialIE ()
		{
				loadingAd = true;
				
				loading = true;
				
				// Records the wait start in real time so that Update can enforce the five-second
				// limit.
				adWaitStart = Time.realtimeSinceStartup;
				
				ShowInterstitial ();
				
				yield return null;
		}
}
