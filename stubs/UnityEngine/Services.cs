// Stand-in for the Unity engine's static services, which these machines lack: Time, Debug,
// Application, PlayerPrefs and Resources, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// The frame's step times timeScale, set by Engine.Frame.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1.0f;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Sends OnApplicationQuit to every script, saves PlayerPrefs and ends the host's loop.
		/// </summary>
		public static void Quit ()
		{
			Engine.Quit ();
		}

		/// <summary>
		/// At the end of the frame the scene is destroyed and built again; static fields keep their
		/// values.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Engine.LoadLevel (index);
		}
	}

	/// <summary>
	/// Values live in memory, read at the first use from a text file with one key a line
	/// (key, type and value, tab-separated): PlayerPrefs.txt in the working folder, or the path in
	/// the environment variable PLAYERPREFS. Save writes it.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		static string FilePath {
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, object> Values {
			get {
				if (s_Values == null) {
					s_Values = new Dictionary<string, object> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath)) {
							string[] part = line.Split ('\t', 3);
							if (part [1] == "int")
								s_Values [part [0]] = int.Parse (part [2], CultureInfo.InvariantCulture);
							else if (part [1] == "float")
								s_Values [part [0]] = float.Parse (part [2], CultureInfo.InvariantCulture);
							else
								s_Values [part [0]] = part [2];
						}
				}
				return s_Values;
			}
		}

		public static int GetInt (string key)
		{
			return Values.TryGetValue (key, out object value) && value is int i ? i : 0;
		}

		public static float GetFloat (string key)
		{
			return Values.TryGetValue (key, out object value) && value is float f ? f : 0.0f;
		}

		public static string GetString (string key)
		{
			return Values.TryGetValue (key, out object value) && value is string s ? s : "";
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			Values [key] = value;
		}

		public static void SetString (string key, string value)
		{
			Values [key] = value;
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> pair in Values) {
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add (pair.Key + "\t" + type + "\t" + Convert.ToString (pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines (FilePath, lines);
		}
	}

	/// <summary>
	/// Reads the file at that path, without its extension, under the program's Resources folder.
	/// </summary>
	public static class Resources
	{
		public static T Load<T> (string path) where T : Object
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			if (typeof(T) != typeof(TextAsset) || !Directory.Exists (dir))
				return null;
			string[] files = Directory.GetFiles (dir, Path.GetFileName (path) + ".*");
			return files.Length == 0 ? null : (T)(Object)new TextAsset (File.ReadAllText (files [0]));
		}
	}
}
