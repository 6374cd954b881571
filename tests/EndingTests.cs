// The endings and the reality week's start, each from a save the game itself wrote on
// Saturday just past 10:00: a fresh start on it, Continue, and the player's input from there.
using System;
using System.Linq;
using UnityEngine;
using myNamespace;
using Xunit;

/// <summary>
/// Every fact here boots the game in-process through Start and drives it with EngineHost:
/// ContinueFrom writes a save and clicks Continue, Continued waits for the ending check, and
/// OpenFrontDoor or ReadLetter walk the player into the scene that each ending starts from.
/// </summary>
public class EndingTests
{
	/// <summary>Writes the save through a booted game, starts afresh on it and clicks Continue.</summary>
	static GameHandler ContinueFrom(string room, Action<GameHandler> set = null)
	{
		// The lambda edits the game before it is written, so the save holds Saturday and a time 60
		// past endingStartTime; the last fact shows CheckGoodEnding is false at endingStartTime
		// itself, so the extra 60 is what puts Continue on the ending side.
		GameHandler gh = Start.SavedGame(g =>
		{
			g.currentWeekday = WeekDay.SATURDAY;
			g.currentTime = g.EndingHandlerRef.endingStartTime + 60;
			g.SetCurrentRoomName(room);
			// The caller's changes run after the defaults above, so they win over them.
			if (set != null) set(g);
		});
		// Click's result is asserted, so a StartBtn that is not found fails here and not in a
		// later wait.
		Assert.True(EngineHost.Click("StartBtn"));
		return gh;
	}

	/// <summary>
	/// The expected wording comes from the same TextAssets the game reads. A wrong path leaves the
	/// cast null, and reading text then throws.
	/// </summary>
	static string Asset(string path) { return ((TextAsset)Resources.Load("TextAssets/" + path)).text; }

	/// <summary>Walks into the named volume and takes the first item of its menu.</summary>
	static void Use(GameHandler gh, string axis, float value, string volume, string item)
	{
		PlayerInput input = gh.CurrentRoomScript.player.GetComponent<PlayerInput>();
		// The name check is guarded because interactionVolume is null while the player stands in
		// no volume.
		Start.Walk(axis, value, () => input.interactionVolume != null && input.interactionVolume.name == volume);
		EngineHost.Press("Interact");
		EngineHost.Run(1f);
		// Only presence on screen is checked; the second press takes whatever the menu opened on,
		// so item must be the menu's first entry.
		Assert.True(Start.Shown(item), item + " is not in the menu");
		EngineHost.Press("Interact");
	}

	/// <summary>Continue has run its ending check and removed the menu.</summary>
	static void Continued(GameHandler gh)
	{
		Assert.True(EngineHost.Run(10f, () => gh.WrapperRef.MainMenuScript == null));
		// Anything but NONE shows that Continue ran the check on the saved Saturday time.
		Assert.NotEqual(EndingTypes.NONE, gh.EndingHandlerRef.CurrentEnding);
	}

	/// <summary>After the knock: the front door, then the moving text, typed with its markers.</summary>
	static void OpenFrontDoor(GameHandler gh)
	{
		Continued(gh);
		Use(gh, "Vertical", -1f, "FrontDoorVol", "Open");
		// Typed out, the text asks to continue.
		Assert.True(EngineHost.Run(60f, () => EngineHost.Find("ContPromptHolder") != null
			&& EngineHost.Find("ContPromptHolder").GetComponent<Animator>().IsTriggerSet("Show")));
		// Read once the continue prompt is triggered, so the whole text has been typed.
		string typed = EngineHost.Find("MovingTextHolder").transform.Find("Canvas/Text").GetComponent<UnityEngine.UI.Text>().text;
		// The shown text must carry a red colour tag and none of the characters #, & or +.
		Assert.Contains("<color=red>", typed);
		Assert.DoesNotContain("#", typed);
		Assert.DoesNotContain("&", typed);
		Assert.DoesNotContain("+", typed);
		EngineHost.Press("Interact");
	}

