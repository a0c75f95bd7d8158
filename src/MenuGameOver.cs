/*
 * Game-over screen, drawn only while LevelManager is playing: a large yellow "Game Over!" title,
 * Store and Retry on one row, More Games below them and Main Menu below that. Store sets loadStore
 * and the "ShouldLoadStore" preference before loading the main menu, which then opens the store.
 */
using MadLevelManager;
using UnityEngine;

public class MenuGameOver : Menu {

	public override void OnGUI(){
		if (LevelManager.Instance == null) {
			return;
		}
		if (!LevelManager.Instance.isPlaying) {
			return;
		}

		base.OnGUI ();

		GUI.skin.button.fontSize = (int)(0.04f * Screen.width);
		GUI.skin.label.fontSize = (int)(0.07f * Screen.width);
		
		float x = relWidth * 2;
		float y = relHeight * 1;
		Rect r = new Rect (x, y, relWidth * 6, relHeight * 1.5f);
		DrawOutline (r, "Game Over!");
		gS.label.normal.textColor = Color.yellow; 
		GUI.Label (r, "Game Over!");
		gS.label.normal.textColor = Color.black;
		GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
		GUI.skin.button.fontSize = (int)(fontSize * Screen.width);
		r.x = relWidth * 3;
		r.y = relHeight * 3;
		r.width = buttonWidth;
		r.height = buttonHeight;
		GUI.DrawTexture(r, button);
		DrawOutline (r, "Store");
		if (GUI.Button (r, "Store")) {
			Utility.instance.loadStore = true;
			PlayerPrefs.SetInt("ShouldLoadStore", 1);
			MadLevel.LoadLevelByName("Main Menu");
		}
		r.x = relWidth * 5;

		RetryButton (r);

		r.x = relWidth * 4;
		// Main Menu goes two rows down, then r steps back one row so More Games sits between.
		r.y += buttonSpacing * 2;
		MainMenuButton (r);
		r.y -= buttonSpacing;
		MoreGamesButton (r);
		DrawFreeGame (new Rect(relWidth * 6.5f, relHeight * 3, relWidth * 2, relWidth * 2.05f));

		

	}
}
