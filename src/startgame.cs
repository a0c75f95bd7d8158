/*
 * Creates the persistent game and music objects only when none tagged game or music exist, so
 * returning to this scene does not duplicate them; the prefabs must carry those tags.
 */
using System;
using UnityEngine;

[Serializable]
public class startgame : MonoBehaviour
{
	public GameObject game;

	public GameObject music;

	public void Awake()
	{
		if (GameObject.FindWithTag("game") == null)
		{
			UnityEngine.Object.Instantiate(this.game, Vector3.zero, Quaternion.identity);
		}
		if (GameObject.FindWithTag("music") == null)
		{
			UnityEngine.Object.Instantiate(this.music, Vector3.zero, Quaternion.identity);
		}
	}

	public void Main()
	{
	}
}
