/*
 * Plays the clip named idle on this object's Animation component at start.
 */
using System;
using UnityEngine;

[Serializable]
public class selectanimation : MonoBehaviour
{
	public void Start()
	{
		base.GetComponent<Animation>().Play("idle");
	}

	public void Main()
	{
	}
}
