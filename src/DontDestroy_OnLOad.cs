/*
 * Keeps this object alive across scene loads once Start runs.
 */
using System;
using UnityEngine;

public class DontDestroy_OnLOad : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}
}
