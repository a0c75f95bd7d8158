/*
 * Plays single numbered levels and checks shooting, the power bar, the camera, course pieces and
 * the cleared and game-over screens. Level starts "Level n", runs 20 frames and keeps the ball's
 * Rigidbody. Shot taps at a fixed spot, waits the given frames and taps again. Roll places the
 * ball and sets its velocity directly before running frames, so a course piece can be tested
 * without aiming a shot. Positions and velocities are compared through their ToString forms rather
 * than as floats.
 */
using System.IO;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class HoleTests : Play
{
	private Rigidbody ball;

	private void Level(int number)
	{
		this.Start("Level " + number);
		Host.Frames(20);
		this.ball = Find<Rigidbody>("ball(Clone)");
	}

	private string Shot(int chargeFrames)
	{
		this.Run("tap 880 100");
		Host.Frames(chargeFrames);
		return this.Run("tap 880 100");
	}

	private void Roll(Vector3 position, Vector3 velocity, int frames)
	{
		this.ball.transform.position = position;
		this.ball.velocity = velocity;
		Host.Frames(frames);
	}

	private bool AtTee
	{
		// Exact zeros for x and z, as after a reset onto the tee; the level starts the ball at (0,
		// 0.1, 0).
		get { return this.ball.transform.position.x == 0f && this.ball.transform.position.z == 0f && this.ball.transform.position.y > 0f; }
	}

	private string Arrow
	{
		// The arrow's material name shows its state: "Arrow" while it can be used, "Invisible"
		// otherwise.
		get { return Find<Renderer>("arrow").material.name; }
	}

	[Fact]
	public void LevelStartsBehindTheButtonScreenAndControls()
	{
		this.MainMenu();
		this.Run("click Play", "frames 60", "click 1", "frames 3");
		Assert.Equal("Level 1", Scene);
		Assert.False(LevelManager.Instance.isPlaying);
		// The level waits frozen at time scale 0 behind the start screen until Start is clicked.
		Assert.Equal(0f, Time.timeScale);
		PlayerPrefs.SetInt("Purchase_No_Ads", 1);
		Assert.Contains("button \"Start\"", this.Run("click Tap to play", "frames 60"));
		Assert.False(LevelManager.Instance.isPlaying);
		Assert.DoesNotContain("Tap to play", this.Run("click Start"));
		this.Run("frames 40");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(LevelManager.Instance.isPlaying);
		Assert.True(MenuIngame.Instance.music.activeSelf);
		Assert.Equal(0.4f, MenuIngame.Instance.music.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void TwoTapsShootAlongTheCameraAndTakeAShot()
	{
		this.Level(2);
		Assert.Equal(new Vector3(0f, 0.1f, 0f).ToString(), this.ball.transform.position.ToString());
		Assert.Equal("Arrow", this.Arrow);
		string charging = this.Run("tap 880 100");
		Assert.Contains("texture PowerBar0", charging);
		Host.Frames(60);
		// The second tap fires, so one of the three shots is used.
		Assert.Contains("Shots left: 2", this.Run("tap 880 100"));
		Assert.Equal(1, game.noOfHits);
		Assert.InRange(this.ball.velocity.z, 6f, 10f);
		// With the camera not turned, the shot goes straight along +z, with no sideways speed.
		Assert.Equal(0f, this.ball.velocity.x, 3);
		Assert.Equal("Invisible", this.Arrow);
		Host.Frames(300);
		Assert.Equal(Vector3.zero.ToString(), this.ball.velocity.ToString());
		Assert.Equal("Arrow", this.Arrow);
		// Once the ball stops, the camera pivot is expected at the ball's position.
		Assert.Equal(this.ball.transform.position.ToString(), Find<camPivot>("CamControl(Clone)").transform.position.ToString());
	}

	[Fact]
	public void PowerPingPongsAndRightClickCancels()
	{
		this.Level(2);
		this.Run("tap 880 100");
		Host.Frames(110);
		Assert.InRange(ballControl.hitPower, 16f, 17f);
		string falling = this.Run("frames 60");
		// Power rises to 16–17 after 110 frames, then falls to 9–11 after 60 more, so it goes back
		// and forth.
		Assert.InRange(ballControl.hitPower, 9f, 11f);
		// The trailing space keeps, for example, "PowerBar1" from matching "PowerBar10".
		Assert.Contains("texture PowerBar" + Mathf.Round(ballControl.hitPower) + " ", falling);
		Assert.DoesNotContain("PowerBar", this.Run("rightclick"));
		Assert.Equal(0f, ballControl.hitPower);
		this.Run("tap 880 100", "frames 30");
		// One tap only starts charging, so no shot is used and the ball stays still.
		Assert.Equal(3, GolfGameManager.shotsLeft);
		Assert.Equal(Vector3.zero.ToString(), this.ball.velocity.ToString());
		this.Run("rightclick");
		// A time scale of 18 makes each frame's step large, and the power bar must not then index
		// past its textures.
		Time.timeScale = 18f;
		this.Run("tap 880 100", "frames 8");
		Assert.DoesNotContain(Engine.log, line => line.Contains("IndexOutOfRange"));
	}

	[Fact]
	public void ArrowHidesWithoutShotsOrInTheHole()
	{
		this.Level(2);
		GolfGameManager.shotsLeft = 0;
		Host.Frames(1);
		Assert.Equal("Invisible", this.Arrow);
		GolfGameManager.shotsLeft = 1;
		game.isInHole = true;
		Host.Frames(1);
		Assert.Equal("Invisible", this.Arrow);
	}

	[Fact]
	public void CameraDragTurnsPivotAndShot()
	{
		this.Level(2);
		this.Run("drag 100 100 300 100");
		float yaw = Find<camPivot>("CamControl(Clone)").transform.eulerAngles.y;
		Assert.InRange(yaw, 20f, 90f);
		this.Shot(40);
		Host.Frames(1);
		Vector3 v = this.ball.velocity;
		// The shot follows the pivot's yaw: x over speed is sin(yaw) and z over speed is cos(yaw),
		// so a yaw of 90 would send the ball along +x.
		Assert.Equal(System.Math.Sin(yaw * System.Math.PI / 180.0), v.x / v.magnitude, 2);
		Assert.Equal(System.Math.Cos(yaw * System.Math.PI / 180.0), v.z / v.magnitude, 2);
	}

	[Fact]
	public void ShadowMaskFollowsWhatLiesBelow()
	{
		this.Level(2);
		Projector shadow = Find<Projector>("Shadow");
		Assert.Equal(1280, shadow.ignoreLayers);
		this.Roll(new Vector3(-8f, 3f, 5f), Vector3.zero, 1);
		// Moving the ball over another spot changes the projector's mask, so the shadow follows
		// the ground below the ball.
		Assert.Equal(256, shadow.ignoreLayers);
	}

	[Fact]
	public void CoursePiecesPushLiftAndTeleport()
	{
		this.Level(2);
		// The booster near x = 1 must raise a speed of 3 above 4.
		this.Roll(new Vector3(1f, 0.1f, 0f), new Vector3(3f, 0f, 0f), 30);
		Assert.True(this.ball.velocity.x > 4f, "booster");
		// Rolling left from x = -1.2 meets the jumper, which lifts the ball above 0.5.
		this.Roll(new Vector3(-1.2f, 0.1f, 0f), new Vector3(-2f, 0f, 0f), 15);
		Assert.True(this.ball.transform.position.y > 0.5f, "jumper");
		// The portal near z = -1.5 is expected to move the ball to z between 4 and 6.
		this.Roll(new Vector3(0f, 0.1f, -1.5f), new Vector3(0f, 0f, -3f), 30);
		Assert.InRange(this.ball.transform.position.z, 4f, 6f);
		Object.Destroy(GameObject.Find("PortalExit"));
		// Without PortalExit the same roll carries on past z = -3.
		this.Roll(new Vector3(0f, 0.1f, -1.5f), new Vector3(0f, 0f, -3f), 60);
		Assert.True(this.ball.transform.position.z < -3f, "no exit: passes through");
	}

	[Fact]
	public void TerrainAndFallLimitReset()
	{
		this.Level(2);
		// The terrain to the left resets the ball to the tee at once by default.
		this.Roll(new Vector3(-4.8f, 0.1f, 2f), new Vector3(-3f, 0f, 0f), 5);
		Assert.True(this.AtTee);
		ballControl control = Find<ballControl>("ball(Clone)");
		control.useDelay = true;
		control.terrainDelay = 1f;
		this.Roll(new Vector3(-4.8f, 0.1f, 2f), new Vector3(-3f, 0f, 0f), 30);
		// With a one-second delay the ball stays on the terrain for 30 frames, and 40 frames later
		// it is back on the tee, having played the sound named "ahhhh".
		Assert.True(this.ball.transform.position.x < -5f, "waits on the terrain");
		Host.Frames(40);
		Assert.True(this.AtTee);
		Assert.Equal("ahhhh", control.GetComponent<AudioSource>().lastOneShot);
		this.Roll(new Vector3(0f, -5.5f, 0f), Vector3.zero, 1);
		// Placing the ball at y = -5.5 is below the fall limit, so it must come back above -1.
		Assert.True(this.ball.transform.position.y > -1f, "fall limit");
	}

	[Fact]
	public void HolingOutClearsOnceAndSavesProgress()
	{
		string file = Path.GetTempFileName();
		// Progress is saved to this temporary file, and PlayerPrefs.Reload below reads it back in.
		this.Start("Level 7", false, file);
		Host.Frames(20);
		this.ball = Find<Rigidbody>("ball(Clone)");
		this.Shot(90);
		string cleared = this.Run("frames 120");
		Assert.Contains("\"Cleared Level 7\"", cleared);
		Assert.Contains("button \"Next Level\"", cleared);
		Assert.True(game.isInHole);
		Assert.Equal(7, PlayerPrefs.GetInt("level"));
		this.Roll(new Vector3(0f, 0.1f, 7f), new Vector3(0f, 0f, 2f), 30);
		// Rolling into the cup a second time must not add a second cleared menu or an in-game
		// menu.
		Assert.Single(GameObject.Find("Cup").GetComponents<MenuCleared>());
		Assert.Null(GameObject.Find("Cup").GetComponent<MenuIngame>());
		PlayerPrefs.Reload();
		// The saved profile has to mark level 7 as completed.
		Assert.Contains("7:completed", new MadLevelPlayerPrefsBackend().LoadProfile("_default"));
		this.Run("click Next Level", "frames 2");
		Assert.Equal("Loading", Scene);
		this.Run("frames 40");
		Assert.Equal("Level 8", Scene);
		File.Delete(file);
	}

	[Fact]
	public void LastLevelShowsClearedAllLevels()
	{
		// Level 50 is the last, so clearing it shows "Cleared All Levels" and no Next Level
		// button.
		this.Level(50);
		this.Shot(90);
		string cleared = this.Run("frames 120");
		Assert.Contains("\"Cleared All Levels\"", cleared);
		Assert.DoesNotContain("Next Level", cleared);
	}

	[Fact]
	public void GameOverFiveSecondsAfterTheLastShotThenRetry()
	{
		this.Level(2);
		Host.Frames(400);
		// 400 idle frames with shots left must not bring up Game Over.
		Assert.Null(GameObject.Find("Cup").GetComponent<MenuGameOver>());
		GolfGameManager.shotsLeft = 1;
		// Declining the video offer first lets Shot's first tap start charging.
		this.Run("tap 880 100", "click No thanks");
		this.Shot(20);
		Assert.Equal(0, GolfGameManager.shotsLeft);
		Assert.DoesNotContain("Game Over!", this.Run("frames 240"));
		// Game Over appears between 240 and 320 frames after the last shot.
		string over = this.Run("frames 80");
		Assert.Contains("\"Game Over!\"", over);
		Assert.Contains("button \"Retry\"", over);
		Assert.Single(GameObject.Find("Cup").GetComponents<MenuGameOver>());
		this.Run("click Retry", "frames 40");
		Assert.Equal("Level 2", Scene);
		// Retry reloads the same level with all three shots.
		Assert.Equal(3, GolfGameManager.shotsLeft);
	}
}
