/*
 * Starts a ScoreServer on a free loopback port as a background task and points a level's in-game
 * GUI at it through serveur. Scores are posted and fetched by SendMessage. The tests check the
 * goal text, the first and last achievements, and the error sound when the server or the player is
 * missing.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The in-game GUI of a level as the example builds it, against the score server stand-in.</summary>
public class ScoreTests : EngineTest
{
	static int FreePort ()
	{
		var probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		var port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		return port;
	}

	/// <summary>
	/// Returns host and port only, with no scheme.
	/// </summary>
	static string RunningServer ()
	{
		var port = FreePort ();
		var listener = ScoreServer.Listen (port);
		Task.Run (() => ScoreServer.Serve (listener));
		return "127.0.0.1:" + port;
	}

	static EL3D_GUI_INGAME Level (string serveur, string id)
	{
		// The local user is replaced before loading so the level sees this id and name.
		Social.localUser = new LocalUser { id = id, userName = "Player " + id };
		Example.Register ();
		PlayerLoop.Load (2);
		PlayerLoop.Frame ();
		var gui = GameObject.Find ("GUI").GetComponent<EL3D_GUI_INGAME> ();
		gui.serveur = serveur;
		return gui;
	}

	[Fact]
	public void PostedTimesGiveTheGoalAndTheFirstAndLastAchievements ()
	{
		var server = RunningServer ();
		var fast = Level (server, "fast");
		// Posting 41.5 makes that the goal shown.
		fast.gameObject.SendMessage ("postScore", 2, 41.5f);
		Assert.Equal ("Goal: 41.5 secs", fast.goaltxt.text);
		var slow = Level (server, "slow");
		slow.gameObject.SendMessage ("postScore", 2, 50f);
		slow.gameObject.SendMessage ("postScore", 2, 60f);
		// The slow player's goal stays at 50 after a later 60.
		Assert.Equal ("Goal: 50 secs", slow.goaltxt.text);
		// firstOne is reported once, and lastOne for each of the slow player's two posts.
		Assert.Equal (new[] { 1, 2 }, new[] { Count ("Social.ReportProgress firstOne 100"), Count ("Social.ReportProgress lastOne 100") });
		Assert.Contains ("retrieveScore TEXT 50:2:2", Debug.lines);

		var newcomer = Level (server, "new");
		newcomer.gameObject.SendMessage ("retrieveScore", 2);
		// A player with no time yet is greeted by user name instead of a goal.
		Assert.Equal ("Good luck Player new!", newcomer.goaltxt.text);
	}

	[Fact]
	public void AServerDownOrAPlayerNotSignedInGivesTheErrorSound ()
	{
		var down = Level ("127.0.0.1:" + FreePort (), "fast");
		down.gameObject.SendMessage ("postScore", 2, 41.5f);
		// With nothing listening, one post plays the error sound twice and leaves the goal text
		// empty.
		Assert.Equal (2, Count ("Play errorSnd"));
		Assert.Equal (string.Empty, down.goaltxt.text);

		var signedOut = Level (RunningServer (), string.Empty);
		signedOut.gameObject.SendMessage ("retrieveScore", 2);
		Assert.Equal (3, Count ("Play errorSnd"));
		// An empty id adds one error sound and leaves the text at "Loading...".
		Assert.Equal ("Loading...", signedOut.goaltxt.text);
	}
}
