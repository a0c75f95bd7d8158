/*
 * Drives the golf ball with a click-count state machine: the first queued click starts a rising
 * and falling power meter, and the second fires an impulse along the camera's flattened forward
 * direction. Click only sets a flag, and Update consumes it once the ball is at rest. Touching
 * terrain or dropping below falllimit.fallLimit returns the ball to the last hit position, either
 * at once or after terrainDelay. The velocity components are published as statics every frame for
 * other scripts such as arrow. When one shot or none is left, a click may first offer a rewarded
 * video, and finishing it awards two shots through GolfGameManager.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

[Serializable]
public class ballControl : MonoBehaviour
{
	public Vector3 camDirection;

	public GameObject camObject;

	/// <summary>
	/// Consumed clicks: 0 is idle, 1 is charging, and 2 triggers HitBall, which sets it back to 0.
	/// </summary>
	public int clicks;

	/// <summary>
	/// True while the meter is falling from 18 back toward 0.
	/// </summary>
	public bool powerDown;

	/// <summary>
	/// Recovery point for terrain and fall resets, set 0.2 above the ball's position at each hit.
	/// </summary>
	public Vector3 hitPosition;

	/// <summary>
	/// Power bar frames indexed by the rounded hitPower, which runs from 0 to 18, so 19 textures
	/// are needed.
	/// </summary>
	public Texture2D[] pBar;

	public GUISkin gSkin;

	[NonSerialized]
	public static float hitPower;

	[NonSerialized]
	public static bool ballMove;

	[NonSerialized]
	public static float speedX;

	[NonSerialized]
	public static float speedY;

	[NonSerialized]
	public static float speedZ;

	public AudioClip ahhhhSound;

	public AudioClip ballHitSound;

	/// <summary>
	/// Set by terrain contact when useDelay is on; it keeps the ball counted as moving until the
	/// delayed reset.
	/// </summary>
	private bool outOfCourse;

	private float counter;

	public bool useDelay;

	public float terrainDelay;

	/// <summary>
	/// Real time of the last hit; game over waits 5 seconds past it so the final shot can roll out.
	/// </summary>
	public float time;

	public bool ballMoving;

	private AudioSource m_audio;

	private Rigidbody m_rigidbody;

	public string gameId;

	public bool enableTestMode;

	public string zoneId;

	public ShowOptions options;

	public GameObject videoControl;

	public bool clicked;

	/// <summary>
	/// Set when the ad offer is accepted or declined, so each ball offers it at most once.
	/// </summary>
	public bool hasShowVideoAd;

	public void Start()
	{
		this.initUnityAds();
		this.m_audio = base.GetComponent<AudioSource>();
		this.m_rigidbody = base.GetComponent<Rigidbody>();
		this.hitPosition = base.transform.position;
		GameObject gameObject = GameObject.Find("Shoot");
		if (gameObject != null)
		{
			gameObject.SendMessage("Setup");
		}
		GolfGameManager.instance.SetupBall();
	}

	public void initUnityAds()
	{
		this.gameId = "YOUR_UNITY_ADS_GAME_ID";
		this.zoneId = "rewardedVideoZone";
		this.options = new ShowOptions();
		this.options.resultCallback = new Action<ShowResult>(this.HandleShowResult);
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize(this.gameId, this.enableTestMode);
		}
	}

	/// <summary>
	/// Only a finished video awards shots; skipped or failed results are just logged.
	/// </summary>
	public void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			GolfGameManager.instance.AwardTwoShots();
			Debug.Log("Video completed.");
		}
		else if (result == ShowResult.Skipped)
		{
			Debug.LogWarning("Video was skipped.");
		}
		else if (result == ShowResult.Failed)
		{
			Debug.LogError("Video failed to show.");
		}
	}

	/// <summary>
	/// While moving, clicks are ignored. With more than one shot left a click is simply queued.
	/// Otherwise the ad prompt is shown if it has not been offered and an ad is ready, and in every
	/// other case the click is queued.
	/// </summary>
	public void Click()
	{
		if (!this.ballMoving)
		{
			if (GolfGameManager.shotsLeft > 1)
			{
				this.clicked = true;
			}
			else
			{
				if (this.videoControl == null)
				{
					this.videoControl = GameObject.Find("CanvasVideoAd");
				}
				if (!this.hasShowVideoAd && Advertisement.isInitialized && Advertisement.IsReady(this.zoneId) && this.videoControl != null)
				{
					this.videoControl.SendMessage("ShowVideoAdUI");
				}
				else
				{
					this.clicked = true;
				}
			}
		}
	}

	public void PlayVideoAd()
	{
		this.hasShowVideoAd = true;
		Advertisement.Show(this.zoneId, this.options);
	}

	public void DeclineVideoAd()
	{
		this.hasShowVideoAd = true;
	}

	public void Update()
	{
		// Runs first so that the zero test below sees velocities already snapped to zero.
		this.CheckSpeed();
		this.ballMoving = true;
		// Requiring !outOfCourse keeps ballMoving true during a terrain delay, which blocks
		// charging and game over.
		if (ballControl.speedX == 0 && ballControl.speedY == 0 && ballControl.speedZ == 0 && !this.outOfCourse)
		{
			this.ballMoving = false;
			if (!game.isInHole && GolfGameManager.playing)
			{
				if (GolfGameManager.shotsLeft <= 0 && Time.realtimeSinceStartup - this.time > 5f)
				{
					GolfGameManager.instance.GameOver();
				}
				else if (GolfGameManager.shotsLeft > 0)
				{
					if (this.clicked)
					{
						this.clicks++;
						this.clicked = false;
						// The second consumed click shoots; a third cannot occur because HitBall
						// resets clicks.
						if (this.clicks == 2)
						{
							this.HitBall();
						}
					}
					// Releasing the right mouse button cancels a charge in progress.
					if (Input.GetMouseButtonUp(1))
					{
						this.clicks = 0;
						ballControl.hitPower = 0;
					}
					if (this.clicks == 1)
					{
						// Power rises 9 per second to 18, which takes two seconds, then powerDown
						// makes it fall back to 0 before it rises again; at 60 fps each frame
						// changes it by 0.15.
						if (ballControl.hitPower < 18f && !this.powerDown)
						{
							ballControl.hitPower = Mathf.Clamp(ballControl.hitPower + 9 * Time.deltaTime, 0f, 18f);
						}
						else
						{
							this.powerDown = true;
							if (ballControl.hitPower > 0f && this.powerDown)
							{
								ballControl.hitPower = Mathf.Clamp(ballControl.hitPower - 9 * Time.deltaTime, 0f, 18f);
							}
							else
							{
								this.powerDown = false;
							}
						}
					}
				}
			}
			// Applies the same charge-and-hit handling whenever the testhole flags report play in
			// progress.
			if (!testhole.isInHole && testhole.menu == testhole.gameMenu)
			{
				if (this.clicked)
				{
					this.clicks++;
					this.clicked = false;
					if (this.clicks == 2)
					{
						this.HitBall();
					}
				}
				if (Input.GetMouseButtonUp(1))
				{
					this.clicks = 0;
					ballControl.hitPower = 0;
				}
				if (this.clicks == 1)
				{
					if (ballControl.hitPower < 18f && !this.powerDown)
					{
						ballControl.hitPower = Mathf.Clamp(ballControl.hitPower + 9 * Time.deltaTime, 0f, 18f);
					}
					else
					{
						this.powerDown = true;
						if (ballControl.hitPower > 0f && this.powerDown)
						{
							ballControl.hitPower = Mathf.Clamp(ballControl.hitPower - 9 * Time.deltaTime, 0f, 18f);
						}
						else
						{
							this.powerDown = false;
						}
					}
				}
			}
		}
		// Delayed terrain reset: counter accumulates frame time until it reaches terrainDelay,
		// then the ball returns to hitPosition.
		if (this.useDelay && this.outOfCourse)
		{
			if (this.counter < this.terrainDelay)
			{
				this.counter += Time.deltaTime;
			}
			else
			{
				this.outOfCourse = false;
				this.counter = 0;
				base.transform.position = this.hitPosition;
				this.m_audio.PlayOneShot(this.ahhhhSound);
				this.m_rigidbody.velocity = Vector3.zero;
			}
		}
		// A fall below the limit resets the ball at once and also clears any pending delayed
		// reset.
		if (base.transform.position.y < falllimit.fallLimit)
		{
			base.transform.position = this.hitPosition;
			this.m_audio.PlayOneShot(this.ahhhhSound);
			this.m_rigidbody.velocity = Vector3.zero;
			this.counter = 0;
			this.outOfCourse = false;
		}
	}

	public void OnGUI()
	{
		if (GolfGameManager.playing)
		{
			GUI.skin = this.gSkin;
			// Lays out the GUI at 1024x768 and scales it to the actual screen.
			GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 1024f, Screen.height / 768f, 1f));
			if (this.clicks == 1)
			{
				GUI.DrawTexture(new Rect(449f, 368f, 126f, 66f), this.pBar[(int)Mathf.Round(ballControl.hitPower)]);
			}
		}
	}

	public void CheckSpeed()
	{
		// Tiny residual speeds of 0.07 or less are zeroed so the exact-zero tests elsewhere can
		// detect rest.
		if (this.m_rigidbody.velocity.magnitude <= 0.07f)
		{
			this.m_rigidbody.velocity = Vector3.zero;
		}
		ballControl.speedX = this.m_rigidbody.velocity.x;
		ballControl.speedY = this.m_rigidbody.velocity.y;
		ballControl.speedZ = this.m_rigidbody.velocity.z;
	}

	public void HitBall()
	{
		this.camObject = GameObject.FindWithTag("MainCamera");
		this.camDirection = this.camObject.transform.forward;
		// Flattening keeps the shot horizontal, and normalizing lets hitPower alone set the
		// impulse size.
		this.camDirection.y = 0;
		this.hitPosition = base.transform.position;
		this.hitPosition.y += 0.2f;
		GolfGameManager.instance.HitBall();
		this.time = Time.realtimeSinceStartup;
		this.m_audio.PlayOneShot(this.ballHitSound);
		this.m_rigidbody.AddForce(this.camDirection.normalized * ballControl.hitPower, ForceMode.Impulse);
		this.clicks = 0;
		ballControl.hitPower = 0;
	}

	public void OnCollisionEnter(Collision col)
	{
		// Terrain is recognized either by the object name or by the tag.
		if (col.gameObject.name == "Terrain" || col.gameObject.tag == "terrain")
		{
			if (!this.useDelay)
			{
				base.transform.position = this.hitPosition;
				this.m_audio.PlayOneShot(this.ahhhhSound);
				this.m_rigidbody.velocity = Vector3.zero;
			}
			else
			{
				this.outOfCourse = true;
			}
		}
	}

	public void Main()
	{
	}
}
