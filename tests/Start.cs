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
		// The game before is ended first: it saves (OnDisable) into its own folder.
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

	/// <summary>From the main menu: Start, a difficulty button, then run until the game is on.</summary>
	public static GameHandler NewGame(string difficultyButton = "NormalBtn")
	{
		GameHandler gh = ToMainMenu();
		Assert.True(EngineHost.Click("StartBtn"));
		EngineHost.Run(3f);
		Assert.True(EngineHost.Click(difficultyButton));
		Assert.True(EngineHost.Run(30f, () => gh.CurrentState == myNamespace.GameState.GAME && gh.WrapperRef.MainMenuScript == null), "the game did not start");
		return gh;
	}

	/// <summary>A game saved through a booted one, as set leaves it, then a fresh start on that save, at the main menu.</summary>
	public static GameHandler SavedGame(Action<GameHandler> set)
	{
		GameHandler gh = ToMainMenu();
		string data = Application.persistentDataPath;
		gh.hasOngoingGame = true;
		set(gh);
		gh.Save();
		return ToMainMenu(data);
	}

	/// <summary>A saved game as set leaves it, continued from the main menu until the game is on.</summary>
	public static GameHandler Continued(Action<GameHandler> set)
	{
		GameHandler gh = SavedGame(set);
		Assert.True(EngineHost.Click("StartBtn"));
		Assert.True(EngineHost.Run(20f, () => gh.CurrentState == myNamespace.GameState.GAME && gh.WrapperRef.MainMenuScript == null), "the save did not continue");
		return gh;
	}

	/// <summary>Holds an axis until the condition holds (at most 10 s).</summary>
	public static void Walk(string axis, float value, Func<bool> until)
	{
		EngineHost.Hold(axis, value);
		Assert.True(EngineHost.Run(10f, until), "did not get there walking " + axis);
		EngineHost.Release(axis);
	}

	public static bool Shown(string text) { return EngineHost.VisibleTexts().Any(t => t.Value == text); }

	public static GameHandler Handler()
	{
		GameObject g = EngineHost.Find("GameHandler");
		return g != null ? g.GetComponent<GameHandler>() : null;
	}

	public static bool Logged(string part) { return EngineHost.Log.Any(l => l.Contains(part)); }
}