	/// <summary>From the living room to the letter in the hallway; rip, unravel, let go.</summary>
	static string ReadLetter(GameHandler gh)
	{
		Continued(gh);
		Start.Walk("Horizontal", 1f, () => gh.CurrentRoom.name == "Hallway");
		// The walk into LetterVol is vertical only, so the player is first brought along the
		// hallway to x 2.2 or beyond.
		Start.Walk("Horizontal", 1f, () => gh.CurrentRoomScript.player.transform.position.x >= 2.2f);
		Use(gh, "Vertical", -1f, "LetterVol", "Open Letter");
		Assert.True(EngineHost.Run(10f, () => Start.Shown("Press Enter to Rip")));
		// Captured before ripping, because the letter scene and its Violations text are gone by
		// the end of this method.
		string violations = EngineHost.Find("Violations").GetComponent<UnityEngine.UI.Text>().text;
		EngineHost.Press("Interact");
		Assert.True(EngineHost.Run(5f, () => Start.Shown("Press Enter to Unravel")));
		EngineHost.Press("Interact");
		// A fixed wait with no condition, then the press that lets go.
		EngineHost.Run(15f);
		EngineHost.Press("Interact");
		Assert.True(EngineHost.Run(10f, () => gh.CurrentRoom != null && gh.CurrentRoom.name == "Hallway"));
		Assert.Null(EngineHost.Find("LetterSceneHolder(Clone)"));
		return violations;
	}

