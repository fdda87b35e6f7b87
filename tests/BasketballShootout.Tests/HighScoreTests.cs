// High scores and the game's server: items kept on the server, the global list on the screen, the local top ten,
// and the failure events when the server cannot be reached.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class HighScoreTests
{
	[Fact]
	public void ItemsSentToTheServerComeBackAndTheGlobalListReachesTheScreen()
	{
		string scores = Path.GetTempFileName();
		// Each line is rank, name and score; the screen shows the name and score joined by two
		// spaces.
		File.WriteAllText(scores, "1,Ann,900\n2,Bob,700\n");
		// A free loopback port, so the server is the test's own.
		string url = "http://127.0.0.1:" + FreePort() + "/";
		HttpListener server = GameServer.Start(url, scores);
		try
		{
			HttpClient client = new HttpClient();
			// The item is on the server before the game starts.
			client.PostAsync(url + "items", new FormUrlEncodedContent(new Dictionary<string, string> { { "id", "8000" }, { "quantity", "25" } })).Wait();
			// Set before the start, which asks this url for the kept items.
			ServerComScript.serverUrl = url;
			Game.StartAtMainMenu();	// the main menu's start asks the server for the kept items
			Assert.Equal(25, ItemListScript.virtualItemsCollection[8000].quantity);
			Assert.Equal(25, PlayerPrefs.GetInt("8000"));
			ItemManagerScript.AddFunds(5);
			// Five frames for the send: 25 + 5 = 30.
			Game.Frames(5);
			Assert.Contains("8000,30", client.GetStringAsync(url + "items").Result.Split('\n'));

			Game.Click("High Scores");
			Game.Frames(3);
			// Only the global list rows hold two spaces.
			Assert.Equal(new[] { "Ann  900", "Bob  700" }, GUI.Controls.Where(c => (c.text ?? "").Contains("  ")).Select(c => c.text));
			Game.Tap(10, 10);	// back
			Assert.NotNull(Game.Control("Play"));
		}
		finally
		{
			// Stopped even when an assert fails, so the port is freed.
			server.Stop();
		}
	}

	[Fact]
	public void LocalListKeepsTheTenBestInOrder()
	{
		Game.StartAtMainMenu();
		foreach (int score in new[] { 500, 100, 300 }) HighScoreManagerScript.AddScore(score);
		// Places not yet filled read 0.
		Assert.Equal(new[] { 500, 300, 100, 0 }, Scores().Take(4));

		foreach (int score in new[] { 900, 800, 700, 600, 400, 200, 50 }) HighScoreManagerScript.AddScore(score);
		HighScoreManagerScript.AddScore(10);	// below a full list: not kept
		HighScoreManagerScript.AddScore(250);	// between two kept ones: the last place drops
		HighScoreManagerScript.AddScore(150);	// the last place
		int[] expected = { 900, 800, 700, 600, 500, 400, 300, 250, 200, 150 };
		Assert.Equal(expected, Scores());

		Game.Click("High Scores");
		List<string> labels = GUI.Controls.Where(c => c.kind == "label").Select(c => c.text).ToList();
		for (int i = 0; i < 10; i++)
		{
			Assert.Equal(expected[i].ToString(), labels[labels.IndexOf((i + 1) + ".") + 1]);
		}
	}

	[Fact]
	public void ServerDownSendsTheFallbacksAndShowsNoGlobalList()
	{
		ServerComScript.serverUrl = "http://127.0.0.1:" + FreePort() + "/";
		Game.StartAtMainMenu();

		// With nothing listening on the port, the request answers with its fallback event.
		Assert.NotNull(Exchange(GameEventScript.EVENT_REQUEST_NET_ITEMS, null, GameEventScript.EVENT_GETTER_FAILED_FALLBACK));
		ArrayList item = new ArrayList { 8000, 5 };
		EventObjectScript failed = Exchange(GameEventScript.EVENT_SEND_ITEMS, item, GameEventScript.EVENT_SETTER_FAILED_FALLBACK);
		// The failed send hands back the same data object it was given.
		Assert.Same(item, failed.data);

		Game.Click("High Scores");
		Game.Frames(3);
		Assert.False(HighScoreManagerScript.globalScoresLoaded);
		Assert.DoesNotContain(GUI.Controls, c => (c.text ?? "").Contains("  "));
	}

	// Sends an event as the game's scripts do, runs frames, and answers the answer event (a copy), or null.
	private static EventObjectScript Exchange(GameEventScript p_send, object p_data, GameEventScript p_answer)
	{
		EventObjectScript answer = null;
		EventHandler listener = e => { if (e.ID == p_answer) answer = new EventObjectScript { ID = e.ID, data = e.data }; };
		EventManagerScript events = EventManagerScript.GetInstance();
		events.AddEventListener(listener);
		events.DispatchEvent(new EventObjectScript { ID = p_send, data = p_data });
		Game.Frames(5);
		// Removed so later tests see no stray listener.
		events.RemoveEventListener(listener);
		return answer;
	}

	private static int[] Scores() { return HighScoreManagerScript.GetHighScores().Select(h => h.score).ToArray(); }

	private static int FreePort()
	{
		// Port 0 lets the system pick a free one; once stopped, the port is free for a server or
		// left with nothing listening.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}
}
