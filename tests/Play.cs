using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player as a user does: typed commands, the printed screen back.
/// </summary>
public abstract class Play
{
	protected string Run(params string[] commands)
	{
		string screen = null;
		foreach (string command in commands)
		{
			screen = Host.Run(command);
		}
		return screen;
	}

	protected void Start(string scene = null, bool classic = false, string prefs = null)
	{
		ballControl.hitPower = 0f;
		game.noOfHits = 0;
		game.menu = game.mainMenu;
		Ad.interstitial = null;
		Host.Start(classic, scene, prefs);
		UnityEngine.Advertisements.Advertisement.nextResult = UnityEngine.Advertisements.ShowResult.Finished;
		GoogleMobileAds.Api.InterstitialAd.failLoads = false;
		Host.Frames(1);
	}

	protected string MainMenu()
	{
		this.Start();
		return this.Run("frames 130");
	}

	protected static T Find<T>(string name) where T : Component
	{
		return Engine.objects.Where(g => g.name == name).Select(g => g.GetComponent<T>()).LastOrDefault(c => c != null);
	}

	protected static string Scene
	{
		get { return Engine.scenes[Engine.loadedLevel].Key; }
	}
}
