/*
 * Persistent game controller that keeps menu state in statics and draws every screen with IMGUI.
 * The main menu loads the current hole's scene, and the in-game HUD shows par, hits, hole number
 * and score. Once isInHole is set, it draws a scorecard of up to nine holes with main menu, next
 * hole or finish buttons. Scene index equals hole number, and scene 0 is the main menu. Update
 * derives each hole's score against par and records it while the ball is in the hole.
 */
using System;
using UnityEngine;

[Serializable]
public class game : MonoBehaviour
{
	[NonSerialized]
	public static int noOfHits;

	[NonSerialized]
	public static bool isInHole;

	[NonSerialized]
	public static int gameMenu = 1;

	[NonSerialized]
	public static int scoreMenu = 2;

	/// <summary>
	/// menu starts at 0, which equals mainMenu, so the main menu is shown first; gameMenu is 1 and
	/// scoreMenu is 2.
	/// </summary>
	[NonSerialized]
	public static int menu;

	[NonSerialized]
	public static int mainMenu;

	public int noOfHoles;

	/// <summary>
	/// Par per hole, indexed by hole number from 1, so this and the other per-hole arrays need
	/// noOfHoles + 1 entries.
	/// </summary>
	public int[] holes;

	public int[] holesHits;

	public int[] holesTotal;

	public int curentHole;

	public int holeTotalScore;

	public int totalGameScore;

	/// <summary>
	/// Reference resolution that the GUI matrix scales from.
	/// </summary>
	public float normalSW;

	public float normalSH;

	public GUISkin minigolfSkin;

	public Texture2D mainMenuBack;

	public Texture2D scores9;

	public Texture2D parHits;

	public Texture2D holeTotal;

	public Texture2D totalScoreTex;

	public void Awake()
	{
		// Survives LoadLevel, so the hole number and scores carry across hole scenes.
		UnityEngine.Object.DontDestroyOnLoad(this);
		this.curentHole = 1;
	}

