using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh install: the scene is built by the host and its first frame run, and
/// what the game prints is kept for the test to read.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Engine.Reset();
		GameManager.applicationIsQuitting = false;
		Chartboost.hasAds = true;
		PlayerPrefs.UseFile(prefs);
		Console.SetOut(output);
		GardenScene.Build();
		Engine.Step(Hand.Frame);
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Printed()
	{
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static void Push(GameNavigationController.GameState state)
	{
		GameNavigationController.Instance.PushPanel(state);
	}

	/// <summary>The choices of the seeding screen, as the growing, makeover and final screens read them.</summary>
	protected static void Choose(int bushes, int flowers)
	{
		GameManager game = GameManager.Instance;
		game.grassName = "grass22";
		game.bush1Name = "bushes1bushes1";
		game.bush2Name = bushes > 1 ? "bushes2bushes2" : null;
		game.bush3Name = bushes > 2 ? "bushes3bushes3" : null;
		game.flower1Name = "flower1flower1";
		game.flower2Name = flowers > 1 ? "flower2flower2" : null;
		game.flower3Name = flowers > 2 ? "flower3flower3" : null;
		game.numberOfBushes = bushes;
		game.numberOfFlowers = flowers;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
