/*
 * Waits half a second after Start, then calls MadLevel.Continue from a coroutine.
 */
using System.Collections;
using MadLevelManager;
using UnityEngine;

public class MGLoadingManager : MonoBehaviour
{
	private string nextLevelToLoadPrefs = "MGLoadingPref";

	private string levelToLoad = "Main Menu";

	private void Start()
	{
		base.StartCoroutine(this.loadingDelay());
	}

	private IEnumerator loadingDelay()
	{
		yield return new WaitForSeconds(0.5f);
		MadLevel.Continue();
	}
}
