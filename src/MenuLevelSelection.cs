/*
 * Paged level-select grid. Each page shows levelsPerPage numbered buttons from the 50 levels;
 * levels up to one past the "level" preference are unlocked, and arrows cycle through the pages.
 * Store and Main Menu buttons swap this component for another menu. iL is the zero-based page
 * index and is changed only by Switch, which wraps at both ends.
 */
using UnityEngine;

public class MenuLevelSelection : Menu {

	public Texture2D lockedLevel;
	public Texture2D level;
	public Texture2D leftButton;
	public Texture2D rightButton;
	public int levelsPerPage = 10;
	private int levels = 50;
	public int iL;
	
	public override void Start(){
		base.Start ();
		lockedLevel = Resources.Load ("LockedLevel", typeof(Texture2D)) as Texture2D;
		level = Resources.Load ("Level", typeof(Texture2D)) as Texture2D;
		leftButton = Resources.Load ("LeftButton", typeof(Texture2D)) as Texture2D;
		rightButton = Resources.Load ("RightButton", typeof(Texture2D)) as Texture2D;
		CrossPromoOldGUI.instance.hide = true;
		iL = 0;
	}

	public override void OnGUI () {
		base.OnGUI ();
		
		GUI.skin.label.fontSize = (int)(0.045f * Screen.width);
		int x = (int)(relWidth * 2.85f);
		int y = relHeight;
		// A stored "level" of 3 unlocks levels 1 to 4; with no key the value is 1, and level 1 is
		// open anyway through the i == 1 test.
		int maxLevelIndex = PlayerPrefs.GetInt("level") + 1;
		
		OutlinedText(new Rect(relWidth * 3, relHeight * 0.05f, relWidth * 4, relHeight * 0.75f), "Levels " + (iL * levelsPerPage + 1) + " - " + (iL * levelsPerPage + levelsPerPage));
		
		
		Rect r = new Rect(x,y,relWidth,relWidth);
		GUI.skin.button.fontSize = (int)(0.045f * Screen.width);
		// Exclusive upper bound, capped at levels + 1: page 4 with 10 per page gives 51, so the
		// loop runs 41 to 50.
		int maxLevel = (iL * levelsPerPage + 1 + levelsPerPage) > levels? levels+1: iL * levelsPerPage + 1 + levelsPerPage;
		for (int i =  iL * levelsPerPage + 1; i < maxLevel; i++){
			if (i == 1 || maxLevelIndex >= i){
				GUI.DrawTexture (r, level);
				DrawOutline (r, string.Empty + i);
				if (GUI.Button(r, i + string.Empty)){
					Utility.instance.LoadLevel("Level " + i);
				}
			} else {
				GUI.DrawTexture (r, lockedLevel);
				// Disabled while drawing, so clicks on locked levels do nothing.
				GUI.enabled = false;
				DrawOutline (r, string.Empty + i);
				if (GUI.Button(r, i + string.Empty)){
				}
				GUI.enabled = true;
			}
			// In relWidth units x runs about 2.85, 3.95, 5.05, 6.15 and the next step passes 7, so
			// rows hold four buttons: a page of ten fills rows of 4, 4 and 2, two relHeight apart.
			r.x += (int)(relWidth * 1.1f);
			if (r.x >= relWidth * 7){
				r.x = (int)(relWidth * 2.85f);
				r.y += relHeight * 2;
			}
		}
		
		GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
		GUI.skin.button.fontSize = (int)(fontSize * Screen.width);
		
		r = new Rect(relWidth * 1, relHeight * 3.5f, relWidth, relWidth);
		// Arrows appear only when the levels span more than one page.
		if (levels > levelsPerPage){
			if (GUI.Button(r, leftButton)){
				Switch(-1);
			}
			r.x = relWidth * 8;
			if (GUI.Button(r, rightButton)){
				Switch(1);
			}
			
		}
		r.x = relWidth * 3;
		r.y = relHeight * 7.3f;
		r.width = buttonWidth;
		r.height = buttonHeight;
		GUI.DrawTexture(r, button);
		DrawOutline (r, "Store");
		if (GUI.Button (r, "Store")) {
			Destroy(this);
			gameObject.AddComponent<MenuSelection>();
		}
		r.x += relWidth * 2;
		GUI.DrawTexture(r, button);
		DrawOutline (r, "Main Menu");
		if (GUI.Button(r, "Main Menu")) {
			Destroy(this);
			gameObject.AddComponent<MenuMain>();
		}
		
	}
	
	/// <summary>
	/// With 50 levels at 10 per page there are 5 pages: -1 from page 0 goes to page 4, and +1 from
	/// page 4 goes to page 0.
	/// </summary>
	private void Switch(int i){
		iL += i;
		if (iL < 0) {
			iL = Mathf.CeilToInt((float)levels / (float)levelsPerPage) - 1;
		} else if (iL >= Mathf.CeilToInt((float)levels / (float)levelsPerPage)) {
			iL = 0;
		}
	}
}
