/*
 * Checks in-game rules in the Coin Run scene and in Level 3: coin counting, clearing, the timer,
 * touch zones, scrolling scenery, gizmos and the level navigation buttons. Most tests get the
 * scene through CoinRun, which waits two frames so the game manager singleton exists before it is
 * returned.
 */
using UnityEngine;
using Xunit;

public class MiscTests : Play
{
	private DGameManager CoinRun()
	{
		this.Start("Coin Run");
		Host.Frames(2);
		return DGameManager.instance;
	}

	[Fact]
	public void CoinLevelClearsAtTheLastCoin()
	{
		DGameManager manager = this.CoinRun();
		Assert.Contains("label \"0/3\"", this.Run("frames 1"));
		// Two of three coins only update the label and play the pickup sound; the third clears the
		// level.
		Assert.Contains("label \"2/3\"", this.Run("send GameManager AddCoin", "send GameManager AddCoin"));
		Assert.Null(manager.GetComponent<MenuCleared>());
		Assert.Equal("CoinPickUp", manager.GetComponent<AudioSource>().lastOneShot);
		this.Run("send GameManager AddCoin");
		// Clearing adds the cleared menu, stops the in-game menu and the car, removes the touch
		// controls, saves the scene index as the reached level and shows the cross-promo.
		Assert.NotNull(manager.GetComponent<MenuCleared>());
		Assert.False(manager.GetComponent<MenuIngame>().enabled);
		Assert.False(Find<CarController>("Car").enabled);
		Assert.Null(GameObject.Find("MobileControls"));
		Assert.Equal(Application.loadedLevel, PlayerPrefs.GetInt("level"));
		Assert.NotNull(Find<CrossPromoOldGUI>("CrossPromo(Clone)"));
	}

	[Fact]
	public void ClockShowsMinutesAndTimesOutOnce()
	{
		DGameManager manager = this.CoinRun();
		manager.time = 125.5f;
		// 125.5 seconds prints as 2:05: two minutes and five seconds, with the fraction dropped.
		Assert.Contains("label \"2:05\"", this.Run("frames 1"));
		manager.time = 0.5f;
		Assert.Contains("\"Game Over!\"", this.Run("frames 40"));
		// Coins gathered after time ran out neither clear the level nor add a second game-over
		// menu.
		this.Run("send GameManager AddCoin", "send GameManager AddCoin", "send GameManager AddCoin", "frames 10");
		Assert.Single(manager.gameObject.GetComponents<MenuGameOver>());
		Assert.Null(manager.GetComponent<MenuCleared>());
	}

	[Fact]
	public void TouchZonesGiveMinusOneZeroOrOne()
	{
		this.CoinRun();
		LeftRight leftRight = Find<LeftRight>("MobileControls");
		UpDown upDown = Find<UpDown>("MobileControls");
		// Left-half taps give -1 or 1 by side, and taps on the far right set the vertical input
		// instead, which also returns horizontal input to 0.
		this.Run("tap 100 150");
		Assert.Equal(-1f, leftRight.input);
		this.Run("tap 300 150");
		Assert.Equal(1f, leftRight.input);
		this.Run("tap 920 250");
		Assert.Equal(1f, upDown.input);
		this.Run("tap 920 50");
		Assert.Equal(-1f, upDown.input);
		Assert.Equal(0f, leftRight.input);
		// While time is paused taps are ignored; timeScale is static, so it is restored for later
		// tests.
		Time.timeScale = 0f;
		this.Run("tap 100 150");
		Assert.Equal(0f, leftRight.input);
		Time.timeScale = 1f;
	}

	[Fact]
	public void LevelSceneScriptsScrollPlayAndDrawGizmos()
	{
		this.Start("Level 3");
		Host.Frames(120);
		// Water scrolls down and clouds sideways at 0.1 per second of game time, compared to four
		// decimal places.
		Assert.Equal(Time.time * -0.1f, Find<Renderer>("Water").material.mainTextureOffset.y, 4);
		Assert.Equal(Time.time * 0.1f, Find<Renderer>("Clouds").material.mainTextureOffset.x, 4);
		Assert.Equal("idle", Find<Animation>("Flag").playing);
		string gizmos = this.Run("gizmos");
		Assert.Contains("icon tee.png at (0, 0.2, 0)", gizmos);
		Assert.Contains("line (-1000, -5, 0) to (1000, -5, 0)", gizmos);
		Assert.Contains("icon camcontrol.png", gizmos);
		this.Run("send Cup RemoveMenuIngame", "send Cup AddMenuGameOver");
		Assert.Null(Find<MenuIngame>("Cup"));
		Assert.NotNull(Find<MenuGameOver>("Cup"));
	}

	[Fact]
	public void NavigationButtonsAndKeptObjects()
	{
		this.MainMenu();
		Utility.instance.LoadLevel("Level 3");
		this.Run("frames 5", "click Levels", "frames 60");
		Assert.Equal("Level Select", Scene);
		Utility.instance.LoadLevel("Level 3");
		this.Run("frames 5", "click Menu", "frames 60");
		Assert.Equal("Main Menu", Scene);
		// After moving between scenes only one music object and one loading manager exist, so kept
		// objects are not duplicated.
		Assert.Single(Engine.objects, g => g.name == "Music(Clone)");
		Assert.Single(Engine.objects, g => g.name == "Loading_Manager");
	}
}
