// Stand-in for the Unity engine: the player loop, scenes, time, screen, input, immediate-mode GUI
// and the log. PlayerLoop and the members marked host side are what the host (the example, the
// tests) drives it with.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>Host side: one scene builder a build index.</summary>
		public static List<Action> scenes = new List<Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();
		internal static int frameCount, loadFrame;
		internal static int? pendingLevel;

		/// <summary>Host side: drops every object and builds scene index.</summary>
		public static void Load (int index)
		{
			objects.Clear ();
			invokes.Clear ();
			loadFrame = frameCount;
			Application.loadedLevel = index;
			scenes [index] ();
		}

		/// <summary>The enabled components of type T on active objects, in order.</summary>
		internal static List<T> Components<T> () where T : Component
		{
			return objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<T> ().Where (c => !(c is Behaviour) || (c as Behaviour).enabled).ToList ();
		}

		static void Send (string methodName, bool camerasOnly = false)
		{
			foreach (var behaviour in Components<MonoBehaviour> ())
				if (!camerasOnly || behaviour.GetComponent<Camera> ())
					behaviour.Message (methodName);
		}

		/// <summary>Host side: one frame of 1/60 s.</summary>
		public static void Frame ()
		{
			foreach (var behaviour in Components<MonoBehaviour> ().Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Message ("Start");
			}
			Send ("FixedUpdate");
			Send ("Update");
			foreach (var invoke in invokes.Where (i => i.Item3 <= Time.time).ToList ()) {
				invokes.Remove (invoke);
				invoke.Item1.Message (invoke.Item2);
			}
			Send ("LateUpdate");
			Send ("OnPreCull", true);
			GUI.screen.Clear ();
			Send ("OnGUI");
			foreach (var text in Components<GUIText> ())
				GUI.screen.Add ("GUIText " + text.text);
			foreach (var body in Components<Rigidbody> ())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			frameCount++;
			Input.click = null;
			if (pendingLevel.HasValue) {
				var level = pendingLevel.Value;
				pendingLevel = null;
				Load (level);
			}
		}

		/// <summary>Host side: frames for that many seconds.</summary>
		public static void Wait (float seconds)
		{
			for (var i = 0; i < Math.Round (seconds * 60); i++)
				Frame ();
		}

		/// <summary>Host side: a click at a GUI point (origin top left), one frame.</summary>
		public static void Click (float x, float y)
		{
			Input.click = new Vector2 (x, y);
			Frame ();
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static int levelCount { get { return PlayerLoop.scenes.Count; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index)
		{
			PlayerLoop.pendingLevel = index;
		}

		public static void Quit ()
		{
			Debug.Log ("Quit");
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return PlayerLoop.frameCount / 60f; } }
		public static float timeSinceLevelLoad { get { return (PlayerLoop.frameCount - PlayerLoop.loadFrame) / 60f; } }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>Axes, acceleration and touches stay as the host sets them; a click lasts one frame.</summary>
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 acceleration;
		public static List<Touch> touches = new List<Touch> ();
		public static Vector2? click;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && click.HasValue; }

		public static Vector3 mousePosition {
			get { return click.HasValue ? new Vector3 (click.Value.x, Screen.height - click.Value.y, 0) : Vector3.zero; }
		}

		public static float GetAxis (string axisName)
		{
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}
	}

	/// <summary>The one log: all that the engine would show or play; each line is echoed to the console.</summary>
	public static class Debug
	{
		public static List<string> lines = new List<string> ();

		public static void Log (object message)
		{
			lines.Add (message + string.Empty);
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Log ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Log ("Error: " + message);
		}
	}

	/// <summary>Each control adds what it draws to the frame's screen list and acts on the frame's click.</summary>
	public static class GUI
	{
		public delegate void WindowFunction (int id);

		public static GUISkin skin;
		public static List<string> screen = new List<string> ();
		static Vector2 origin, scrollViewOrigin;

		static bool Draw (string kind, Rect position, object content)
		{
			var rect = new Rect (origin.x + position.x, origin.y + position.y, position.width, position.height);
			var texture = content as Texture;
			screen.Add (kind + " " + (texture ? texture.name : content) + " " + rect);
			return Input.click.HasValue && rect.Contains (Input.click.Value);
		}

		public static void Box (Rect position, object content) { Draw ("Box", position, content); }
		public static bool Button (Rect position, object content) { return Draw ("Button", position, content); }
		public static void Label (Rect position, string text, GUIStyle style = null) { Draw ("Label", position, text); }
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { Draw ("DrawTexture", position, image); }
		public static bool Toggle (Rect position, bool value, string text) { return Draw ("Toggle", position, text) != value; }

		public static float HorizontalScrollbar (Rect position, float value, float size, float leftValue, float rightValue)
		{
			if (Draw ("HorizontalScrollbar", position, value))
				value = leftValue + (Input.click.Value.x - origin.x - position.x) / position.width * (rightValue - leftValue);
			return Mathf.Clamp (value, leftValue, rightValue - size);
		}

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw ("Window", clientRect, text);
			var saved = origin;
			origin = new Vector2 (origin.x + clientRect.x, origin.y + clientRect.y);
			func (id);
			origin = saved;
			return clientRect;
		}

		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollViewOrigin = origin;
			origin = new Vector2 (origin.x + position.x - scrollPosition.x, origin.y + position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView ()
		{
			origin = scrollViewOrigin;
		}
	}
}
