// Stand-in for Unity's engine (not rebuilt here): the application, time, input, saved prefs, sound and log.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Application {

		public static int loadedLevel { get { return Engine.loaded; } }

		// Like Unity, the load happens at the end of the frame.
		public static void LoadLevel (int index)
		{
			Engine.loading = index;
		}

		public static void LoadLevelAsync (string name)
		{
			Engine.loading = Engine.scenes.FindIndex (s => s.name == name);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open: " + url);
		}
	}

	public static class Time {

		public static float timeScale = 1;
		// Scaled time since the start.
		public static float time;

		public static float deltaTime { get { return Engine.step * timeScale; } }
	}

	public enum KeyCode { None, Escape }

	public static class Input {

		// The key that is down during the next frame; the host sets it.
		public static KeyCode down;

		public static bool GetKeyDown (KeyCode key)
		{
			return key == down;
		}
	}

	// Kept in memory.
	public static class PlayerPrefs {

		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public static class AudioListener {

		public static bool pause;
		public static float volume = 1;
	}

	public static class Debug {

		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}

		// There is no renderer: nothing is drawn.
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public struct Color {

		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}
}
