// Stand-in for the Unity engine's static services: Time, Input, Screen, Application, Debug,
// PlayerPrefs (kept in a file), Social, and the coroutine and inspector helpers. The host (see
// Host.cs) sets what a device would: time steps, the mouse, the screen and the language.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeSinceLevelLoad;
	}

	/// <summary>
	/// The mouse as the host moves and presses it.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool buttonDown;
		internal static bool buttonUp;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && buttonDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && buttonUp;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum SystemLanguage
	{
		Chinese,
		English,
		Unknown
	}

	public static class Application
	{
		public static bool runInBackground;

		/// <summary>
		/// Read from the machine's language setting (LC_ALL, LC_MESSAGES, LANG): zh is Chinese,
		/// en or none is English.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = null;
				foreach (string key in new string[] { "LC_ALL", "LC_MESSAGES", "LANG" })
				{
					lang = Environment.GetEnvironmentVariable(key);
					if (!string.IsNullOrEmpty(lang))
					{
						break;
					}
				}
				if (string.IsNullOrEmpty(lang) || lang == "C" || lang == "POSIX" || lang.StartsWith("en"))
				{
					return SystemLanguage.English;
				}
				return lang.StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.Unknown;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Key and value strings kept in a file, written at each change so that progress survives a
	/// restart. The file is PlayerPrefs.txt in the working folder unless path is set.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> _values;
		static string _path = "PlayerPrefs.txt";

		public static string path
		{
			get { return _path; }
			set
			{
				_path = value;
				_values = null;
			}
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (_values == null)
				{
					_values = new Dictionary<string, string>();
					if (File.Exists(_path))
					{
						foreach (string line in File.ReadAllLines(_path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								_values[line.Substring(0, tab)] = line.Substring(tab + 1);
							}
						}
					}
				}
				return _values;
			}
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
			Save();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add(pair.Key + "\t" + pair.Value.Replace("\n", " "));
			}
			File.WriteAllLines(_path, lines);
		}
	}

	/// <summary>
	/// No score service here: the callback, when given, gets no scores.
	/// </summary>
	public static class Social
	{
		public static void LoadScores(string leaderboardID, Action<object[]> callback)
		{
			if (callback != null)
			{
				callback(new object[0]);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class YieldInstruction
	{
	}

	/// <summary>
	/// Waits scaled time; never ends while the time scale is 0.
	/// </summary>
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal float wait;
		internal int resumeFrame;
		internal bool done;
	}
}
