/*
 * Abstract base for the immediate-mode menu screens. Start loads the shared skin and textures from
 * Resources, finds or creates the music object, takes its Utility component, and picks one of
 * three promoted game links with a matching icon. Each subclass's OnGUI should call this OnGUI
 * first, because it installs the skin and recomputes the layout units from the current screen
 * size. The button helpers draw a background texture and an outlined caption, place a GUI.Button
 * over the same rect and act on a click, often by destroying this component before loading a scene
 * or adding another menu.
 */
using UnityEngine;
using MadLevelManager;

public abstract class Menu : MonoBehaviour {

	public Utility	util;
	public GameObject	musicP;
	public GameObject	music;

	public GUISkin gS;

	public Texture2D googlePlayImage;
	public string playStoreLink;
	
	public Texture2D logo;

	public Texture2D gameIcon;
	public string	gameLink;

	public Texture2D button;

	public bool amazon;

	public float fontSize;
	public int relWidth;
	public int relHeight;
	public float buttonWidth;
	public float buttonHeight;
	public float buttonSpacing;

	public virtual void Start(){
		gS = Resources.Load ("TP", typeof(GUISkin)) as GUISkin;
		googlePlayImage = Resources.Load ("ButtonGPlay", typeof(Texture2D)) as Texture2D;
		logo = Resources.Load ("Logo", typeof(Texture2D)) as Texture2D;
		button = Resources.Load ("Button", typeof(Texture2D)) as Texture2D;

		playStoreLink = "https://play.google.com/store/apps/details?id=com.zalnetor.minigolffantasy";

		// Reuses the object if one exists, so a second copy is not made each time a menu starts;
		// Instantiate names its copy with the "(Clone)" suffix, which is the name searched for
		// here.
		music = GameObject.Find ("Music(Clone)");
		if (music == null) {
			musicP = Resources.Load ("Music", typeof(GameObject)) as GameObject;
			music = Instantiate (musicP, Vector3.zero, Quaternion.identity) as GameObject;
		}
		// util comes from the music object, so the loaded prefab must carry a Utility component or
		// util is null and the read below throws.
		util = music.GetComponent<Utility>();

		// Integer Random.Range excludes the upper bound, so rI is 1, 2 or 3 and each case is
		// reachable; the same number names the icon loaded below.
		int rI = Random.Range(1,4);
		switch (rI) {
		case 1:
			gameLink = "market://details?id=com.ZalneTor.KeepRollingIslands";
			break;
		case 2:
			gameLink = "market://details?id=com.ZalneTor.RCCarParking2";
			break;
		case 3:
			gameLink = "market://details?id=com.ZalneTor.buggystunts";
			break;
		}

		// For example, rI = 2 loads the texture named "2".
		string iconName = rI + string.Empty;
		gameIcon = Resources.Load (iconName, typeof(Texture2D)) as Texture2D;
	
		// Copied once, so later changes on util are not seen by this menu.
		amazon = util.amazon;

		// A fraction of screen width: at 1280 pixels wide, 0.0225 × 1280 = 28.8, cast down to 28.
		fontSize = 0.0225f;
	}

	public virtual void OnGUI(){
		GUI.skin = gS;
		GUI.skin.button.fontSize = (int)(fontSize * Screen.width);
		GUI.skin.label.fontSize = (int)(fontSize * Screen.width);

		// relWidth and relHeight are a tenth of the screen. At 1920×1080 they are 192 and 108,
		// giving 384×138.24 buttons with rows 151.2 apart.
		relWidth = (int)(Screen.width * 0.1f);
		relHeight = (int)(Screen.height * 0.1f);
		buttonWidth = relWidth * 2;
		buttonHeight = relWidth * 0.72f;
		buttonSpacing = relHeight * 1.4f;
	}

	/// <summary>
	/// Draws the text one pixel left, right, above and below r, moving r back between draws; a main
	/// label drawn afterwards sits inside this outline, which uses the skin's current label colour.
	/// </summary>
	public void DrawOutline(Rect r, string text){
		int border = 1;
		r.x -= border;
		GUI.Label(r, text);
		r.x += border * 2;
		GUI.Label(r, text);
		r.x -= border;
		r.y -= border;
		GUI.Label(r, text);
		r.y += border * 2;
		GUI.Label(r, text);

	}
	
	public void DrawFreeGame(Rect r){
		if (!amazon) {
		}
	}

	public void MoreGamesButton(Rect r){
		if (!amazon) {
			GUI.DrawTexture (r, button);
			DrawOutline(r, "More Games");
			if (GUI.Button (r, "More Games")) {
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=GarreVo");
			}
		}
	}

	public void PlayStoreButton(Rect r){
		GUI.DrawTexture (r, googlePlayImage);
		if (GUI.Button (r, string.Empty)) {
			Application.OpenURL(playStoreLink);
		}
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame, so this component is removed as the load
	/// starts.
	/// </summary>
	public void MainMenuButton(Rect r){
		GUI.DrawTexture (r, button);
		DrawOutline (r, "Main Menu");
		if (GUI.Button (r, "Main Menu")) {
			Destroy(this);
			MadLevel.LoadLevelByName("Main Menu");
		}
	}

	public void RetryButton(Rect r){
		GUI.DrawTexture (r, button);
		DrawOutline (r, "Retry");
		if (GUI.Button(r, "Retry")){
			Destroy(this);
			MadLevel.ReloadCurrent();
		}
	}

	public void PlayButton(Rect r){
		GUI.DrawTexture (r, button);
		DrawOutline (r, "Play");
		if (GUI.Button(r, "Play")) { 
			MadLevel.LoadLevelByName("Level Select");
		}
	}

	public void QuitButton(Rect r){
		GUI.DrawTexture (r, button);
		DrawOutline (r, "Quit");
		if (GUI.Button(r, "Quit")) {
			Application.Quit();
		}
	}

	/// <summary>
	/// Swaps this menu for a MenuMain on the same GameObject.
	/// </summary>
	public void BackButton(Rect r){
		GUI.DrawTexture (r, button);
		DrawOutline (r, "Back");
		if (GUI.Button(r, "Back")){
			Destroy(this);
			gameObject.AddComponent<MenuMain>();
		}
	}


	/// <summary>
	/// Outline in the current label colour, then white text on top; the colour is restored so later
	/// labels are unaffected.
	/// </summary>
	public void OutlinedText(Rect r,string text){
		DrawOutline (r, text);
		Color original = GUI.skin.label.normal.textColor;
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label (r, text);
		GUI.skin.label.normal.textColor = original;
	}

}
