/*
 * Each OnGUI pass reads credits from PlayerPrefs and draws the selection name and credits. It then
 * draws arrow buttons that step the Selector, either an Unlock or a Select button, and the back
 * button one spacing below. Start loads the arrow textures and sends the menu camera to target 1.
 */
using UnityEngine;

/// <summary>
/// The ball-skin store: browses the Selector, unlocks a locked skin for its credit cost and selects an
/// unlocked one.
/// </summary>
public class MenuSelection : Menu {

	public Texture2D leftButton;
	public Texture2D rightButton;

	public override void Start(){
		base.Start ();
		leftButton = Resources.Load ("LeftButton", typeof(Texture2D)) as Texture2D;
		rightButton = Resources.Load ("RightButton", typeof(Texture2D)) as Texture2D;
		Camera.main.gameObject.GetComponent<SmoothFollow> ().SetTarget (1, 6f, 2);
	}

	public override void OnGUI(){
		base.OnGUI ();

		Selector selector = Selector.instance;
		int credits = PlayerPrefs.GetInt ("Credits");

		OutlinedText (new Rect(relWidth * 3, relHeight * 0.5f, relWidth * 4, relHeight), selector.CurrentSelectionName ());
		OutlinedText (new Rect(relWidth * 7, relHeight * 0.5f, relWidth * 3, relHeight), "Credits: " + credits);

		Rect r = new Rect(relWidth * 1, relHeight * 3.5f, relWidth, relWidth);
		if (GUI.Button(r, leftButton)){
			selector.Switch(-1);
		}
		r.x = relWidth * 8;
		if (GUI.Button(r, rightButton)){
			selector.Switch(1);
		}

		r = new Rect(relWidth * 4, relHeight * 6, buttonWidth, buttonHeight);
		if (selector.IsCurrentSelectionLocked ()) {
			OutlinedText (new Rect(relWidth * 3, relHeight * 5, relWidth * 4, relHeight), "Cost: " + selector.CurrentSelectionCost ());
			GUI.DrawTexture (r, button);
			DrawOutline (r, "Unlock");
			// The purchase happens only when credits cover the cost: 120 credits and a cost of 100
			// leave 20. With 80 credits the click does nothing.
			if (GUI.Button (r, "Unlock") && credits >= selector.CurrentSelectionCost ()) {
				PlayerPrefs.SetInt ("Credits", credits - selector.CurrentSelectionCost ());
				selector.CurrentSelectionUnlock ();
			}
		} else {
			GUI.DrawTexture (r, button);
			DrawOutline (r, "Select");
			if (GUI.Button (r, "Select")) {
				selector.SetSelection ();
			}
		}

		r.y += buttonSpacing;
		BackButton (r);
	}
}
