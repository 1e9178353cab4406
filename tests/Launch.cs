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

/// <summary>
/// Drives a run as a player would: reads the pose wall ahead and taps to its pose or past it.
/// </summary>
public static class Runner
{
	public static MGameController Game
	{
		get { return MGameController.instance; }
	}

	/// <summary>
	/// From the start screen into a run against the chosen chaser; the pose lesson counts as
	/// seen unless asked for.
	/// </summary>
	public static void Play(bool lessonSeen = true, string chaser = "SelectPlayer0")
	{
		MDataSave.instance.AniTeach = lessonSeen;
		UnityEngine.Random.seed = 7;
		Launch.Do("click ShowLevel", "click ShowNorPlayMenu", "click " + chaser, "click Play");
	}

	public static MAniWall PoseWallAhead()
	{
		RaycastHit hit;
		Transform player = Game.CurPlayer;
		if (player != null && Physics.Raycast(player.position + Vector3.up * 0.5f, player.forward, out hit, 40f, 1 << CGameLayer.WALL_LAYER))
		{
			return hit.collider.GetComponent<MAniWall>();
		}
		return null;
	}

	/// <summary>
	/// Runs until a broken wall lies ahead of the player, strikes its pose (or another one),
	/// and runs until the player has met it.
	/// </summary>
	public static void MeetWall(bool rightPose)
	{
		for (int i = 0; i < 3000 && (MGameController.progress < 70 || PoseWallAhead() == null); i++)
		{
			Host.Step();
		}
		MAniWall wall = PoseWallAhead();
		while ((Game.GamePlayer.PoseType == wall.PoseType) != rightPose)
		{
			Launch.Do("tap");
		}
		for (int i = 0; i < 500 && ReferenceEquals(PoseWallAhead(), wall); i++)
		{
			Host.Step();
		}
		Assert.True(!ReferenceEquals(PoseWallAhead(), wall), "the player did not reach the wall\n" + Shell.Show());
	}
}
