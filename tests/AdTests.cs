/*
 * Drives ad display through Loading_Manager and checks which ad path each request reaches by
 * reading only the Engine.log lines written during it. Menu opens the main menu, then sets the
 * manager's ad type and its interstitials-per-video count. ShowAd calls Show_Ad_Now, checks that
 * Black_Screen is already inactive, runs some frames, and returns "I", "V" or "-" for that one
 * call. Other tests use Run commands and static switches on the ad stubs (failLoads, nextResult,
 * isInitialized), so a test that changes them must set them back before it ends.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : Play
{
	private Loading_Manager manager;

	private void Menu(Loading_Manager.AdType type, int perVideo)
	{
		this.MainMenu();
		this.manager = Loading_Manager.Instance;
		this.manager.adType = type;
		this.manager.NumOfInterstitialPerVideoAd = perVideo;
	}

	private string ShowAd(int framesAfter = 40)
	{
		// Marks where this call's log lines begin, so an ad shown by an earlier call is never
		// counted again.
		int from = Engine.log.Count;
		this.manager.Show_Ad_Now();
		// Captured before the frames below run, so lines logged during those frames count neither
		// for this call nor for the next one, which starts its slice after them.
		string ran = string.Join("\n", Engine.log.Skip(from));
		Assert.False(this.manager.Black_Screen.activeSelf);
		Host.Frames(framesAfter);
		// An interstitial line wins when both kinds were logged; with neither, the result is "-".
		return ran.Contains("[AdMob] interstitial shown") ? "I" : (ran.Contains("[Unity Ads] video") ? "V" : "-");
	}

	[Theory]
	[InlineData(Loading_Manager.AdType.InterstitialAndVideoAds, 1, "IVIV")]
	[InlineData(Loading_Manager.AdType.InterstitialAndVideoAds, 2, "IIVI")]
	[InlineData(Loading_Manager.AdType.UnityAdsOnly, 1, "VVVV")]
	public void AdTypeSetsTheOrderOfAds(Loading_Manager.AdType type, int perVideo, string order)
	{
		this.Menu(type, perVideo);
		// Four calls in a row give one letter each, so with two interstitials per video the
		// expected "IIVI" is two interstitials, a video, then an interstitial again.
		Assert.Equal(order, this.ShowAd() + this.ShowAd() + this.ShowAd() + this.ShowAd());
	}

	[Fact]
	public void NoAdsPurchaseSkipsEveryAd()
	{
		this.Menu(Loading_Manager.AdType.InterstitialAndVideoAds, 1);
		// The flag is set only after the menu is up, so "--" requires Show_Ad_Now to read it on
		// every call.
		PlayerPrefs.SetInt("Purchase_No_Ads", 1);
		Assert.Equal("--", this.ShowAd() + this.ShowAd());
	}

	[Fact]
	public void CoverIsRemovedWhenNothingCanShow()
	{
		this.Menu(Loading_Manager.AdType.InterstitialOnly, 1);
		// Only one frame follows the first interstitial, and the second call is expected to show
		// nothing.
		Assert.Equal("I-", this.ShowAd(1) + this.ShowAd());
		InterstitialAd.failLoads = true;
		Utility.instance.LoadLevel("Level 2");
		Host.Frames(40);
		int from = Engine.log.Count;
		Ad.interstitial = null;
		Ad.RequestInterstitial();
		Host.Frames(120);
		// Exactly one failure line is expected after the fresh request, and the level must still
		// not be playing.
		Assert.Single(Engine.log.Skip(from), "[AdMob] interstitial failed to load");
		Assert.False(LevelManager.Instance.isPlaying);
		Assert.Null(Ad.interstitial);
		Assert.Equal("-", this.ShowAd(0));
		this.manager.adType = Loading_Manager.AdType.UnityAdsOnly;
		// A skipped video still writes the video log line, so it still reads as "V".
		Advertisement.nextResult = ShowResult.Skipped;
		Assert.Equal("V", this.ShowAd(0));
		// With Unity Ads reported uninitialized and interstitial loads working again, even the
		// UnityAdsOnly type is expected to give interstitials.
		Advertisement.isInitialized = false;
		InterstitialAd.failLoads = false;
		Host.Frames(40);
		Assert.Equal("II", this.ShowAd() + this.ShowAd());
		// These flags are static, so they are restored here or later tests would inherit them.
		Advertisement.isInitialized = true;
	}

	[Fact]
	public void UtilityAdCallsPreloadAndShowOnce()
	{
		this.Menu(Loading_Manager.AdType.InterstitialOnly, 1);
		this.Run("send Music(Clone) LoadInterstitial", "frames 40");
		Assert.Contains("log: [AdMob] interstitial shown", this.Run("send Music(Clone) ShowInterstitial"));
		this.Run("send Music(Clone) DestroyInterstitial");
		Assert.Contains("log: [AdMob] interstitial not ready", this.Run("send Music(Clone) ShowInterstitial"));
		// Each banner step is a separate command, and their outputs are joined so that each
		// expected log line can be looked for in one string.
		string banner = this.Run("send Music(Clone) LoadBanner") + this.Run("send Music(Clone) ShowBanner") + this.Run("send Music(Clone) HideBanner") + this.Run("send Music(Clone) DestroyBanner");
		Assert.Contains("banner loaded at Top", banner);
		Assert.Contains("banner shown", banner);
		Assert.Contains("banner hidden", banner);
		Assert.Contains("banner destroyed", banner);
		Utility.instance.showAdAfterNextLoad = true;
		Utility.instance.LoadLevel("Level 2");
		this.Run("frames 40", "send Music(Clone) DestroyInterstitial");
		// The flag must be cleared once the next level has loaded.
		Assert.False(Utility.instance.showAdAfterNextLoad);
		Assert.Contains("log: [AdMob] interstitial not ready", this.Run("send Music(Clone) ShowInterstitial"));
		this.Run("send Music(Clone) DestroyInterstitial", "key Escape", "frames 40");
		// Escape from a level is expected to go back to the Splash scene, and after that there is
		// still no interstitial ready.
		Assert.Equal("Splash", Scene);
		Assert.Contains("log: [AdMob] interstitial not ready", this.Run("send Music(Clone) ShowInterstitial"));
	}

	private void LastShot()
	{
		this.Start("Level 2");
		Host.Frames(20);
		// Set after the level has had 20 frames, so the level's own start-up does not overwrite
		// it.
		GolfGameManager.shotsLeft = 1;
	}

	[Theory]
	[InlineData("finish", 3)]
	[InlineData("skip", 1)]
	[InlineData("fail", 1)]
	public void RewardedVideoOnTheLastShot(string result, int shots)
	{
		this.LastShot();
		Assert.Contains("ui button \"Watch video\"", this.Run("tap 880 100"));
		this.Run("ad " + result, "click Watch video");
		// Only "finish" gives 3 shots back; with "skip" or "fail" the one shot that was left
		// stays.
		Assert.Equal(shots, GolfGameManager.shotsLeft);
		// The video is offered once only: the next tap at the same spot no longer shows the
		// button.
		Assert.DoesNotContain("Watch video", this.Run("tap 880 100"));
	}

	[Fact]
	public void DecliningTheVideoLetsTheNextTapCharge()
	{
		this.LastShot();
		this.Run("tap 880 100", "click No thanks");
		// After the offer is declined, the same tap starts charging instead, and no shot is used.
		Assert.Contains("texture PowerBar", this.Run("tap 880 100"));
		Assert.Equal(1, GolfGameManager.shotsLeft);
	}
}
