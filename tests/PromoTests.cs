/*
 * Checks the cross-promo panel against a local feed server and without one. The server starts on a
 * free port and serves the feed files from the test output folder; pointing the HTTP proxy at it
 * after Start sends the game's fetch there.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

public class PromoTests : Play
{
	[Fact]
	public void PanelShowsAFetchedGameAndOpensItsLink()
	{
		TcpListener feed = PromoFeed.Server.Start(0, AppContext.BaseDirectory);
		try
		{
			this.Start();
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)feed.LocalEndpoint).Port);
			string menu = this.Run("frames 130");
			XmlDocument doc = new XmlDocument();
			doc.Load(AppContext.BaseDirectory + "feed/games.xml");
			// Exactly one game from the feed file must have its promo text on screen; its
			// thumbnail and link are then checked against that entry.
			XmlNode game = doc.SelectNodes("games/game").Cast<XmlNode>().Single(g => menu.Contains("label \"" + g["promoText"].InnerText + "\""));
			Assert.Contains("texture thumb" + game.Attributes["id"].Value + ".png", menu);
			Assert.Contains("log: Application.OpenURL: " + game["Link"].InnerText, this.Run("click 100 400"));
			Host.Start(false, "Level Select", null);
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)feed.LocalEndpoint).Port);
			// On Level Select the panel background is drawn once, not once per request.
			Assert.Single(Regex.Matches(this.Run("frames 5"), "texture PromoBackground"));
		}
		finally
		{
			// The server is stopped even when an assertion fails, so the port is released.
			feed.Stop();
		}
	}

	[Fact]
	public void FailedFetchIsLoggedAndNothingDrawn()
	{
		// With the default closed-port proxy the fetch error is logged, no panel is drawn, and the
		// menu still works.
		string menu = this.MainMenu();
		Assert.Contains("log: ERROR: ", menu);
		Assert.DoesNotContain("PromoBackground", menu);
		Assert.Contains("button \"Play\"", menu);
	}
}
