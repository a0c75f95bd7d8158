/*
 * Base class for the tests: it restarts the simulated player with shared static state reset, runs
 * typed commands and finds objects by name. Tests run one at a time because these statics and the
 * host are shared.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player as a user does: typed commands, the printed screen back.
/// </summary>
public abstract class Play
{
	protected static readonly IWebProxy NoServer = Play.ClosedPort();

	/// <summary>
	/// Port 0 lets the system pick a free port; the listener stops at once, so the proxy points at
	/// a port nothing listens on and web fetches fail fast.
	/// </summary>
	private static IWebProxy ClosedPort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return new WebProxy("http://127.0.0.1:" + port);
	}

	/// <summary>
	/// Only the screen printed after the last command is returned, or null when no command is
	/// given.
	/// </summary>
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
		// By default all HTTP goes through the closed port, so tests never reach the network.
		HttpClient.DefaultProxy = Play.NoServer;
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
		// Among objects with this name, takes the component from the last one that has it, or null
		// if none does.
		return Engine.objects.Where(g => g.name == name).Select(g => g.GetComponent<T>()).LastOrDefault(c => c != null);
	}

	protected static string Scene
	{
		get { return Engine.scenes[Engine.loadedLevel].Key; }
	}
}
