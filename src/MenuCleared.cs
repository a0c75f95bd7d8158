/*
 * Level-cleared screen, drawn only while LevelManager exists and reports playing. Each pass lays
 * out Store, Next Level or Main Menu, More Games and a yellow outlined title. On its first pass it
 * marks the current level completed in the level profile. Store sets both
 * Utility.instance.loadStore and the "ShouldLoadStore" preference before loading the main menu,
 * where MenuMain reads them to open the store.
 */
using MadLevelManager;
using UnityEngine;

public class MenuCleared : Menu {

	/// <summary>
	/// Makes SetCompleted run once per component instead of on every GUI event.
	/// </summary>
	bool hasClearedLevel;
	/// <summary>
	/// Title text, set once when null and then reused.
	/// </summary>
	string s;

	public override void OnGUI(){
		if (LevelManager.Instance == null) {
			return;
		}
		if (!LevelManager.Instance.isPlaying) {
			return;
		}

		base.OnGUI();

		float x = relWidth * 4;
		float y = relHeight * 2.5f;
		Rect r = new Rect (x, y, buttonWidth, buttonHeight);
		
		y = relHeight * 4;
		r.y =y ;

		// Not the last scene in the build: Store sits at 3 relWidth and the next slot is at 5
		// relWidth; on level "50" Main Menu takes that slot, otherwise Next Level does and Main
		// Menu moves one row down at 4 relWidth.
		if (Application.loadedLevel < Application.levelCount - 1) {

			r.x = relWidth * 3;
			GUI.DrawTexture (r, button);
			DrawOutline(r, "Store");
			if (GUI.Button (r, "Store")) {
				Utility.instance.loadStore = true;
				PlayerPrefs.SetInt ("ShouldLoadStore", 1);
				MadLevel.LoadLevelByName ("Main Menu");
			}
			r.x += r.width;
			if (MadLevel.currentLevelName != "50") {
				GUI.DrawTexture (r, button);
				DrawOutline (r, "Next Level");
				if (GUI.Button (r, "Next Level")) {
					Destroy (this);
					// With no next level, the click only removes this menu.
					if (MadLevel.HasNext (MadLevel.Type.Level)) {
						MadLevel.LoadNext ();
					}	
				}
				r.x = relWidth * 4;
				r.y += buttonSpacing;
				MainMenuButton (r);
			} else {
				MainMenuButton(r);
			}
			if (s == null && MadLevel.currentLevelName != "50") {
				s = "Cleared Level " + MadLevel.currentLevelName;
			} else if (s == null && MadLevel.currentLevelName == "50"){
				s = "Cleared All Levels";
			}
		} else {
			// Last scene in the build: Store stays at 4 relWidth, 4 relHeight with Main Menu one
			// row below.
			GUI.DrawTexture (r, button);
			DrawOutline (r, "Store");
			if (GUI.Button (r, "Store")) {
				Utility.instance.loadStore = true;
				PlayerPrefs.SetInt ("ShouldLoadStore", 1);
				MadLevel.LoadLevelByName ("Main Menu");
			}
			r.y += buttonSpacing;
			MainMenuButton(r);



			s = "Cleared All Levels";
		}
		if (!hasClearedLevel) {
			hasClearedLevel = true;
			MadLevelManager.MadLevelProfile.SetCompleted( MadLevel.currentLevelName, true );
		}

		// Title at 5% of screen width, then both sizes go back to the base fraction for the
		// buttons below.
		GUI.skin.label.fontSize = (int)(0.05f * Screen.width);
		DrawOutline (new Rect(relWidth * 1.5f, relHeight * 1, relWidth * 7, relHeight * 1.5f), s);
		gS.label.normal.textColor = Color.yellow;
		GUI.Label (new Rect(relWidth * 1.5f, relHeight * 1, relWidth * 7, relHeight * 1.5f), s);
		gS.label.normal.textColor = Color.black;

		GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
		GUI.skin.button.fontSize = (int)(fontSize * Screen.width);

		// More Games goes one row below the last button placed.
		r.y += buttonSpacing;
		MoreGamesButton (r);

		DrawFreeGame (new Rect(relWidth * 6.5f, relHeight * 3, relWidth * 2, relWidth * 2.05f));
	}

}
