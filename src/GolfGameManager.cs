/*
 * Runs one golf hole from the cup object. Awake sets the static shot count and playing flag before
 * any Start runs. Start spawns the ball and camera prefabs at the tee and adds the in-play menu.
 * Each hit takes one shot, and AwardTwoShots adds two. Entering the cup trigger clears the hole,
 * while GameOver loses it; both finish only while playing is true, so one outcome wins.
 */
using System;
using UnityEngine;

public class GolfGameManager : MonoBehaviour
{
	public static GolfGameManager instance;

	public static int shotsLeft;

	public static bool playing;

	public int shots;

	public Transform tee;

	private void Awake()
	{
		GolfGameManager.instance = this;
		GolfGameManager.shotsLeft = this.shots;
		GolfGameManager.playing = true;
		game.isInHole = false;
	}

	private void Start()
	{
		UnityEngine.Object.Instantiate(Resources.Load("ball", typeof(GameObject)), this.tee.position, this.tee.rotation);
		UnityEngine.Object.Instantiate(Resources.Load("CamControl", typeof(GameObject)), this.tee.position, this.tee.rotation);
		base.GetComponent<MenuHandler>().AddMenuIngame();
	}

	public void SetupBall()
	{
		base.GetComponent<BallSkinChanger>().SetBallSkin();
	}

	public void HitBall()
	{
		GolfGameManager.shotsLeft--;
		game.noOfHits++;
	}

	public void AwardTwoShots()
	{
		GolfGameManager.shotsLeft += 2;
	}

	public void GameOver()
	{
		if (GolfGameManager.playing)
		{
			base.GetComponent<MenuHandler>().AddMenuGameOver();
			this.EndGame();
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (GolfGameManager.playing)
		{
			game.isInHole = true;
			base.GetComponent<MenuHandler>().AddMenuCleared();
			// The "level" pref keeps the highest scene index cleared: clearing scene 5 after scene
			// 7 leaves 7.
			if (Application.loadedLevel > PlayerPrefs.GetInt("level"))
			{
				PlayerPrefs.SetInt("level", Application.loadedLevel);
			}
			this.EndGame();
		}
	}

	private void EndGame()
	{
		base.GetComponent<MenuHandler>().RemoveMenuIngame();
		GolfGameManager.playing = false;
	}
}
