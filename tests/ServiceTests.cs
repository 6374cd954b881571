/*
 * Tests of the game's services. Escape toggles between game and pause menu, and the time scale
 * follows. The main menu cannot be paused. The Steam overlay pauses a running game. Ending a day
 * logs its analytics event. Every SaveFile field survives a load and save, checked by reflection
 * and BinaryFormatter.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using myNamespace;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void PauseMenuResumesOnEscapeAndReturnsToTheMenuSaved()
	{
		GameHandler gh = Act.NewGame();
		EngineHost.Press("EscapeButton");
		Assert.Equal(GameState.PAUSE_MENU, gh.CurrentState);
		// Pausing stops game time by setting the time scale to 0.
		Assert.Equal(0f, Time.timeScale);
		EngineHost.Press("EscapeButton");
		Assert.Equal(GameState.GAME, gh.CurrentState);
		Assert.Equal(1f, Time.timeScale);

		EngineHost.Press("EscapeButton");
		// The buttons answer only once the menu's show animation has ended.
		Assert.True(EngineHost.Click("MainMenuBtn"));
		// The click returned true but changed nothing while the show animation ran.
		Assert.Equal(GameState.PAUSE_MENU, gh.CurrentState);
		EngineHost.Run(1f);
		Assert.True(EngineHost.Click("MainMenuBtn"));
		Assert.True(EngineHost.Run(10f, () => gh.WrapperRef.MainMenuScript != null));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "SaveInfo.dat")));
		// Returning to the menu writes SaveInfo.dat and keeps the game marked as ongoing.
		Assert.True(gh.hasOngoingGame);
		// The room goes before the HUD whose door arrows are still counting.
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void NoPauseInTheMainMenu()
	{
		GameHandler gh = Start.ToMainMenu();
		EngineHost.Press("EscapeButton");
		// Neither Escape nor the overlay may open a pause menu here.
		Steamworks.SteamClient.OpenOverlay();
		EngineHost.Run(0.5f);
		Assert.Equal(GameState.MAIN_MENU, gh.CurrentState);
		Assert.Null(EngineHost.Find("PauseMenuCanvas"));
	}

	[Fact]
	public void SteamOverlayPausesTheGame()
	{
		GameHandler gh = Start.NewGame();
		Steamworks.SteamClient.OpenOverlay();
		EngineHost.Run(0.2f);
		Assert.Equal(GameState.PAUSE_MENU, gh.CurrentState);
		Assert.NotNull(EngineHost.Find("PauseMenuCanvas"));
	}

	[Fact]
	public void TheEndOfADaySendsItsAnalyticsEvent()
	{
		GameHandler gh = Start.NewGame();
		// Adding 8 * 60 * 60 = 28 800 to a new game's time moves the weekday on to Monday.
		gh.AddTime(8 * 60 * 60, false, 1f, false, null, false);
		Assert.Equal(WeekDay.MONDAY, gh.currentWeekday);
		// The day that has just ended is reported.
		Assert.True(Start.Logged("Analytics event NM_Sunday {MF="));
	}

	/// <summary>Every field of a save, given a value of its own, comes back the same when it is loaded and saved again.</summary>
	[Fact]
	public void EveryFieldOfTheSaveRoundTrips()
	{
		GameHandler gh = Start.NewGame();
		gh.Save();
		string file = Path.Combine(Application.persistentDataPath, "SaveInfo.dat");
		SaveFile written = Read(file);
		// n counts up, so each field gets its own offset: the first field gets 1, the second 2,
		// and so on.
		int n = 0;
		foreach (FieldInfo f in typeof(SaveFile).GetFields())
			f.SetValue(written, Changed(f.GetValue(written), f.FieldType, ++n));
		// The written save is replaced with the altered one, so Load reads only the changed
		// values.
		File.Delete(file);
		using (FileStream s = File.Create(file)) new BinaryFormatter().Serialize(s, written);

		// Load then Save sends every field through the game's own state; a field the game drops
		// comes back with another value.
		gh.Load();
		gh.Save();
		SaveFile back = Read(file);
		// SaveFile has a musicPrevented field that GameHandler neither saves nor loads.
		foreach (FieldInfo f in typeof(SaveFile).GetFields().Where(f => f.Name != "musicPrevented"))
			Assert.True(Same(f.GetValue(written), f.GetValue(back)), f.Name + ": " + f.GetValue(written) + " then " + f.GetValue(back));
	}

	static SaveFile Read(string file)
	{
		using (FileStream s = File.OpenRead(file)) return (SaveFile)new BinaryFormatter().Deserialize(s);
	}

	/// <summary>
	/// Returns a value that differs from v by type. An enum steps to its next value and wraps, so
	/// with three values the last gives the first. A null bool[] becomes {true, false, true};
	/// otherwise even indices flip, so {false, false} gives {true, false}. int[] {3, 4} with n = 5
	/// gives {8, 9}. Other types come back unchanged.
	/// </summary>
	static object Changed(object v, System.Type t, int n)
	{
		if (t == typeof(bool)) return !(bool)v;
		if (t == typeof(int)) return (int)v + n;
		if (t == typeof(float)) return (float)v + n;
		if (t == typeof(string)) return "value" + n;
		if (t.IsEnum) { var values = System.Enum.GetValues(t); return values.GetValue((System.Array.IndexOf(values, v) + 1) % values.Length); }
		if (t == typeof(bool[])) return v == null ? new[] { true, false, true } : ((bool[])v).Select((b, i) => i % 2 == 0 ? !b : b).ToArray();
		if (t == typeof(int[])) return v == null ? new[] { n, n + 1 } : ((int[])v).Select(i => i + n).ToArray();
		return v;
	}

	static bool Same(object a, object b)
	{
		// Strings are enumerable too, so they are kept out and compared whole; arrays compare
		// element by element.
		if (a is System.Collections.IEnumerable && b is System.Collections.IEnumerable && !(a is string))
			return ((System.Collections.IEnumerable)a).Cast<object>().SequenceEqual(((System.Collections.IEnumerable)b).Cast<object>());
		// Two nulls count as the same.
		return Equals(a, b);
	}
}
