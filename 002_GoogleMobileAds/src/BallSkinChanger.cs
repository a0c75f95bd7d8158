using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class BallSkinChanger : MonoBehaviour
{
	public void SetBallSkin()
	{
		if (Utility.instance == null)
		{
			return;
		}
		GameObject gameObject = GameObject.FindGameObjectWithTag("ball");
		string @string = PlayerPrefs.GetString("SelectedBall");
		if (gameObject != null)
		{
			UnityEngine.Object original = Resources.Load("Balls/" + @string, typeof(GameObject));
			GameObject gameObject2 = UnityEngine.Object.Instantiate(original, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			MeshRenderer component = gameObject.GetComponent<MeshRenderer>();
			component.enabled = false;
			gameObject2.transform.parent = gameObject.transform;
		}
	}
}
