/*
 * Runs one timed coin-collecting level. Update counts time down and calls GameOver at zero, while
 * AddCoin calls LevelCleared once every tagged coin is picked up. Either ending acts only while
 * playing is true: it adds its result menu, spawns the cross-promo prefab unless Utility reports
 * Amazon, and calls EndGame, which stops play so the other ending can no longer fire.
 */
using System;
using UnityEngine;

public class DGameManager : MonoBehaviour
{
	public static DGameManager instance;

	public AudioClip coinPickupSound;

	public GameObject crossPromo;

	public GameObject pointer;

	public Vector3 pointerOffset;

	public bool playing;

	private Utility util;

	private Transform car;

	private AudioSource m_audio;

	public float time;

	[HideInInspector]
	public int currentCoins;

	public int maxCoins;

	public GameObject[] coins;

	private void Awake()
	{
		DGameManager.instance = this;
		this.playing = true;
	}

	private void Start()
	{
		this.util = Utility.instance;
		this.m_audio = base.GetComponent<AudioSource>();
		this.car = GameObject.FindGameObjectWithTag("car").transform;
		this.maxCoins = GameObject.FindGameObjectsWithTag("Coin").Length;
		this.coins = GameObject.FindGameObjectsWithTag("Coin");
		base.gameObject.AddComponent<MenuIngame>();
		// This replaces the AudioSource fetched above with a newly added one, and AddCoin plays
		// the pickup sound through it.
		this.m_audio = base.gameObject.AddComponent<AudioSource>();
		this.coinPickupSound = (Resources.Load("CoinPickUp", typeof(AudioClip)) as AudioClip);
		this.crossPromo = (Resources.Load("CrossPromo", typeof(GameObject)) as GameObject);
	}

	private void Update()
	{
		if (this.playing)
		{
			this.time -= Time.deltaTime;
			// Clamping to zero keeps FormatedTime from showing a negative time.
			if (this.time <= 0f)
			{
				this.time = 0f;
				this.GameOver();
			}
		}
	}

	private void EndGame()
	{
		base.gameObject.GetComponent<MenuIngame>().enabled = false;
		this.car.SendMessage("DisableCarScript");
		this.playing = false;
		UnityEngine.Object.Destroy(GameObject.Find("MobileControls"));
	}

	public void AddCoin()
	{
		this.currentCoins++;
		this.m_audio.PlayOneShot(this.coinPickupSound);
		if (this.currentCoins >= this.maxCoins)
		{
			this.LevelCleared();
		}
	}

	public void GameOver()
	{
		if (this.playing)
		{
			base.gameObject.AddComponent<MenuGameOver>();
			if (!this.util.amazon)
			{
				UnityEngine.Object.Instantiate(this.crossPromo);
			}
			this.EndGame();
		}
	}

	public void LevelCleared()
	{
		if (this.playing)
		{
			base.gameObject.AddComponent<MenuCleared>();
			if (!this.util.amazon)
			{
				UnityEngine.Object.Instantiate(this.crossPromo);
			}
			// Only a higher build index is saved, so replaying an earlier level never lowers the
			// stored progress.
			if (Application.loadedLevel > PlayerPrefs.GetInt("level"))
			{
				PlayerPrefs.SetInt("level", Application.loadedLevel);
			}
			this.EndGame();
		}
	}

	public string FormatedTime()
	{
		// Only whole seconds are shown: 125.7 becomes 125, displayed as "2:05".
		return string.Format("{0}:{1:00}", (int)this.time / 60, (int)this.time % 60);
	}
}
