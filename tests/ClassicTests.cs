/*
 * Plays the classic mode, in which each hole is its own scene. Begin starts with no level named
 * and the second flag set, clicks startgame, runs 30 frames and keeps the game component on
 * "game(Clone)". HoleOut charges a shot between two taps and then runs 300 frames, returning that
 * output as the scorecard. The tests check HUD and scorecard labels at fixed positions, moving on
 * to the next hole, the finish button on hole 9 only, the total screen, and the reset on going
 * back to the main menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests : Play
{
	private game round;

	private string Begin()
	{
		this.Start(null, true);
		string start = this.Run("click startgame", "frames 30");
		this.round = Find<game>("game(Clone)");
		return start;
	}

	private string HoleOut(int chargeFrames)
	{
		// The charge length decides the shot; 90 frames holes out in both holes these tests play.
		this.Run("tap 880 100", "frames " + chargeFrames, "tap 880 100");
		return this.Run("frames 300");
	}

	[Fact]
	public void TwoHoleRoundShowsTheScorecardAndGameTotal()
	{
		string hud = this.Begin();
		Assert.Equal("Hole 1", Scene);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.Contains("label \"2\" style score at 85,700", hud);
		Assert.Contains("label \"0\" style score at 85,731", hud);
		string card = this.HoleOut(90);
		Assert.Contains("label \"1\" style hits at 235,251", card);
		Assert.Contains("label \"-1\" style gametotal", card);
		Assert.Contains("style nexthole", card);
		Assert.DoesNotContain("style finish", card);
		hud = this.Run("click nexthole", "frames 30");
		Assert.Equal("Hole 2", Scene);
		Assert.Contains("label \"0\" style score at 85,731", hud);
		// A 5-frame charge is too weak to hole out, so the ball stays on the course and the next
		// frame shows the count as 1.
		this.Run("tap 880 100", "frames 5", "tap 880 100", "frames 300");
		Assert.Contains("label \"1\" style score at 85,731", this.Run("frames 1"));
		card = this.HoleOut(90);
		// The hole-2 column is at x 299, 64 pixels right of hole 1's at 235.
		Assert.Contains("label \"2\" style hits at 299,251", card);
		Assert.Contains("label \"-1\" style total at 299,300", card);
		Assert.Contains("label \"-2\" style gametotal", card);
	}

	[Fact]
	public void MainMenuResetsWithoutASecondGameOrMusic()
	{
		this.Begin();
		this.HoleOut(90);
		this.Run("click mainmenu", "frames 3");
		Assert.Equal("Hole Menu", Scene);
		// Going back to the menu must leave one game and one music object, not a second copy of
		// each.
		Assert.Single(Engine.objects, g => g.name == "game(Clone)");
		Assert.Single(Engine.objects, g => g.name == "music(Clone)");
		// The kept game component itself is reset, so round and shot counters start again.
		Assert.Equal(1, this.round.curentHole);
		Assert.Equal(0, game.noOfHits);
		Assert.Contains("style startgame", this.Run("frames 1"));
	}

	[Fact]
	public void FinishOnlyOnTheLastHoleThenTotalScreen()
	{
		this.Begin();
		this.HoleOut(90);
		// Moving the counter to 8 makes nexthole load "Hole 9", skipping the holes in between.
		this.round.curentHole = 8;
		this.Run("click nexthole", "frames 30");
		Assert.Equal("Hole 9", Scene);
		string card = this.HoleOut(90);
		Assert.Contains("style finish", card);
		Assert.DoesNotContain("style nexthole", card);
		string total = this.Run("click finish");
		Assert.Contains("texture TotalScore", total);
		Assert.Contains("style gametotal", total);
		this.Run("click mainmenu", "frames 3");
		Assert.Equal("Hole Menu", Scene);
		Assert.Equal(0, this.round.totalGameScore);
		this.Run("key Escape");
		// Escape from the hole menu is expected to quit the program.
		Assert.True(Host.Quit);
	}
}
