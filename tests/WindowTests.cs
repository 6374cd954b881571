using System.IO;
using System.Linq;
using myNamespace;
using UnityEngine;
using Xunit;

public class WindowTests
{
	// A new game from the start with the tutorial voice off unless asked (the cooking backdrop puts
	// the player in the kitchen, at the table once dinner is made), then a walk from the table to
	// the window.
	static GameHandler WalkToWindow(string difficultyButton = "NormalBtn", bool tutorialVoice = false)
	{
		GameHandler gh = Start.ToMainMenu();
		Assert.True(EngineHost.Click("OptionsBtn"));
		EngineHost.Run(2f);
		Assert.True(EngineHost.SetValue("TutorialVOToggle", tutorialVoice ? 1f : 0f));
		Assert.True(EngineHost.Click("BackOptionsBtn"));
		EngineHost.Run(2f);
		Assert.True(EngineHost.Click("StartBtn"));
		EngineHost.Run(3f);
		Assert.True(EngineHost.Click(difficultyButton));
		Assert.True(EngineHost.Run(60f, () => gh.CurrentRoomScript.player.GetComponent<PlayerInput>().canMove));
		Assert.Equal("Kitchen", gh.CurrentRoom.name);
		EngineHost.Hold("Vertical", 1f);
		EngineHost.Run(0.8f);
		EngineHost.Release("Vertical");
		EngineHost.Hold("Horizontal", -1f);
		EngineHost.Run(1.1f);
		EngineHost.Release("Horizontal");
		Assert.Equal("WindowVol", gh.CurrentRoomScript.player.GetComponent<PlayerInput>().interactionVolume.name);
		return gh;
	}

	// Opens the window menu, chooses Call Dad and waits for the call's first text.
	static void CallDad(GameHandler gh)
	{
		EngineHost.Press("Interact");
		EngineHost.Run(1f);
		EngineHost.Press("Vertical", -1f);
		EngineHost.Run(0.5f);
		EngineHost.Press("Interact");
		Assert.True(EngineHost.Run(3f, () => Start.Shown(gh.NarrationTextRef.callDad_Array[0])));
	}

	[Fact]
	public void LookingOutShowsTheWindowViewUntilEscapeTakesThePlayerBackCalmer()
	{
		GameHandler gh = WalkToWindow();
		int mf = gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat();
		int time = gh.currentTime;
		EngineHost.Press("Interact");
		EngineHost.Run(1f);
		EngineHost.Press("Interact");
		Assert.True(EngineHost.Run(5f, () => gh.KitchenWindowScript != null && gh.KitchenWindowScript.canExit));

		// Sunday evening: the evening view, or the day rain view when it rains.
		Transform view = gh.KitchenWindowGO.transform;
		Assert.NotNull(view.FindChild(gh.GetWeather() == Weathers.RAIN ? "KW_DayRain_Scene" : "KW_Evening_Scene"));
		Assert.NotNull(view.FindChild("CharacterReflection(Clone)"));
		// A window text is on screen; each plays once, and one per part of the day.
		Assert.False(gh.NarrationTextRef.canPlayKitchenWindowText);

		EngineHost.Hold("Horizontal", 1f);
		EngineHost.Run(2f);
		EngineHost.Release("Horizontal");
		Assert.Equal(2.75f, Camera.main.transform.position.x, 2);

		EngineHost.Press("EscapeButton");
		Assert.True(EngineHost.Run(3f, () => gh.CurrentRoom != null && gh.CurrentRoomScript.player != null));
		EngineHost.Run(1f);
		Assert.Null(gh.WrapperRef.PauseMenuCanvas);
		Assert.Null(gh.KitchenWindowGO);
		Assert.Equal(EngineHost.Find("SpawnWindow").transform.position, gh.CurrentRoomScript.player.transform.position);
		Assert.Equal(mf + gh.MentalFortitudeHandlerRef.kitchenWindowMF_NM, gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat());
		Assert.True(gh.currentTime > time);
		// The look is used up until the next part of the day.
		Assert.False(gh.InteractionChoiceRef.canDoLook);
	}

	[Fact]
	public void WithTheTutorialVoiceTheWindowTextFollowsTheFortitudeIntro()
	{
		GameHandler gh = WalkToWindow(tutorialVoice: true);
		EngineHost.Press("Interact");
		EngineHost.Run(1f);
		EngineHost.Press("Interact");
		Assert.True(EngineHost.Run(5f, () => gh.KitchenWindowScript != null && gh.KitchenWindowScript.canExit));
		// The look was the Sunday's first choice: the fortitude intro has the narration first.
		Assert.True(Start.Shown(gh.NarrationTextRef.mfIntroduction_Array[0][0]));
		Assert.True(EngineHost.Run(60f, () => !gh.NarrationTextRef.canPlayKitchenWindowText));
	}

	[Fact]
	public void CallingDadPlaysItsTextAndMusicAndIsKeptInTheSave()
	{
		GameHandler gh = WalkToWindow();
		gh.MentalFortitudeHandlerRef.ChangeMentalFortitude(gh.MentalFortitudeHandlerRef.callDadReq - gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat(), 0);
		CallDad(gh);
		AudioSource callDadMusic = gh.SoundRef.NM_CallDad_Music_Col.MusicCollection[2];
		Assert.True(EngineHost.Run(10f, () => callDadMusic.isPlaying));
		Assert.True(EngineHost.Run(20f, () => gh.CurrentRoomScript.player.GetComponent<PlayerInput>().canMove));
		Assert.Equal(gh.MentalFortitudeHandlerRef.callDadReq + gh.MentalFortitudeHandlerRef.callDadMF, gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat());
		Assert.Contains("D_CALL", File.ReadAllText(Path.Combine(Application.persistentDataPath, "SteamAchievements.txt")));

		// Once a game: the window menu no longer offers it.
		EngineHost.Run(10f);
		EngineHost.Press("Interact");
		EngineHost.Run(1f);
		Assert.True(Start.Shown("Look"));
		Assert.DoesNotContain(EngineHost.VisibleTexts(), t => t.Value.StartsWith("Call Dad"));

		// The save the call left (a copy: tearing this start down saves again).
		string data = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		File.Copy(Path.Combine(Application.persistentDataPath, "SaveInfo.dat"), Path.Combine(data, "SaveInfo.dat"));
		gh = Start.ToMainMenu(data);
		Assert.True(gh.PlayerHandlerRef.GetReachedOutToDad());
	}

	[Fact]
	public void InAStoryGameDadCanBeCalledAtAnyFortitude()
	{
		GameHandler gh = WalkToWindow("StoryBtn");
		Assert.True(gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < gh.MentalFortitudeHandlerRef.callDadReq);
		CallDad(gh);
	}

	[Fact]
	public void BelowEightyFortitudeTheCallCannotBeChosen()
	{
		GameHandler gh = WalkToWindow();
		Assert.True(gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < gh.MentalFortitudeHandlerRef.callDadReq);
		EngineHost.Press("Interact");
		EngineHost.Run(1f);
		Assert.True(Start.Shown("Call Dad," + gh.MentalFortitudeHandlerRef.preReqText + gh.MentalFortitudeHandlerRef.callDadReq));
		EngineHost.Press("Vertical", -1f);
		EngineHost.Run(0.5f);
		EngineHost.Press("Interact");
		EngineHost.Run(2f);
		Assert.True(Start.Logged("UNABLE TO MAKE SELECTION"));
		Assert.False(gh.InteractionChoiceRef.GetHasCalledDad());
		Assert.False(gh.PlayerHandlerRef.GetReachedOutToDad());
	}
}
