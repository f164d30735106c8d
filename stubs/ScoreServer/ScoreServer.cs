// Stand-in for the game's score server: keeps each player's best (lowest) time on each level in
// memory and answers the in-game GUI's two pages, on 127.0.0.1 at the port it is given.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

public static class ScoreServer
{
	/// <summary>Level, then player id, then the best time.</summary>
	static readonly Dictionary<string, Dictionary<string, float>> best = new Dictionary<string, Dictionary<string, float>> ();

	public static void Main (string[] args)
	{
		var listener = Listen (int.Parse (args [0]));
		Console.WriteLine ("score server on " + listener.Prefixes.First ());
		Serve (listener);
	}

	public static HttpListener Listen (int port)
	{
		var listener = new HttpListener ();
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/dev/el3d/");
		listener.Start ();
		return listener;
	}

	public static void Serve (HttpListener listener)
	{
		while (true) {
			var context = listener.GetContext ();
			var answer = Answer (context.Request.Url.AbsolutePath, context.Request.QueryString);
			if (answer == null)
				context.Response.StatusCode = 404;
			var body = Encoding.UTF8.GetBytes (answer ?? "Not found");
			context.Response.OutputStream.Write (body, 0, body.Length);
			context.Response.Close ();
		}
	}

	/// <summary>postScore keeps the best time; retrieveScore gives time:rank:players (rank 1 the fastest), or 0:: with no time there.</summary>
	static string Answer (string page, NameValueCollection query)
	{
		var id = query ["id"];
		var level = query ["level"];
		float time;
		if (page == "/dev/el3d/postScore.php") {
			if (string.IsNullOrEmpty (id) || string.IsNullOrEmpty (level) || !float.TryParse (query ["time"], NumberStyles.Float, CultureInfo.InvariantCulture, out time))
				return "Wrong parameters";
			if (!best.ContainsKey (level))
				best [level] = new Dictionary<string, float> ();
			float old;
			if (!best [level].TryGetValue (id, out old) || time < old)
				best [level] [id] = time;
			return "OK";
		}
		if (page == "/dev/el3d/retrieveScore.php") {
			if (string.IsNullOrEmpty (id) || string.IsNullOrEmpty (level))
				return "Wrong parameters";
			Dictionary<string, float> times;
			if (!best.TryGetValue (level, out times) || !times.TryGetValue (id, out time))
				return "0::";
			return time.ToString (CultureInfo.InvariantCulture) + ":" + (1 + times.Values.Count (t => t < time)) + ":" + times.Count;
		}
		return null;
	}
}
