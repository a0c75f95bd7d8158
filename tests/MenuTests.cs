/*
 * Walks the main menu flow from the splash screen and checks each button by its printed result.
 * The splash reaches the menu through the loading screen in about 130 frames, leaving one loading
 * manager and initialised ads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashReachesTheMainMenuThroughTheLoadingScreen()
	{
		this.Start();
		Assert.Contains("ui text \"Splash\"", this.Run("frames 10"));
		Assert.Contains("ui text \"Loading...\"", this.Run("frames 20"));
		string menu = this.Run("frames 100");
		Assert.Equal("Main Menu", Scene);
		Assert.DoesNotContain("Loading...", menu);
		Assert.Contains("button \"Play\"", menu);
		Assert.Single(Engine.objects, g => g.name == "Loading_Manager");
		Assert.True(Advertisement.isInitialized);
	}

	[Fact]
	public void PlayLoadsLevelSelectThroughTheLoadingScene()
	{
		this.MainMenu();
		this.Run("click Play");
		// The Loading scene is entered at once on the click, and the target scene follows within
		// 60 frames.
		Assert.Equal("Loading", Scene);
		this.Run("frames 60");
		Assert.Equal("Level Select", Scene);
	}

	[Fact]
	public void StoreSwapsInTheStoreScreen()
	{
		this.MainMenu();
		string store = this.Run("click Store");
		// Store replaces the main menu component with the selection component on the same Menu
		// object.
		Assert.NotNull(Find<MenuSelection>("Menu"));
		Assert.Null(Find<MenuMain>("Menu"));
		Assert.Contains("White Ball", store);
		Assert.Contains("button \"Select\"", store);
	}

	[Fact]
	public void QuitAndMoreGames()
	{
		this.MainMenu();
		Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=GarreVo", this.Run("click More Games"));
		this.Run("click Quit");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void MuteButtonTogglesVolumeAndIcon()
	{
		this.MainMenu();
		AudioSource music = Find<AudioSource>("Music(Clone)");
		// Clicking the same screen point twice toggles between silent (volume 0 and NoSound icon)
		// and volume 0.4 with the Sound icon.
		Assert.Contains("texture NoSound", this.Run("click 990 30"));
		Assert.Equal(0f, music.volume);
		Assert.Contains("texture Sound", this.Run("click 990 30"));
		Assert.Equal(0.4f, music.volume);
	}

	[Fact]
	public void EscapeReturnsToSceneZeroThenQuits()
	{
		this.MainMenu();
		// Escape on the main menu goes back to scene 0 (Splash) without quitting; a second Escape
		// there quits.
		this.Run("key Escape", "frames 2");
		Assert.Equal("Splash", Scene);
		Assert.False(Host.Quit);
		this.Run("key Escape");
		Assert.True(Host.Quit);
	}
}
