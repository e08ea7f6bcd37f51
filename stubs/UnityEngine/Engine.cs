// Stands in for Unity's engine: time, input, application, saved preferences, logging and coroutine waits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>Input values that the host sets.</summary>
	public static class Input
	{
		public static float horizontal;
		public static float vertical;
		public static Vector3 acceleration;
		public static int touchCount;
		public static Touch touch;
		public static string heldKey = "";

		/// <summary>
		/// An axis name other than Horizontal or Vertical gives 0 here; Unity throws an
		/// ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
		}

		public static Touch GetTouch(int index)
		{
			return touch;
		}

		/// <summary>
		/// Only one held key exists here, so holding a second key releases the first; Unity reports
		/// each held key.
		/// </summary>
		public static bool GetKey(string name)
		{
			return name == heldKey;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			SceneManager.Load(name);
		}

		public static void LoadLevel(int index)
		{
			SceneManager.Load(index);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			SceneManager.quit = true;
			Console.WriteLine("quit");
		}
	}

	/// <summary>Kept in a plain file, key and value on each line, so progress lasts between runs.</summary>
	public static class PlayerPrefs
	{
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		/// <summary>Host side: points the preferences at another file, read when next used.</summary>
		public static void UseFile(string file)
		{
			path = file;
			values = null;
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static int GetInt(string key)
		{
			return int.TryParse(GetString(key), out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("log " + message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
