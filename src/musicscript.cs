/*
 * Keeps the music object alive across scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class musicscript : MonoBehaviour
{
	public void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public void Main()
	{
	}
}
