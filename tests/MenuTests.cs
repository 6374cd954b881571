/*
 * These facts boot to the main menu with Start.ToMainMenu and then boot again on the same
 * persistentDataPath, to check what was written to disk. Two of them run the built Example.dll as
 * a child process, feed it engine commands on standard input and judge it by its exit and its
 * output. One checks a missing or unreadable save, one the options, one the Exit button and one
 * the room that is saved when input ends.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void BootShowsTheMainMenuAfterTheSplash()
	{
		GameHandler gh = Start.ToMainMenu();
		// A fresh data path has no save yet.
		Assert.True(Start.Logged("Save file did not exist!"));
		Assert.Equal(myNamespace.GameState.MAIN_MENU, gh.CurrentState);
		Assert.Null(EngineHost.Find("SplashHandler"));
		Assert.NotNull(AssetBundles.AssetBundleManager.AssetBundleManifestObject);

		// A save that cannot be read is started afresh, as a missing one is.
		string data = Application.persistentDataPath;
		EngineHost.Reset();
		// A short byte array replaces SaveInfo.dat, after the reset and before the next boot.
		File.WriteAllBytes(Path.Combine(data, "SaveInfo.dat"), new byte[] { 0, 1, 0 });
		gh = Start.ToMainMenu(data);
		Assert.True(Start.Logged("Save file could not be read!"));
		Assert.False(gh.hasOngoingGame);
	}

	[Fact]
	public void OptionsAreKeptAcrossTwoStarts()
	{
		GameHandler gh = Start.ToMainMenu();
		string data = Application.persistentDataPath;
		Assert.True(EngineHost.Click("OptionsBtn"));
		EngineHost.Run(2f);
		Assert.True(EngineHost.SetValue("MusicSlider", 0.25f));
		Assert.True(EngineHost.SetValue("VSyncToggle", 1f));
		Assert.True(EngineHost.SetValue("CamShakeToggle", 0f));
		Assert.True(EngineHost.SetValue("FullScreenToggle", 1f));
		Assert.True(EngineHost.Click("BackOptionsBtn"));
		EngineHost.Run(2f);

		gh = Start.ToMainMenu(data);
		// Compared to three decimal places.
		Assert.Equal(0.25f, gh.SoundRef.musicVol, 3);
		Assert.Equal(1, QualitySettings.vSyncCount);
		Assert.False(gh.GetIsCamShake());
		Assert.True(Screen.fullScreen);
	}

	[Fact]
	public void ExitQuitsTheProgram()
	{
		string dll = Path.Combine(Path.GetDirectoryName(typeof(Scenes).Assembly.Location), "Example.dll");
		var info = new System.Diagnostics.ProcessStartInfo("dotnet", "\"" + dll + "\" --fast")
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
		};
		// A new GUID folder gives the child an empty data path of its own.
		info.Environment["UNITY_PERSISTENT_DATA_PATH"] = Path.Combine(Path.GetTempPath(), "game-tests-quit-" + System.Guid.NewGuid().ToString("N"));
		using (var p = System.Diagnostics.Process.Start(info))
		{
			// Output is read asynchronously before waiting, so the child never blocks on a full
			// output pipe.
			var output = p.StandardOutput.ReadToEndAsync();
			p.StandardInput.WriteLine("wait 10");
			p.StandardInput.WriteLine("click ExitBtn");
			p.StandardInput.Flush();
			// Input stays open: only the game's own quit ends the program.
			Assert.True(p.WaitForExit(60000), "the program did not quit");
			Assert.Contains("EXITING GAME", output.Result);
		}
	}

	[Fact]
	public void EndingTheInputQuitsAndSavesTheRoomWalkedTo()
	{
		Start.SavedGame(g => g.SetCurrentRoomName("Hallway"));
		string data = Application.persistentDataPath;
		// The in-process engine is reset before the child process uses the same data folder.
		EngineHost.Reset();
		string dll = Path.Combine(Path.GetDirectoryName(typeof(Scenes).Assembly.Location), "Example.dll");
		var info = new System.Diagnostics.ProcessStartInfo("dotnet", "\"" + dll + "\" --fast")
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
		};
		info.Environment["UNITY_PERSISTENT_DATA_PATH"] = data;
		using (var p = System.Diagnostics.Process.Start(info))
		{
			var output = p.StandardOutput.ReadToEndAsync();
			// Continue in the hallway, walk left into the living room, then end the input.
			p.StandardInput.Write("wait 15\nclick StartBtn\nwait 2\nhold Horizontal -1\nwait 3\nrelease Horizontal\n");
			// Closing input is what ends the child; the wait below checks that it exits on its
			// own.
			p.StandardInput.Close();
			Assert.True(p.WaitForExit(60000), "the program did not end");
			Assert.DoesNotContain("Exception", output.Result);
		}

		GameHandler gh = Start.ToMainMenu(data);
		Assert.True(EngineHost.Click("StartBtn"));
		Assert.True(EngineHost.Run(20f, () => gh.WrapperRef.MainMenuScript == null && gh.CurrentRoom != null));
		// The child saved the room it walked to, and the in-process Continue finds it there.
		Assert.Equal("LivingRoom", gh.CurrentRoom.name);
	}
}
