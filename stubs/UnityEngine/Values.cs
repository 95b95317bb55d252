// Stand-in for the Unity engine, not Unity's code: plain values, the application, prefs and the screen,
// written from the calls in src/.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1, 1), black = new Color(0, 0, 0, 1);
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public enum KeyCode { A, Escape, JoystickButton1 }
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum SystemLanguage { English, Chinese, ChineseSimplified, ChineseTraditional }

	public static class Screen
	{
		/// <summary>
		/// These are writable fields here, while Unity's Screen.width and height are read-only and
		/// report the real display.
		/// </summary>
		public static int width = 1920, height = 1080;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		/// <summary>
		/// This is a settable field here, but in Unity persistentDataPath and streamingAssetsPath
		/// are read-only.
		/// </summary>
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "picturebook", "files");
		public static void LoadLevel(string name) { Engine.load(name); }
		// Stops the frame loop, so the player ends.
		public static void Quit() { Engine.print("quit"); Engine.quit = true; }
	}

	/// <summary>Kept in a file under persistentDataPath, so values survive a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string file { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> all()
		{
			if (values != null && loadedFrom == file) return values;
			values = new Dictionary<string, string>();
			loadedFrom = file;
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file)) { string[] kv = line.Split('\t'); values[kv[0]] = kv[1]; }
			return values;
		}

		static void set(string key, string value)
		{
			// Each set rewrites the whole file at once, whereas Unity writes prefs to disk only on
			// Save or on quit.
			all()[key] = value;
			save();
		}

		static void save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key, int defaultValue = 0) { string v; int i; return all().TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { set(key, value.ToString()); }
		public static string GetString(string key, string defaultValue = "") { string v; return all().TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { set(key, value); }
		public static void DeleteAll() { all().Clear(); save(); }
	}

	public static class Resources
	{
		/// <summary>
		/// This does nothing and returns nothing, whereas Unity starts an unload and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.print("vibrate"); }
	}
}
