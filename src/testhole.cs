using System;
using UnityEngine;

/// <summary>
/// State of a single-hole test scene; ballControl charges and shoots while menu equals gameMenu and the
/// ball is not in the hole.
/// </summary>
[Serializable]
public class testhole : MonoBehaviour
{
	[NonSerialized]
	public static bool isInHole;

	[NonSerialized]
	public static int gameMenu = 1;

	[NonSerialized]
	public static int menu;

	public void Main()
	{
	}
}
