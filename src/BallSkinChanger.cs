/*
 * Reskins the object tagged "ball". It loads the prefab named in the "SelectedBall" preference
 * from Resources/Balls, spawns it at the ball's pose, hides the ball's mesh and parents the skin
 * to the ball so the skin follows it.
 */
using System;
using UnityEngine;

public class BallSkinChanger : MonoBehaviour
{
	public void SetBallSkin()
	{
		if (Utility.instance == null)
		{
			return;
		}
		GameObject ball = GameObject.FindGameObjectWithTag("ball");
		string selectedBall = PlayerPrefs.GetString("SelectedBall");
		if (ball != null)
		{
			UnityEngine.Object skinPrefab = Resources.Load("Balls/" + selectedBall, typeof(GameObject));
			GameObject skin = UnityEngine.Object.Instantiate(skinPrefab, ball.transform.position, ball.transform.rotation) as GameObject;
			ball.GetComponent<MeshRenderer>().enabled = false;
			skin.transform.parent = ball.transform;
		}
	}
}
