/*
 * Looks up the spawned ball each frame until it is found, and forwards the player's play or
 * decline choice to it by message after hiding the prompt UI.
 */
using UnityEngine;

	public class VideoAdControl : MonoBehaviour
	{
				public GameObject UIControl;
				GameObject ballControl;

				void Update ()
				{
						if (ballControl == null) {
								ballControl = GameObject.Find ("ball(Clone)");
						}
				}

				void ShowVideoAdUI ()
				{
						UIControl.SetActive (true);
				}

				public void VideoAdPlay ()
				{
						UIControl.SetActive (false);
						ballControl.SendMessage ("PlayVideoAd");
				}

				public void VideoAdDeclinePlay ()
				{
						UIControl.SetActive (false);
						ballControl.SendMessage ("DeclineVideoAd");
				}
	}
