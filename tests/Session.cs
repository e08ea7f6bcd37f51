// Drives the example's scenes through the stand-in's frame loop as a player would, each test with its own
// PlayerPrefs file, and returns what the game printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Session
{
	/// <summary>A new run of the game on saved progress: stars given per level from index 0, deaths if set.</summary>
	public static string Start(string stars = null, int deaths = -1, bool mobile = false, string prefs = null)
	{
		PlayerPrefs.UseFile(prefs ?? Path.GetTempFileName());
		if (stars != null)
		{
			PlayerPrefs.SetString("Stars", stars.PadRight(44, '0'));
		}
		if (deaths >= 0)
		{
			PlayerPrefs.SetInt("Deaths", deaths);
		}
		Example.mobile = mobile;
		return Capture(Example.Start);
	}

	public static string Play(params string[] commands)
	{
		return Capture(() => Example.Run(new StringReader(string.Join("\n", commands))));
	}

	/// <summary>From the main menu into a level through the map, past level 1's tutorial.</summary>
	public static string EnterLevel(int level)
	{
		string output = Play("button Play", "frames 2", "click Level" + level, "click Level" + level, "frames 3");
		return level != 1 ? output : output + Play("click PromptBG", "click PromptBG", "frames 2");
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	static string Capture(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
