// Stand-in for the Unity engine: time, input, saved values, the application and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>A press, release or touch that the host gives holds for one frame.</summary>
	public static class Input
	{
		static readonly List<string> down = new List<string> (), up = new List<string> ();
		static readonly List<string> nextDown = new List<string> (), nextUp = new List<string> ();
		static readonly List<Touch> nextTouches = new List<Touch> ();

		public static Touch[] touches { get; private set; } = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown (string key)
		{
			return down.Contains (key);
		}

		public static bool GetKeyUp (string key)
		{
			return up.Contains (key);
		}

		internal static void Press (string key, bool isDown)
		{
			(isDown ? nextDown : nextUp).Add (key);
		}

		internal static void Tap (Vector2 position)
		{
			// Every tap becomes one touch already in phase Ended, with no Began frame before it,
			// whereas a Unity touch starts in Began.
			nextTouches.Add (new Touch { phase = TouchPhase.Ended, position = position });
		}

		internal static void NextFrame ()
		{
			down.Clear ();
			down.AddRange (nextDown);
			nextDown.Clear ();
			up.Clear ();
			up.AddRange (nextUp);
			nextUp.Clear ();
			touches = nextTouches.ToArray ();
			nextTouches.Clear ();
		}

		internal static void Clear ()
		{
			NextFrame ();
			NextFrame ();
		}
	}

	/// <summary>Numbers kept in memory for the process; as in the engine, an int read as a float, or back, gives the default.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, double> values = new Dictionary<string, double> ();
		static readonly HashSet<string> floats = new HashSet<string> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			double value;
			return values.TryGetValue (key, out value) && !floats.Contains (key) ? (int)value : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			double value;
			return values.TryGetValue (key, out value) && floats.Contains (key) ? (float)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
			floats.Remove (key);
		}

		public static void SetFloat (string key, float value)
		{
			values[key] = value;
			floats.Add (key);
		}

		public static void DeleteKey (string key)
		{
			values.Remove (key);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}

		/// <summary>
		/// Does nothing, whereas Unity writes the saved values out to persistent storage.
		/// </summary>
		public static void Save ()
		{
		}

		/// <summary>Every saved value as key = number, sorted by key.</summary>
		public static IEnumerable<string> List ()
		{
			return values.OrderBy (v => v.Key, StringComparer.Ordinal).Select (v => v.Key + " = " +
				(floats.Contains (v.Key) ? ((float)v.Value).ToString (CultureInfo.InvariantCulture) : ((int)v.Value).ToString ()));
		}
	}

	/// <summary>No scenes exist here: a load, a URL or a quit is printed on a line of its own and remembered.</summary>
	public static class Application
	{
		public static int loadedLevel;
		public static int targetFrameRate;
		public static string levelRequested;
		public static string urlOpened;
		public static bool quitRequested;

		public static void LoadLevel (string name)
		{
			levelRequested = name;
			Console.WriteLine ("load level " + name);
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (index.ToString ());
		}

		public static void OpenURL (string url)
		{
			urlOpened = url;
			Console.WriteLine ("open url " + url);
		}

		public static void Quit ()
		{
			quitRequested = true;
			Console.WriteLine ("quit");
		}

		internal static void Clear ()
		{
			levelRequested = null;
			urlOpened = null;
			quitRequested = false;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("warning: " + message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("error: " + message);
		}

		/// <summary>
		/// Draws nothing, whereas Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 direction, Color color)
		{
		}
	}
}
