using System;
using UnityEngine;

/// <summary>
/// The start: loads the game's scene as Unity would, then reads one command a line and prints
/// what the screen shows after each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Reset("PlayerPrefs.txt");
		Scene.Build();
		Host.Step();
		Console.Write(Shell.Show());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Shell.Do(line))
			{
				return;
			}
			Console.Write(Shell.Show());
		}
		Host.Quit();
	}
}