	public void OnGUI()
	{
		GUI.skin = this.minigolfSkin;
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / this.normalSW, Screen.height / this.normalSH, 1f));
		if (menu == mainMenu)
		{
			GUI.DrawTexture(new Rect(0, 0, this.normalSW, this.normalSH), mainMenuBack);
			if (GUI.Button(new Rect(275f, 600f, 473f, 63f), string.Empty, "startgame"))
			{
				// Loads the scene numbered by the current hole and locks the cursor for play.
				Application.LoadLevel(this.curentHole);
				Cursor.lockState = CursorLockMode.Locked;
				Cursor.visible = false;
				menu = gameMenu;
			}
		}
		if (menu == scoreMenu)
		{
			GUI.DrawTexture(new Rect((1024 - totalScoreTex.width) / 2, (768 - totalScoreTex.height) / 2, totalScoreTex.width, totalScoreTex.height), totalScoreTex);
			GUI.Label(new Rect(480f, 397f, 60f, 30f), string.Empty + totalGameScore, "gametotal");
			if (GUI.Button(new Rect(395f, 460f, 236f, 35f), string.Empty, "mainmenu"))
			{
				// Returning to the main menu clears all progress back to hole 1.
				Application.LoadLevel(0);
				Cursor.lockState = CursorLockMode.None;
				Cursor.visible = true;
				menu = mainMenu;
				isInHole = false;
				this.curentHole = 1;
				noOfHits = 0;
				this.holeTotalScore = 0;
				this.totalGameScore = 0;
			}
		}
		if (menu == gameMenu && !isInHole)
		{
			GUI.DrawTexture(new Rect(0f, 768 - parHits.height, parHits.width, parHits.height), this.parHits);
			GUI.DrawTexture(new Rect(1024 - holeTotal.width, 768 - holeTotal.height, holeTotal.width, holeTotal.height), this.holeTotal);
			GUI.Label(new Rect(85f, 700f, 40f, 30f), string.Empty + holes[this.curentHole], "score");
			GUI.Label(new Rect(85f, 731f, 40f, 30f), string.Empty + noOfHits, "score");
			GUI.Label(new Rect(898f, 700f, 40f, 30f), string.Empty + this.curentHole, "score");
			GUI.Label(new Rect(898f, 731f, 40f, 30f), string.Empty + this.holeTotalScore, "score");
		}
		if (isInHole && menu == gameMenu)
		{
			// Recomputed from zero on each OnGUI pass by the loop below, so the total does not
			// grow from frame to frame.
			this.totalGameScore = 0;
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
			GUI.DrawTexture(new Rect((1024 - scores9.width) / 2, 100f, scores9.width, scores9.height), scores9);
			// One column per hole, 64 pixels apart, shown only for holes already reached.
			if (this.curentHole > 0)
			{
				GUI.Label(new Rect(235f, 202f, 40f, 30f), string.Empty + holes[1], "par");
				GUI.Label(new Rect(235f, 251f, 40f, 30f), string.Empty + this.holesHits[1], "hits");
				GUI.Label(new Rect(235f, 300f, 40f, 30f), string.Empty + this.holesTotal[1], "total");
			}
			if (this.curentHole > 1)
			{
				GUI.Label(new Rect(299f, 202f, 40f, 30f), string.Empty + holes[2], "par");
				GUI.Label(new Rect(299f, 251f, 40f, 30f), string.Empty + this.holesHits[2], "hits");
				GUI.Label(new Rect(299f, 300f, 40f, 30f), string.Empty + this.holesTotal[2], "total");
			}
			if (this.curentHole > 2)
			{
				GUI.Label(new Rect(363f, 202f, 40f, 30f), string.Empty + holes[3], "par");
				GUI.Label(new Rect(363f, 251f, 40f, 30f), string.Empty + this.holesHits[3], "hits");
				GUI.Label(new Rect(363f, 300f, 40f, 30f), string.Empty + this.holesTotal[3], "total");
			}
			if (this.curentHole > 3)
			{
				GUI.Label(new Rect(427f, 202f, 40f, 30f), string.Empty + holes[4], "par");
				GUI.Label(new Rect(427f, 251f, 40f, 30f), string.Empty + this.holesHits[4], "hits");
				GUI.Label(new Rect(427f, 300f, 40f, 30f), string.Empty + this.holesTotal[4], "total");
			}
			if (this.curentHole > 4)
			{
				GUI.Label(new Rect(491f, 202f, 40f, 30f), string.Empty + holes[5], "par");
				GUI.Label(new Rect(491f, 251f, 40f, 30f), string.Empty + this.holesHits[5], "hits");
				GUI.Label(new Rect(491f, 300f, 40f, 30f), string.Empty + this.holesTotal[5], "total");
			}
			if (this.curentHole > 5)
			{
				GUI.Label(new Rect(555f, 202f, 40f, 30f), string.Empty + holes[6], "par");
				GUI.Label(new Rect(555f, 251f, 40f, 30f), string.Empty + this.holesHits[6], "hits");
				GUI.Label(new Rect(555f, 300f, 40f, 30f), string.Empty + this.holesTotal[6], "total");
			}
			if (this.curentHole > 6)
			{
				GUI.Label(new Rect(619f, 202f, 40f, 30f), string.Empty + holes[7], "par");
				GUI.Label(new Rect(619f, 251f, 40f, 30f), string.Empty + this.holesHits[7], "hits");
				GUI.Label(new Rect(619f, 300f, 40f, 30f), string.Empty + this.holesTotal[7], "total");
			}
			if (this.curentHole > 7)
			{
				GUI.Label(new Rect(683f, 202f, 40f, 30f), string.Empty + holes[8], "par");
				GUI.Label(new Rect(683f, 251f, 40f, 30f), string.Empty + this.holesHits[8], "hits");
				GUI.Label(new Rect(683f, 300f, 40f, 30f), string.Empty + this.holesTotal[8], "total");
			}
			if (this.curentHole > 8)
			{
				GUI.Label(new Rect(747f, 202f, 40f, 30f), string.Empty + holes[9], "par");
				GUI.Label(new Rect(747f, 251f, 40f, 30f), string.Empty + this.holesHits[9], "hits");
				GUI.Label(new Rect(747f, 300f, 40f, 30f), string.Empty + this.holesTotal[9], "total");
			}
			// Sums the per-hole scores against par; for example, +1, 0 and -1 give 0.
			for (int i = 1; i <= this.curentHole; i++)
			{
				this.totalGameScore += this.holesTotal[i];
			}
			GUI.Label(new Rect(812f, 300f, 60f, 30f), string.Empty + this.totalGameScore, "gametotal");
			// Main menu and next hole buttons appear only before the last hole.
			if (this.curentHole < this.noOfHoles)
			{
				if (GUI.Button(new Rect(130f, 370f, 236f, 35f), string.Empty, "mainmenu"))
				{
					Application.LoadLevel(0);
					Cursor.lockState = CursorLockMode.None;
					Cursor.visible = true;
					menu = mainMenu;
					isInHole = false;
					this.curentHole = 1;
					noOfHits = 0;
					this.holeTotalScore = 0;
					this.totalGameScore = 0;
				}
				if (GUI.Button(new Rect(690f, 370f, 205f, 34f), string.Empty, "nexthole"))
				{
					if (this.curentHole < this.noOfHoles)
					{
						this.curentHole += 1;
					}
					Cursor.lockState = CursorLockMode.Locked;
					Cursor.visible = false;
					Application.LoadLevel(this.curentHole);
					isInHole = false;
					noOfHits = 0;
					this.holeTotalScore = 0;
				}
			}
			// On the last hole, finish switches to the final score screen.
			if (this.curentHole == this.noOfHoles && GUI.Button(new Rect(445f, 370f, 135f, 35f), string.Empty, "finish"))
			{
				menu = scoreMenu;
			}
		}
	}

	public void Update()
	{
		// Computed every frame so the HUD stays current; for example, 5 hits on a par of 3 gives
		// +2.
		this.holeTotalScore = noOfHits - this.holes[this.curentHole];
		if (isInHole)
		{
			// Results are written only while the ball is in the hole, so they store the final
			// count for that hole.
			this.holesTotal[this.curentHole] = this.holeTotalScore;
			this.holesHits[this.curentHole] = noOfHits;
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void Main()
	{
	}
}
