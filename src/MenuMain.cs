/*
 * Main menu and credits screen. Start sets timeScale back to 1, shows the cross-promo, and
 * retargets the main camera's SmoothFollow. If the "ShouldLoadStore" preference or util.loadStore
 * requests it, Start clears the request and swaps to MenuSelection, so Store buttons on other
 * screens end in the store after loading this menu. OnGUI draws the logo with Play, Store, More
 * Games and Quit, or, when showCredit is set, the music credits with a Back button.
 */
using UnityEngine;
using MadLevelManager;

public class MenuMain : Menu {

	bool showCredit;

	private Texture2D credit;

	private CPNew crossPromo;

	public override void Start(){


		base.Start ();
		Time.timeScale = 1;
		credit = Resources.Load ("Credit", typeof(Texture2D)) as Texture2D;
		crossPromo = CPNew.instance;
		crossPromo.hide = false;
		Camera.main.gameObject.GetComponent<SmoothFollow> ().SetTarget (0, 20f, 3);
		// The preference outlasts the scene load; deleting it makes the request one-shot, and
		// clearing util.loadStore keeps the check below from adding a second MenuSelection.
		int loadStore = PlayerPrefs.GetInt ("ShouldLoadStore", 0);
		if (loadStore == 1) {
			PlayerPrefs.DeleteKey("ShouldLoadStore");
			util.loadStore = false;
			Destroy(this);
			gameObject.AddComponent<MenuSelection>();
		}
		if (util.loadStore) {
			util.loadStore = false;
			Destroy (this);
			gameObject.AddComponent<MenuSelection>();
		}
	}


	public override void OnGUI(){
		base.OnGUI ();

		if (!showCredit) {
			GUI.DrawTexture(new Rect(relWidth * 2, relHeight *1, relWidth * 6, relWidth * 1.49f), logo);
			
			GUI.skin.label.fontSize = (int)(0.022f * Screen.width);
			GUI.skin.button.fontSize = (int)(0.022f * Screen.width);
			GUI.skin.label.normal.textColor = Color.black;
			GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
			GUI.skin.button.fontSize = (int)(fontSize * Screen.width);

			// One column at 3 relWidth from 4 relHeight, stepping buttonSpacing per row.
			float x = relWidth * 3;
			float y = relHeight * 4;
			Rect r = new Rect(x,y,buttonWidth,buttonHeight);

			PlayButton(r);
			r.y += buttonSpacing;
			GUI.DrawTexture(r, button);
			DrawOutline (r, "Store");
			if (GUI.Button(r, "Store")){
				Destroy(this);
				gameObject.AddComponent<MenuSelection>();
			}
			r.y += buttonSpacing;
			MoreGamesButton(r);
			r.y += buttonSpacing;
			QuitButton (r);

			DrawFreeGame (new Rect(relWidth * 0.5f, relHeight * 4.5f, relWidth * 2, relWidth * 2.05f));

		} else {
			Rect r = new Rect(relWidth * 2, relHeight * 1, relWidth * 6, relWidth * 4.19f);

			r = new Rect(relWidth * 2, relHeight * 1.1f, relWidth * 6, relHeight);
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			DrawOutline (r, "Music by:");
			GUI.skin.label.normal.textColor = Color.white;
			GUI.Label (r, "Music by:");
			GUI.skin.label.normal.textColor = Color.black;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;

			// Credit buttons are 2.75 button widths by two button heights.
			r = new Rect(relWidth * 2.25f, relHeight * 2.5f, buttonWidth* 2.75f, buttonHeight* 2);

			// Both label and button sizes are set back to this label size afterwards.
			int oldFontSize = GUI.skin.label.fontSize;
			GUI.skin.label.fontSize = (int)(0.025f * Screen.width);
			GUI.skin.button.fontSize = (int)(0.025f * Screen.width);
			GUI.DrawTexture (r, button);
			DrawOutline (r, "Go Cart - Kevin MacLeod\nwww.incompetech.com");
			if (GUI.Button(r, "Go Cart - Kevin MacLeod\nwww.incompetech.com")) {
				Application.OpenURL("http://incompetech.com");
			}
			r = new Rect(relWidth * 2.25f, relHeight * 5, buttonWidth*2.75f, buttonHeight* 2);
			GUI.DrawTexture (r, button);
			DrawOutline (r, "Licensed under Creative Commons: \nBy Attribution 3.0");
			if (GUI.Button(r, "Licensed under Creative Commons: \nBy Attribution 3.0")) {
				Application.OpenURL("http://creativecommons.org/licenses/by/3.0/");
			}
			GUI.skin.label.fontSize = oldFontSize;
			GUI.skin.button.fontSize = oldFontSize;

			r= new Rect(relWidth *	4, relHeight*8, buttonWidth, buttonHeight);
			GUI.DrawTexture (r, button);
			
			DrawOutline (r, "Back");
			// Leaves the credits view inside this component and shows the cross-promo again.
			if (GUI.Button(r, "Back")){
				showCredit = false;
				crossPromo.hide = false;
			}
		}
	}
}
