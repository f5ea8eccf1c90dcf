// The start: a fresh install of the game, its scene built and one round played to the end.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "garden-prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		PlayerPrefs.UseFile(prefs);
		GardenScene.Build();
		Round.Play();
		File.Delete(prefs);
	}
}
