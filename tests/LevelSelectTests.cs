/*
 * Tests the level select and store screens by setting saved progress and credits through
 * PlayerPrefs, clicking buttons and matching the printed screen. Each test first opens the scene
 * through the shared base class, which resets static state, so tests do not depend on one another.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : Play
{
	/// <summary>
	/// The pref is written after the scene has already run its first frame, so the two extra frames
	/// show the screen reading it again.
	/// </summary>
	private string LevelSelect(int savedLevel)
	{
		this.Start("Level Select");
		PlayerPrefs.SetInt("level", savedLevel);
		return this.Run("frames 2");
	}

	[Fact]
	public void LevelsUpToSavedLevelPlusOneArePlayable()
	{
		// With nothing saved only level 1 is open; saving 7 unlocks up to 8, and the screen picks
		// this up after a single frame without a reload.
		string fresh = this.LevelSelect(0);
		Assert.Contains("button \"1\" texture Level at", fresh);
		Assert.Contains("button \"2\" texture LockedLevel", fresh);
		PlayerPrefs.SetInt("level", 7);
		string seven = this.Run("frames 1");
		Assert.Contains("button \"8\" texture Level at", seven);
		Assert.Contains("button \"9\" texture LockedLevel at 290,380 102x102 (disabled)", seven);
		// A locked, disabled button does nothing: the scene is unchanged three frames later.
		this.Run("click 9", "frames 3");
		Assert.Equal("Level Select", Scene);
		Assert.Contains("texture LoadingOverlay", this.Run("click 8"));
		this.Run("frames 2");
		Assert.Equal("Level 8", Scene);
		// The loading flag must be cleared once the level is in, or the next load would stay
		// blocked.
		Assert.False(Utility.instance.loading);
	}

	[Fact]
	public void PagesWrapBothWays()
	{
		this.LevelSelect(0);
		// Pages hold ten levels, and left from the first page wraps to the last (41 - 50), then
		// right wraps back.
		Assert.Contains("Levels 41 - 50", this.Run("click LeftButton"));
		Assert.Contains("Levels 1 - 10", this.Run("click RightButton"));
		Assert.Contains("Levels 11 - 20", this.Run("click RightButton"));
	}

	[Fact]
	public void StoreWrapsUnlocksForCreditsAndSelects()
	{
		this.LevelSelect(0);
		// The store wraps the same way: left from the first ball lands on Gold Ball.
		Assert.Contains("\"Gold Ball\"", this.Run("click Store", "click LeftButton"));
		Assert.Contains("\"White Ball\"", this.Run("click RightButton"));
		PlayerPrefs.SetInt("Credits", 50);
		// With 50 credits against a cost of 100 the unlock fails and no credits are taken; with
		// 300 it succeeds and leaves 200.
		string poor = this.Run("click RightButton", "click Unlock");
		Assert.Contains("Cost: 100", poor);
		Assert.Equal(50, PlayerPrefs.GetInt("Credits"));
		PlayerPrefs.SetInt("Credits", 300);
		string bought = this.Run("click Unlock");
		Assert.Contains("button \"Select\"", bought);
		Assert.Equal(200, PlayerPrefs.GetInt("Credits"));
		// Selecting twice still leaves exactly one Red clone, so repeated selection must not spawn
		// duplicates.
		this.Run("click Select", "click Select");
		Assert.Equal("Red", PlayerPrefs.GetString("SelectedBall"));
		Assert.Single(Engine.objects, g => g.name == "Red(Clone)");
		this.Run("click Back");
		Assert.NotNull(Find<MenuMain>("Menu"));
		Utility.instance.LoadLevel("Level 2");
		Host.Frames(5);
		// In a level the chosen skin sits under the ball, whose own mesh is hidden so only the
		// skin shows.
		GameObject skin = Engine.objects.Single(g => g.name == "Red(Clone)" && g.activeSelf);
		Assert.Equal("ball(Clone)", skin.transform.parent.gameObject.name);
		Assert.False(skin.transform.parent.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void BothStoreRequestsOpenOneStoreScreen()
	{
		// Both the pref and the flag ask for the store, yet only one store screen is added, and
		// the flag is cleared one frame later.
		Host.Start(false, "Main Menu", null);
		PlayerPrefs.SetInt("ShouldLoadStore", 1);
		Utility.instance.loadStore = true;
		this.Run("frames 3");
		Assert.Single(Engine.objects.Single(g => g.name == "Menu").GetComponents<MenuSelection>());
		Host.Frames(1);
		Assert.False(Utility.instance.loadStore);
	}

	[Fact]
	public void ChoiceAndProgressSurviveARestart()
	{
		// A temp file backs PlayerPrefs, so restarting the host on the same file shows what
		// survives: the unlocked level 2 and the selected Gold Ball, which the store opens on.
		string file = Path.GetTempFileName();
		Host.Start(false, "Level Select", file);
		PlayerPrefs.SetInt("level", 1);
		PlayerPrefs.SetInt("Credits", 500);
		this.Run("frames 2", "click Store", "click LeftButton", "click Unlock", "click Select");
		Host.Start(false, "Level Select", file);
		string again = this.Run("frames 2");
		Assert.Contains("button \"2\" texture Level at", again);
		Assert.Contains("\"Gold Ball\"", this.Run("click Store"));
		Assert.Contains("button \"Select\"", this.Run("frames 1"));
		File.Delete(file);
	}
}