	[Fact]
	public void CallingDadEndsTheWeekWithThePhoneCallAndCreditsThatCountIt()
	{
		GameHandler gh = ContinueFrom("Hallway", g =>
		{
			g.PlayerHandlerRef.SetReachedOutToDad(true);
			g.RelationshipHandlerRef.CurrentMainRelationship = RelationshipHandler.Relationships.AMY;
		});
		OpenFrontDoor(gh);
		// Reaching out to Dad picks GE_NORMAL, where the next fact without it gets GE_REALITY.
		Assert.Equal(EndingTypes.GE_NORMAL, gh.EndingHandlerRef.CurrentEnding);
		Assert.True(EngineHost.Run(90f, () => EngineHost.Find("WindowHolder") != null));
		// A fixed 36 seconds after the window appears, before the press that starts the call.
		EngineHost.Run(36f);
		EngineHost.Press("Interact");
		// Only the first '|'-separated part of the asset is expected on screen.
		string call = Asset("NarrationTexts/Ending/Good/Phone/V3").Split('|')[0];
		Assert.True(EngineHost.Run(10f, () => Start.Shown(call)));
		Assert.True(EngineHost.Run(90f, () => EngineHost.Find("CreditsHolder") != null));
		Assert.True(Start.Logged("achievement unlocked: C_CALL") && Start.Logged("achievement unlocked: GE"));
		EngineHost.Run(1f);
		// The count of 1 and the cleared ongoing game are checked after the credits appear, and
		// again after a reboot.
		Assert.Equal(1, gh.EndingHandlerRef.GetNumOfPlaythroughs());
		Assert.False(gh.hasOngoingGame);
		// A first press asks for a second one, and lapses after the prompt has shown.
		EngineHost.Press("Interact");
		EngineHost.Run(2f);
		EngineHost.Press("Interact");
		// The 2-second wait let the first press lapse, so this press only asks again and the
		// credits stay.
		Assert.NotNull(EngineHost.Find("CreditsHolder"));
		// A second press right after the first leaves the credits for the main menu.
		EngineHost.Press("Interact");
		Assert.True(EngineHost.Run(5f, () => EngineHost.Find("CreditsHolder") == null && gh.WrapperRef.MainMenuScript != null));
		Assert.False(Start.Logged("Exception"));

		// Booting again on the same data path reads what the credits saved.
		gh = Start.ToMainMenu(Application.persistentDataPath);
		Assert.Equal(1, gh.EndingHandlerRef.GetNumOfPlaythroughs());
		Assert.False(gh.hasOngoingGame);
		// After an odd number of playthroughs the menu evening is the one at the computer; a new
		// game from it ends that session in the game and leaves the player free.
		Assert.Equal("LivingRoom", gh.CurrentRoom.name);
		// Save lines are counted before the new game so that the later count can show a fresh
		// save.
		int saves = EngineHost.Log.Count(l => l.Contains("Saved Game Successfully"));
		Assert.True(EngineHost.Click("StartBtn"));
		EngineHost.Run(3f);
		Assert.True(EngineHost.Click("NormalBtn"));
		Assert.True(EngineHost.Run(60f, () => gh.CurrentState == GameState.GAME && gh.CurrentRoomScript.player.GetComponent<PlayerInput>().canMove));
		Assert.True(EngineHost.Log.Count(l => l.Contains("Saved Game Successfully")) > saves);
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void WithoutCallingDadTheWeekStartsAgainInReality()
	{
		GameHandler gh = ContinueFrom("Hallway");
		OpenFrontDoor(gh);
		Assert.Equal(EndingTypes.GE_REALITY, gh.EndingHandlerRef.CurrentEnding);
		// No credits here: the main menu comes back by itself within 30 seconds.
		Assert.True(EngineHost.Run(30f, () => gh.WrapperRef.MainMenuScript != null));

		gh = Start.ToMainMenu(Application.persistentDataPath);
		Assert.Equal(Theme.REALITY, gh.ThemeHandlerRef.CurrentTheme);
		Assert.Equal(WeekDay.SUNDAY, gh.currentWeekday);
		// After the reboot the menu shows the reality theme's first-start text and the week starts
		// on Sunday.
		Assert.True(Start.Shown(Asset("MainMenu/RM/FirstStart/Idle/Cont_Paragraph")));
		// In this menu Exit does not quit; once the buttons are clickable again its Clicked/Exit
		// text is shown.
		Assert.True(EngineHost.Click("ExitBtn"));
		Assert.True(EngineHost.Run(30f, () => gh.WrapperRef.MainMenuScript.GetCanClickButtons()));
		Assert.True(Start.Shown(Asset("MainMenu/RM/FirstStart/Clicked/Exit")));
		Assert.True(EngineHost.Click("StartBtn"));
		// The game is reached once RealityStartSeq is gone; the intro flag and free movement are
		// checked after that.
		Assert.True(EngineHost.Run(60f, () => EngineHost.Find("RealityStartSeq") == null));
		Assert.Equal(GameState.GAME, gh.CurrentState);
		Assert.True(gh.WrapperRef.rmHasPlayedRealityIntro);
		Assert.True(gh.CurrentRoomScript.player.GetComponent<PlayerInput>().canMove);
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void TheLetterThenTheBasinAndTheTubEndTheRealityWeek()
	{
		GameHandler gh = ContinueFrom("LivingRoom", g =>
		{
			Act.Reality(g);
			g.WorkHandlerRef.numOfWorkdaysMissed = 2;
			g.WorkHandlerRef.numOfWorkdaysLate = 1;
		});
		string violations = ReadLetter(gh);
		// Each expected line is Part1, then the count, then Part2; with numOfWorkdaysMissed at 2
		// this reads Part1 + "2" + Part2, and the late line uses 1.
		Assert.Contains(Asset("BadEndLetter/Violations/Home/Part1") + 2 + Asset("BadEndLetter/Violations/Home/Part2"), violations);
		Assert.Contains(Asset("BadEndLetter/Violations/Late/Part1") + 1 + Asset("BadEndLetter/Violations/Late/Part2"), violations);

		// From the hallway, first up to y 0 or above, then right into BathRoom, then right to x 0
		// or above, where the vertical walk to BasinVol starts.
		Start.Walk("Vertical", 1f, () => gh.CurrentRoomScript.player.transform.position.y >= 0f);
		Start.Walk("Horizontal", 1f, () => gh.CurrentRoom.name == "BathRoom");
		Start.Walk("Horizontal", 1f, () => gh.CurrentRoomScript.player.transform.position.x >= 0f);
		Use(gh, "Vertical", 1f, "BasinVol", "Overdose");
		// Three seconds pass between the two menu choices.
		EngineHost.Run(3f);
		Use(gh, "Horizontal", 1f, "ShowerVol", "Finality");
		Assert.True(EngineHost.Run(150f, () => EngineHost.Find("CreditsHolder") != null));
		EngineHost.Run(1f);
		Assert.True(Start.Shown(Asset("NarrationTexts/Credits/BE_End")));
		Assert.True(Start.Logged("achievement unlocked: BE_BATH"));
		// Besides the credits text and the achievement, this ending marks the reality week as
		// finished.
		Assert.True(gh.EndingHandlerRef.GetHasFinishedRM());
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void WaitingAfterTheLetterWalksToTheDoorAndPlaysTheMovie()
	{
		// Act.Reality is passed directly as the ContinueFrom callback.
		GameHandler gh = ContinueFrom("LivingRoom", Act.Reality);
		ReadLetter(gh);
		// No input follows the letter; within 110 seconds the ending switches to BE_ALT_END by
		// itself.
		Assert.True(EngineHost.Run(110f, () => gh.EndingHandlerRef.CurrentEnding == EndingTypes.BE_ALT_END));
		// The walk starts by an animation event; a key press holds it up once.
		PlayerInput input = gh.CurrentRoomScript.player.GetComponent<PlayerInput>();
		Vector3 start = input.transform.position;
		Assert.True(EngineHost.Run(10f, () => input.transform.position != start));
		EngineHost.Press("Horizontal");
		// The single Horizontal press is counted once in BE_NumOfInputs.
		Assert.Equal(1, gh.PlayerHandlerRef.BE_NumOfInputs);
		MovieTexture movie = null;
		Assert.True(EngineHost.Run(60f, () =>
			(movie = EngineHost.Find("BE_Movie_OGV(Clone)").GetComponent<Renderer>().material.mainTexture as MovieTexture) != null && movie.isPlaying));
		Assert.True(EngineHost.Run(120f, () => EngineHost.Find("CreditsHolder") != null));
		// The movie's bundle goes with it.
		Assert.True(Start.Logged("UNLOADING MOVIE OGV"));
		Assert.True(Start.Logged("achievement unlocked: BE_ALT"));
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void TheEndingStartsPastTenOnSaturdayAndFollowsTheTheme()
	{
		GameHandler gh = Start.ToMainMenu();
		EndingHandler eh = gh.EndingHandlerRef;
		// At endingStartTime itself the check is false, and on Friday it is false even past it.
		Assert.False(eh.CheckGoodEnding(eh.endingStartTime, WeekDay.SATURDAY, true));
		Assert.False(eh.CheckGoodEnding(eh.endingStartTime + 60, WeekDay.FRIDAY, true));
		Assert.True(eh.CheckGoodEnding(eh.endingStartTime + 60, WeekDay.SATURDAY, true));
		// CheckGoodEnding only answers; it leaves CurrentEnding at NONE.
		Assert.Equal(EndingTypes.NONE, eh.CurrentEnding);

		gh.ThemeHandlerRef.SetThemeToReality();
		eh.CheckEndings(eh.endingStartTime, WeekDay.SATURDAY);
		Assert.Equal(EndingTypes.NONE, eh.CurrentEnding);
		// Under the reality theme, CheckEndings sets BE_REALITY only once the time is past
		// endingStartTime.
		eh.CheckEndings(eh.endingStartTime + 60, WeekDay.SATURDAY);
		Assert.Equal(EndingTypes.BE_REALITY, eh.CurrentEnding);
	}

	[Fact]
	public void TheRealityWeekStartsSundayEveningAndANewGameKeepsTheCount()
	{
		GameHandler gh = Start.ToMainMenu();
		gh.EndingHandlerRef.CurrentEnding = EndingTypes.GE_REALITY;
		gh.EndingHandlerRef.IncreaseNumOfPlaythroughs();
		// Called with an ending set and a count of 1, as the reality ending leaves them.
		gh.SetRealityStartValues();
		Assert.Equal(Theme.REALITY, gh.ThemeHandlerRef.CurrentTheme);
		Assert.Equal(WeekDay.SUNDAY, gh.currentWeekday);
		// The time is in seconds: from 21*3600+12*60 = 76320 to 21*3600+54*60 = 78840, that is
		// 21:12 to 21:54.
		Assert.InRange(gh.currentTime, 21 * 3600 + 12 * 60, 21 * 3600 + 54 * 60);
		Assert.Equal(EndingTypes.NONE, gh.EndingHandlerRef.CurrentEnding);

		// What the credits do before saving: the next game is a normal week, the count stays.
		gh.ResetAndRemove();
		Assert.Equal(Theme.NORMAL, gh.ThemeHandlerRef.CurrentTheme);
		Assert.Equal(1, gh.EndingHandlerRef.GetNumOfPlaythroughs());
	}
}
