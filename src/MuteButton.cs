/*
 * Draws a mute toggle in the top-right corner on top of the menu GUI. It switches the attached
 * AudioSource between silence and 0.4 volume and swaps the icon to match. It also keeps the screen
 * awake. The Escape key quits from scene 0 and returns to scene 0 from any other scene.
 */
using UnityEngine;

public class MuteButton : Menu
{
		public bool amazonAppStore;
		bool sound = false;
		public Texture2D buttonMute;
		public Texture2D buttonUnmute;
		Texture2D tex;

		public override void Start ()
		{
				base.Start ();

		

				// These loads replace any textures assigned in the Inspector.
				buttonMute = Resources.Load ("Sound", typeof(Texture2D)) as Texture2D;
				buttonUnmute = Resources.Load ("NoSound", typeof(Texture2D)) as Texture2D;
				tex = buttonMute;

				// The screen does not dim during play.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}

		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						if (Application.loadedLevel == 0) {
								Application.Quit ();
						} else {
								Application.LoadLevel (0);
						}
				}
		}
		
		public override void OnGUI ()
		{
				// Hides the button while a LevelManager exists and is not playing; with no
				// LevelManager it is still drawn.
				if (LevelManager.Instance != null && !LevelManager.Instance.isPlaying)
						return;
				
				base.OnGUI ();
				if (!util.loading) {
						GUI.DrawTexture (new Rect (Screen.width - relWidth * 0.5f - 10, 10, relWidth * 0.5f, relWidth * 0.5f), tex);
						// A fully transparent color keeps the button itself invisible, so only the
						// texture drawn above shows, yet the button still catches clicks.
						GUI.color = new Color (1, 1, 1, 0);
						if (GUI.Button (new Rect (Screen.width - relWidth * 0.5f - 10, 10, relWidth * 0.5f, relWidth * 0.5f), string.Empty)) {
								// When sound is true the game is muted, so the first click sets
								// the volume to 0 and shows the unmute icon.
								sound = !sound;

								if (sound) {
										GetComponent<AudioSource> ().volume = 0;
										tex = buttonUnmute;
								} else {
										GetComponent<AudioSource> ().volume = 0.4f;
										tex = buttonMute;
								}
						}
						
						GUI.color = new Color (1, 1, 1, 1);
						
						GUI.skin = gS;
						
						float x = 0;
						float y = 0;
						Rect f = new Rect (x, y, buttonWidth, buttonHeight);
				}
		}
}
