using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on a PlayerPrefs file of the test's own, and drives it
/// with the host's commands.
/// </summary>
public static class Launch
{
	public static string NewSave()
	{
		return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	}

	/// <summary>
	/// Builds the scene and waits out the loading bar.
	/// </summary>
	public static void Start(string save)
	{
		Host.Reset(save);
		Scene.Build();
		Host.Run(3.2f);
	}

	public static string Start()
	{
		string save = NewSave();
		Start(save);
		return save;
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Shell.Do(line);
		}
	}

	public static GameObject On(string name)
	{
		return Shell.Find(name);
	}

	public static string Text(string name)
	{
		return Shell.Find(name).GetComponent<UILabel>().text;
	}
}
