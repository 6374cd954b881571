/*
 * Plays the flat's activities as a player would and checks what each leaves behind. Act supplies
 * the steps: NewGame waits until the player may walk, Choose reaches a room through the hallway,
 * stands the player on a volume and picks a menu item with Interact and Vertical presses, and
 * Finish runs frames until that volume lets the player go. Choose and Finish are meant as a pair,
 * Finish taking the volume Choose returns; tests may run frames or assert in between. The tests
 * then read handler state, the clock in seconds and the engine log, whose "Interaction Type:",
 * "Selected" and "Saved Game Successfully" lines show what ran.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using myNamespace;

// A new game from the start, then the player at a volume choosing an item as a player would.
public static class Act
{
	/// <summary>A new game whose backdrop activity has ended, the player free to walk.</summary>
	public static GameHandler NewGame()
	{
		GameHandler gh = Start.NewGame();
		// Run is asserted true, so the test fails at once if the player still cannot move after 40
		// seconds of frames.
		Assert.True(EngineHost.Run(40f, () => gh.CurrentRoomScript.player.GetComponent<PlayerInput>().canMove));
		EngineHost.Run(5f);
		return gh;
	}

	/// <summary>Goes to the room through the hallway, stands in the volume, presses Interact and picks item n from the top.</summary>
	public static BaseVolume Choose(GameHandler gh, string room, string volume, int n)
	{
		// Rooms join only through the hallway: from any other room the player goes there first,
		// and 0.2 seconds of frames let that switch finish. The second argument names the room
		// being left.
		if (gh.CurrentRoom.name != room && gh.CurrentRoom.name != "Hallway") { gh.SwitchRoom("Hallway", gh.CurrentRoom.name); EngineHost.Run(0.2f); }
		if (gh.CurrentRoom.name != room) gh.SwitchRoom(room, "Hallway");
		BaseVolume vol = EngineHost.Find(volume).GetComponent<BaseVolume>();
		// The player is set straight onto the volume, and the frames after it let the volume take
		// note of the player before Interact is pressed.
		gh.CurrentRoomScript.player.transform.position = vol.transform.position;
		EngineHost.Run(0.2f);
		EngineHost.Press("Interact");
		EngineHost.Run(0.5f);
		// Each downward Vertical press moves the highlight one item, so n is the zero-based index:
		// 0 takes the top item, 1 the second, as the counter's cooking choice uses.
		for (int i = 0; i < n; i++) { EngineHost.Press("Vertical", -1f); EngineHost.Run(0.2f); }
		EngineHost.Press("Interact");
		return vol;
	}

	/// <summary>Runs until the volume has let the player go; a text tree on the way is answered with its first choice.</summary>
	public static void Finish(BaseVolume vol, float seconds = 60f)
	{
		// The tree is taken from the current handler, so Finish needs a game already running
		// through Start.
		TextTreeHolder tree = Start.Handler().WrapperRef.GameHUDScript.textTreeScriptRef;
		Assert.True(EngineHost.Run(seconds, () =>
		{
			// While a text tree is open each frame clicks ChoiceBtn, which answers with the first
			// choice; the run ends only once the volume has stopped updating and the player can
			// move and is no longer interacting.
			if (tree.isActive) EngineHost.Click("ChoiceBtn");
			return !vol.doUpdate && vol.PI.canMove && !vol.PI.isInteracting;
		}));
		// One more second runs after release so later asserts see the state that follows it.
		EngineHost.Run(1f);
	}

	public static void Eat(GameHandler gh) { Finish(Choose(gh, "Kitchen", "TableVol", 0)); }

	/// <summary>The reality week, its intro already had.</summary>
	public static void Reality(GameHandler gh)
	{
		gh.ThemeHandlerRef.SetThemeToReality();
		// Marking the intro as played keeps the reality intro from starting when the test goes on.
		gh.WrapperRef.rmHasPlayedRealityIntro = true;
	}

	public static void SetTime(GameHandler gh, WeekDay day, int hour, int minute = 0)
	{
		gh.currentWeekday = day;
		// The clock is seconds since midnight: Wednesday 14:05 gives 14 * 3600 + 5 * 60 = 50700.
		// AddTime(0) moves the clock by nothing but makes the game act on the values just written,
		// such as the part of the day the core tests read straight after.
		gh.currentTime = hour * 3600 + minute * 60;
		gh.AddTime(0);
	}
}

public class ActivityTests
{
	/// <summary>
	/// Debug.LogException writes "Exception: " and the exception text, so this finds any exception
	/// whose text names the given part.
	/// </summary>
	static bool Threw(string part) { return EngineHost.Log.Any(l => l.StartsWith("Exception") && l.Contains(part)); }
	static int Saves() { return EngineHost.Log.Count(l => l.Contains("Saved Game Successfully")); }

	[Fact]
	public void RecoverFromForcedSleepRestoresFortitudeTo25()
	{
		GameHandler gh = Act.NewGame();
		// A 40-point loss puts fortitude under the forced-sleep limit, which the next line
		// asserts.
		gh.MentalFortitudeHandlerRef.ChangeMentalFortitude(-40, 0);
		Assert.True(gh.MentalFortitudeHandlerRef.GetIsForcedSleep());
		// The clock and the save count are taken before recovering: the asserts below need the
		// clock to have moved and at least one save to have been written.
		int time = gh.currentTime, saves = Saves();
		Act.Finish(Act.Choose(gh, "LivingRoom", "BedVol", 0), 30f);
		Assert.Equal(25, gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat());
		// Fortitude is back to 25 as soon as the bed is left, while forced sleep may take up to 10
		// more seconds to end.
		Assert.True(EngineHost.Run(10f, () => !gh.MentalFortitudeHandlerRef.GetIsForcedSleep()));
		Assert.NotEqual(time, gh.currentTime);
		Assert.True(Saves() > saves);
	}

	[Fact]
	public void PlayingGamesTakesOverTwoHours()
	{
		GameHandler gh = Act.NewGame();
		// Today's computer text tree was had already: a tree shortens the session.
		gh.TextTreeRef.hasReceivedCompTT = true;
		int time = gh.currentTime;
		Act.Finish(Act.Choose(gh, "LivingRoom", "ComputerVol", 0));
		// Gaming must take between 8400 and 9600 seconds of game clock, 2:20 to 2:40.
		Assert.InRange(gh.currentTime - time, 2 * 3600 + 20 * 60, 2 * 3600 + 40 * 60);
		Assert.True(Start.Logged("Interaction Type: COMPUTER_PLAY_GAMES"));
	}

	[Fact]
	public void TheTvShowsPicturesWhileWatching()
	{
		GameHandler gh = Act.NewGame();
		BaseVolume sofa = Act.Choose(gh, "LivingRoom", "SofaVol", 0);
		TVScreen tv = EngineHost.Find("TVScreen").GetComponent<TVScreen>();
		// The TV's sprite must be set within 20 seconds of sitting down and cleared once the sofa
		// lets the player go.
		Assert.True(EngineHost.Run(20f, () => tv.GetComponent<SpriteRenderer>().sprite != null));
		Act.Finish(sofa);
		Assert.Null(tv.GetComponent<SpriteRenderer>().sprite);
		Assert.True(Start.Logged("Interaction Type: SOFA_WATCH_TV"));
		Assert.False(Threw("TVScreen"));
	}

	[Fact]
	public void ARealityShowerOnSundayIsHot()
	{
		GameHandler gh = Act.NewGame();
		// The theme is set directly, without the intro flag Act.Reality sets. A new game is on
		// Sunday, as the midnight test in the core tests shows it turning into Monday.
		gh.ThemeHandlerRef.CurrentTheme = Theme.REALITY;
		BaseVolume shower = Act.Choose(gh, "BathRoom", "ShowerVol", 0);
		// Instantiated copies get "(Clone)" appended to their names, so this waits for the spawned
		// steam.
		Assert.True(EngineHost.Run(20f, () => EngineHost.Find("HotSteam(Clone)") != null));
		Act.Finish(shower);
		Assert.Equal(0, gh.StatRef.GetHygieneStat());
		Assert.False(Threw("Shower"));
	}

	[Fact]
	public void TheFirstBrushOfARealityDayIsThePill()
	{
		GameHandler gh = Act.NewGame();
		gh.ThemeHandlerRef.CurrentTheme = Theme.REALITY;
		Act.Finish(Act.Choose(gh, "BathRoom", "BasinVol", 0));
		// One brush on a reality day must count exactly one pill.
		Assert.Equal(1, gh.EventChanceRef.numOfPillsTaken);
		Assert.True(Start.Logged("Interaction Type: B_SINK_TAKE_PROZAC"));
	}

	[Fact]
	public void AMealIsCookedAndCarriedToTheTable()
	{
		GameHandler gh = Act.NewGame();
		Act.Eat(gh);
		// After the first meal hunger is raised to 50 and CheckHunger called, so the counter
		// offers cooking; item 1 below is the second entry, the dinner the asserts expect.
		gh.StatRef.SetHungerValue(50);
		gh.InteractionChoiceRef.CheckHunger();
		BaseVolume counter = Act.Choose(gh, "Kitchen", "CounterVol", 1);
		// PotWater must appear within 5 seconds of choosing, showing the cooking has begun.
		Assert.True(EngineHost.Run(5f, () => EngineHost.Find("PotWater") != null));
		int time = gh.currentTime;
		Act.Finish(counter);
		Assert.Equal(GameHandler.typeOfFood.DINNER, gh.typeOfFoodSave);
		Assert.True(gh.foodOnTable);
		// The food's creation time is the clock when cooking ends, 25 to 35 game minutes after the
		// PotWater was seen.
		Assert.Equal(gh.currentTime, gh.foodCreatedTime);
		Assert.InRange(gh.currentTime - time, 25 * 60, 35 * 60);
		Assert.NotNull(EngineHost.Find("DinnerServed"));
	}

	[Fact]
	public void TheMondayMealDropsAndTheFloorIsCleaned()
	{
		GameHandler gh = Act.NewGame();
		Act.Eat(gh);
		// Monday at 18:00 is the day and hour this test expects the plate to drop.
		Act.SetTime(gh, WeekDay.MONDAY, 18);
		gh.StatRef.SetHungerValue(50);
		gh.InteractionChoiceRef.CheckHunger();
		Act.Choose(gh, "Kitchen", "CounterVol", 1);
		Assert.True(EngineHost.Run(20f, () => gh.plateIsDropped));
		Assert.False(gh.foodOnTable);
		// The floor is offered for cleaning only after the dropped plate and the sad spell that
		// follows it; the wait allows up to 40 seconds for both.
		Assert.True(EngineHost.Run(40f, () => gh.InteractionChoiceRef.FloorSelection.canTakeInteraction && !gh.PlayerHandlerRef.GetSad()));
		// The sad spell's strong tremor gives way to Monday's own.
		Assert.Equal(CameraHandler.ShakeRating.SHAKE_ONE, gh.CameraRef.currentRating);
		Act.Finish(Act.Choose(gh, "Kitchen", "FloorVol", 0));
		Assert.False(gh.plateIsDropped);
		Assert.True(Start.Logged("Interaction Type: FLOOR_CLEAN"));
	}

	[Fact]
	public void EatingTheFirstDinnerLeavesADirtyPlate()
	{
		GameHandler gh = Act.NewGame();
		int hunger = gh.StatRef.GetHungerValue(), plates = gh.listOfDirtyPlates.Count;
		Act.Eat(gh);
		Assert.False(gh.foodOnTable);
		Assert.True(gh.StatRef.GetHungerValue() < hunger);
		Assert.Equal(plates + 1, gh.listOfDirtyPlates.Count);
		Assert.Null(EngineHost.Find("DinnerServed"));
	}

	[Fact]
	public void WashingEmptiesTheSink()
	{
		GameHandler gh = Act.NewGame();
		// A new game already has at least one dirty plate, so washing has something to empty.
		Assert.NotEmpty(gh.listOfDirtyPlates);
		Act.Finish(Act.Choose(gh, "Kitchen", "KSinkVol", 0));
		Assert.Empty(gh.listOfDirtyPlates);
		// Either plate size may be the one left clean.
		Assert.NotNull(EngineHost.Find("CleanLargePlate(Clone)") ?? EngineHost.Find("CleanSmallPlate(Clone)"));
	}

	[Fact]
	public void GoingToWorkLeavesTheFlatForTheWorkday()
	{
		GameHandler gh = Act.NewGame();
		// Tuesday 07:00 lies inside the weekday working window the last theory checks, after 06:00
		// and before 12:00.
		Act.SetTime(gh, WeekDay.TUESDAY, 7);
		Act.Choose(gh, "Hallway", "FrontDoorVol", 0);
		// The state must switch within 10 seconds and the room must be unloaded within 5 more,
		// showing the player has left the flat.
		Assert.True(EngineHost.Run(10f, () => gh.CurrentState == GameState.DAY_TIME_COUNTER));
		Assert.True(EngineHost.Run(5f, () => gh.CurrentRoom == null));
	}

	// Rules the activities rest on.

	[Fact]
	public void FoodOnTheTableSpoilsAfterTwoHoursAndIsCleanedAway()
	{
		GameHandler gh = Act.NewGame();
		int made = gh.foodCreatedTime;
		// The jump leaves the clock at made + 7199, one second short of two hours (7200 s) after
		// the food was made; the next single second makes it old.
		gh.AddTime(made + 7199 - gh.currentTime);
		Assert.False(gh.foodIsOld);
		gh.AddTime(1);
		Assert.True(gh.foodIsOld);
		// With old food the table's top item is cleaning, not eating.
		Act.Finish(Act.Choose(gh, "Kitchen", "TableVol", 0));
		Assert.True(Start.Logged("Interaction Type: TABLE_CLEAN"));
		Assert.False(gh.foodOnTable);
		// The old food is then cleaned off the counter.
		Act.Finish(Act.Choose(gh, "Kitchen", "CounterVol", 0));
		Assert.True(Start.Logged("Selected COUNTER_CLEAN"));
		Assert.False(gh.foodIsOld);
	}

	[Fact]
	public void FiveDirtyPlatesStopCookingAndNoSixthIsAdded()
	{
		GameHandler gh = Act.NewGame();
		while (gh.listOfDirtyPlates.Count < 4) gh.listOfDirtyPlates.Add(gh.listOfDirtyPlates[0]);
		Act.Eat(gh);
		Assert.True(gh.IsDishesMaxed());
		Assert.False(gh.InteractionChoiceRef.prepareSandwich_Item.canInteract);
		// A snack is put on the table by hand and CheckEat called, so the table offers eating
		// again even though five plates have stopped cooking.
		gh.foodOnTable = true;
		gh.typeOfFoodSave = GameHandler.typeOfFood.SNACK;
		gh.InteractionChoiceRef.CheckEat();
		Act.Eat(gh);
		Assert.False(gh.foodOnTable);
		// Eating with five dirty plates adds none: the count stays at 5.
		Assert.Equal(5, gh.listOfDirtyPlates.Count);
	}

	[Fact]
	public void AShowerUsesBothShowersUntilThePartOfTheDayChanges()
	{
		GameHandler gh = Act.NewGame();
		Act.Finish(Act.Choose(gh, "BathRoom", "ShowerVol", 0));
		// After one shower neither shower is offered.
		Assert.False(gh.InteractionChoiceRef.canDoLongShower || gh.InteractionChoiceRef.canDoQuickShower);
		// At 20:59 it is still evening; 60 more seconds reach 21:00, late evening, and both
		// showers open again.
		Act.SetTime(gh, gh.currentWeekday, 20, 59);
		Assert.False(gh.InteractionChoiceRef.canDoLongShower);
		gh.AddTime(60);
		Assert.True(gh.InteractionChoiceRef.canDoLongShower && gh.InteractionChoiceRef.canDoQuickShower);
	}

	[Theory]
	[InlineData(WeekDay.MONDAY, 6)]
	[InlineData(WeekDay.FRIDAY, 7)]
	[InlineData(WeekDay.SATURDAY, 8)]
	public void TheAlarmWakesThePlayer(WeekDay day, int hour)
	{
		GameHandler gh = Act.NewGame();
		// 01:00 on the given day with sleepiness 95 means the bed sleeps until that day's alarm.
		Act.SetTime(gh, day, 1);
		gh.StatRef.SetSleepyValue(95);
		// The sleep text trees were all had: one could move the alarm.
		for (int i = 0; i < gh.TextTreeRef.majorSleep_Checker.Length; i++) gh.TextTreeRef.majorSleep_Checker[i] = true;
		Act.Finish(Act.Choose(gh, "LivingRoom", "BedVol", 0), 40f);
		// The alarm hour is the last "Current Time" line logged before the first "Woke from" line:
		// Monday 06:00, Friday 07:00, Saturday 08:00, on the same day it started.
		int woke = EngineHost.Log.FindIndex(l => l.StartsWith("Woke from"));
		Assert.Equal("Current Time: " + hour + ":00", EngineHost.Log.Take(woke).Last(l => l.StartsWith("Current Time")));
		Assert.Equal(day, gh.currentWeekday);
	}

	[Theory]
	[InlineData(WeekDay.MONDAY, 6 * 3600, false)]
	[InlineData(WeekDay.MONDAY, 6 * 3600 + 60, true)]
	[InlineData(WeekDay.FRIDAY, 12 * 3600 - 60, true)]
	[InlineData(WeekDay.FRIDAY, 12 * 3600, false)]
	[InlineData(WeekDay.SATURDAY, 8 * 3600, false)]
	public void TheFrontDoorLeadsToWorkOnWeekdayMornings(WeekDay day, int time, bool open)
	{
		// The main-menu handler suffices here: CheckCanWork is called with the clock set directly,
		// without AddTime. 06:00 (21600 s) on Monday is still closed and 06:01 open; Friday 11:59
		// is open and 12:00 closed; Saturday is closed.
		GameHandler gh = Start.ToMainMenu();
		gh.currentWeekday = day;
		gh.currentTime = time;
		Assert.Equal(open, gh.WorkHandlerRef.CheckCanWork(true));
	}
}
