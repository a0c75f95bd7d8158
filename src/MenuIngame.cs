using UnityEngine;

/// <summary>
/// The in-play overlay: shots left on a golf level, or the clock and coins on a timed coin level.
/// </summary>
public class MenuIngame : Menu {

	public static MenuIngame Instance;

	public override void Start(){
		base.Start ();
		Instance = this;
	}

	public override void OnGUI(){
		if (LevelManager.Instance == null) {
			return;
		}
		if (!LevelManager.Instance.isPlaying) {
			return;
		}

		base.OnGUI ();

		Rect r = new Rect (relWidth * 0.2f, relHeight * 0.2f, relWidth * 3, relHeight);
		if (DGameManager.instance != null) {
			OutlinedText (r, DGameManager.instance.FormatedTime ());
			r.y += relHeight;
			OutlinedText (r, DGameManager.instance.currentCoins + "/" + DGameManager.instance.maxCoins);
		} else {
			OutlinedText (r, "Shots left: " + GolfGameManager.shotsLeft);
		}
	}
}
