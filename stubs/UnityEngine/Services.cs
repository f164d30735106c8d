// Stand-in for the Unity engine: its services. AndroidJavaObject has no Java VM behind it, Social
// no platform; both log their calls. WWW does a real HTTP GET.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Host side: a test's own answers, by "class.method"; every other call answers default(T).</summary>
		public static Dictionary<string, object> answers = new Dictionary<string, object> ();
		string className;

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Call<object> (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			var key = className + "." + methodName;
			Debug.Log (key + "(" + string.Join (", ", args) + ")");
			object answer;
			return answers.TryGetValue (key, out answer) ? (T)answer : default(T);
		}
	}

	public class LocalUser
	{
		public string id = Environment.UserName;
		public string userName = Environment.UserName;
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser ();

		public static void ShowLeaderboardUI ()
		{
			Debug.Log ("Social.ShowLeaderboardUI");
		}

		public static void ShowAchievementsUI ()
		{
			Debug.Log ("Social.ShowAchievementsUI");
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log ("Social.ReportProgress " + achievementID + " " + progress);
		}
	}

	/// <summary>Finishes its GET in the constructor.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient ();
		public string text = string.Empty;
		public string error;

		public WWW (string url)
		{
			Debug.Log ("GET " + url);
			try {
				var response = client.GetAsync (url).Result;
				text = response.Content.ReadAsStringAsync ().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}

		public static string EscapeURL (string s)
		{
			return WebUtility.UrlEncode (s);
		}
	}
}
