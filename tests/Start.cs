// Test helper: starts the program in this process as example/ does (its scenes, the splash, frames
// of game time) with a fresh data folder, and drives it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Start
{
	/// <summary>A fresh start: empty data folder (or the given one), splash loaded, run until the main menu is up.</summary>
	public static GameHandler ToMainMenu(string dataFolder = null)
	{
		// The last game saves on being torn down (GameHandler.OnDisable): into its own folder, not the new one.
		EngineHost.Reset();
		if (dataFolder == null)
		{
			dataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dataFolder);
		}
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataFolder);
		Steamworks.SteamClient.Reset();
		UnityEngine.Random.InitState(7);
		Scenes.RegisterAll();
		EngineHost.LoadScene("Splash");
		Assert.True(EngineHost.Run(30f, () => Handler() != null && Handler().WrapperRef != null && Handler().WrapperRef.MainMenuScript != null), "the main menu did not come up");
		EngineHost.Run(3f);
		return Handler();
	}

	public static GameHandler Handler()
	{
		GameObject g = EngineHost.Find("GameHandler");
		return g != null ? g.GetComponent<GameHandler>() : null;
	}

	public static bool Logged(string part) { return EngineHost.Log.Any(l => l.Contains(part)); }
}
