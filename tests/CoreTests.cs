// The flat's own rules from the start: continuing a save, time and days, needs, mental fortitude
// and forced sleep, moods and narration once each.
using System;
using System.Collections.Generic;
using System.Linq;
using myNamespace;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests
{
	/// <summary>Records every text the narration holder shows while it runs.</summary>
	static List<string> Narrated(Action run)
	{
		// Text reports a change only when its value differs and its object is active in the
		// hierarchy, so a line shown twice in a row is recorded once; empty texts, which clear the
		// holder, are skipped.
		List<string> shown = new List<string>();
		Action<Text> record = t => { if (EngineHost.PathOf(t.transform).Contains("/NarrationHolder") && t.text != "") shown.Add(t.text); };
		EngineHost.TextChanged += record;
		try { run(); }
		finally { EngineHost.TextChanged -= record; }
		return shown;
	}

	static void NarrationEnds(GameHandler gh)
	{
		Assert.True(EngineHost.Run(30f, () => !gh.WrapperRef.GameHUDScript.isShowingNarrative));
	}

	static bool Playing(AudioSource source) { return source.isPlaying; }

	/// <summary>
	/// The ten selections apart from the bed, used to check that a state leaves at most the bed
	/// open.
	/// </summary>
	static IntMenuSelections[] AllButTheBed(InteractionChoiceHandler ic)
	{
		return new[] { ic.ComputerSelection, ic.SofaSelection, ic.BasinSelection, ic.BathtubSelection, ic.KSinkSelection,
			ic.CounterSelection, ic.TableSelection, ic.FloorSelection, ic.WindowSelection, ic.FrontDoorSelection };
	}

	/// <summary>Walks for half a second to one side and returns how far the player went.</summary>
	static float HalfASecondsWalk(GameObject player, float side)
	{
		// Only the x distance counts; side is the Horizontal axis value, so 1 walks one way and -1
		// the other, and the result is unsigned either way. The asserts' 1.1 to 1.3 in half a
		// second is a speed of 2.2 to 2.6 units per second.
		float x = player.transform.position.x;
		EngineHost.Hold("Horizontal", side);
		EngineHost.Run(0.5f);
		EngineHost.Release("Horizontal");
		return Mathf.Abs(player.transform.position.x - x);
	}

	[Fact]
	public void ContinueResumesTheSavedRoomDayAndTimeAndItsForcedSleep()
	{
		// The save holds Wednesday 14:05 in the living room with fortitude 5, under the
		// forced-sleep limit of ten the fortitude range test shows.
		GameHandler gh = Start.SavedGame(g =>
		{
			Act.SetTime(g, WeekDay.WEDNESDAY, 14, 5);
			g.SetCurrentRoomName("LivingRoom");
			g.MentalFortitudeHandlerRef.SetMentalFortitudeStat(5);
		});
		// The paragraph is split on '|' into the pieces around the day and the time, so the
		// expected line is piece 0, "WEDNESDAY", piece 1, then "14:05.".
		string[] paragraph = Resources.Load<TextAsset>("TextAssets/MainMenu/NM/Continue/Cont_Paragraph").text.Split('|');
		Assert.Contains(EngineHost.VisibleTexts(), t => t.Value == paragraph[0] + "WEDNESDAY" + paragraph[1] + "14:05.");
		Assert.True(EngineHost.Click("StartBtn"));
		// The run ends only when the game state is GAME and the main menu script has been removed.
		Assert.True(EngineHost.Run(20f, () => gh.CurrentState == GameState.GAME && gh.WrapperRef.MainMenuScript == null));
		Assert.Equal("LivingRoom", gh.CurrentRoom.name);
		Assert.Equal(WeekDay.WEDNESDAY, gh.currentWeekday);
		Assert.Equal(14 * 3600 + 5 * 60, gh.currentTime);
		// A continued game puts the player on the room's continue point, not at a door.
		Assert.Equal(gh.CurrentRoomScript.continueCoord.position, gh.CurrentRoomScript.player.transform.position);
		// The clock pads minutes to two digits: 14 * 3600 + 5 * 60 reads 14:05.
		Assert.Equal("14:05", EngineHost.Find("NightClock").GetComponent<Text>().text);
		// Saved below the limit: the game goes on in forced sleep, the bed offering only to recover.
		Assert.True(gh.MentalFortitudeHandlerRef.GetForcedSleepEffectsActive());
		Assert.Equal(InteractionType.BED_RECOVER, gh.InteractionChoiceRef.BedSelection.MenuItems[0].type);
		// Any logged exception during the continue fails the test.
		Assert.False(Start.Logged("Exception"));
	}

	[Theory]
	[InlineData("Hallway", WeekDay.SATURDAY)]
	[InlineData("BathRoom", WeekDay.WEDNESDAY)]
	[InlineData("Kitchen", WeekDay.MONDAY)]
	public void ARealitySaveContinuesOnItsRoomsTrashDay(string room, WeekDay day)
	{
		GameHandler gh = Start.Continued(g =>
		{
			Act.Reality(g);
			Act.SetTime(g, day, 8);
			g.SetCurrentRoomName(room);
		});
		// The test checks only that each room's continue loads and nothing throws.
		Assert.Equal(room, gh.CurrentRoom.name);
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void TheEveningTurnsIntoANewDayAndTheKitchenFollows()
	{
		GameHandler gh = Act.NewGame();
		BaseRoom kitchen = gh.CurrentRoomScript;
		Assert.Equal("Kitchen", kitchen.name);
		Light lamp = kitchen.artificialLight.GetComponent<Light>();
		BaseWindowTD window = kitchen.windowGO.GetComponent<BaseWindowTD>();
		// Early week music: morning, day and evening, late evening, Sunday.
		AudioSource[] music = gh.SoundRef.NM_A_Music_EarlyWeek_Col.MusicCollection;
		// Index 3 is the Sunday track, as a new game is on Sunday evening; the lamp is off then.
		Assert.True(music[3].isPlaying);
		Assert.False(lamp.enabled);

		// The jump reaches exactly 21:00, late evening: the lamp comes on and the window shows
		// night, by the weather.
		gh.AddTime(21 * 3600 - gh.currentTime);
		Assert.Equal(GameHandler.timeOfDayEnum.LATE_EVENING, gh.currentTimeOfDay);
		Assert.True(lamp.enabled);
		Assert.Equal(gh.GetWeather() == Weathers.RAIN ? BaseWindowTD.WindowState.RAIN_NIGHT : BaseWindowTD.WindowState.CLEAR_NIGHT, window.currentState);

		// Midnight: Monday, a new weather, the music fades and the crickets come in.
		int logged = EngineHost.Log.Count;
		// From 21:00, three hours reach 24:00, which becomes Monday at 0 seconds.
		gh.AddTime(3 * 3600);
		Assert.Equal(WeekDay.MONDAY, gh.currentWeekday);
		Assert.Equal(0, gh.currentTime);
		// Only the lines logged since the jump are searched, so the message must come from the new
		// day.
		Assert.Contains("Weather set to: " + gh.GetWeather(), EngineHost.Log.Skip(logged));
		// Four seconds let the music fade; then no track may still play, while ambience 0, the
		// crickets, does.
		EngineHost.Run(4f);
		Assert.DoesNotContain(music, Playing);
		Assert.True(gh.SoundRef.N_Ambience_Col.AmbienceCollection[0].isPlaying);

		// Six more hours reach 06:00, morning: track 0 plays, the lamp is off and the window shows
		// morning.
		gh.AddTime(6 * 3600);
		Assert.Equal(GameHandler.timeOfDayEnum.MORNING, gh.currentTimeOfDay);
		Assert.True(music[0].isPlaying);
		Assert.False(lamp.enabled);
		Assert.Equal(gh.GetWeather() == Weathers.RAIN ? BaseWindowTD.WindowState.RAIN_MORNING : BaseWindowTD.WindowState.CLEAR_MORNING, window.currentState);
	}

	[Fact]
	public void BrushingPastTheHungerLimitCostsAPointMoreAndBringsTheHungerText()
	{
		GameHandler gh = Act.NewGame();
		// On to Monday afternoon; the dinner left on the table goes old on the way.
		gh.AddTime(23 * 3600 - gh.currentTime);
		NarrationEnds(gh);
		gh.AddTime(14 * 3600);
		// The rooms on the way were seen already: their first-visit texts would hold the narration.
		gh.NarrationTextRef.firstEnteredHCheck = gh.NarrationTextRef.firstEnteredBRCheck = true;
		// Hunger 89 is one under the limit of 90 the limits test uses; brushing raises it to 91,
		// past the limit.
		gh.StatRef.SetHungerValue(89);
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		int mf = mfh.GetMentalFortitudeStat();
		List<string> seen = new List<string>();
		Action<Text> record = t => seen.Add(t.text);
		EngineHost.TextChanged += record;
		try
		{
			Act.Finish(Act.Choose(gh, "BathRoom", "BasinVol", 0));
			Assert.True(EngineHost.Run(20f, () => !gh.WrapperRef.GameHUDScript.CheckMentalFortitudeUIExists()));
			NarrationEnds(gh);
		}
		finally { EngineHost.TextChanged -= record; }

		Assert.Equal(91, gh.StatRef.GetHungerValue());
		// Brushing past the limit costs its own points plus the starved change, which the
		// fortitude text shows.
		Assert.Equal(mf + mfh.brushTeethMF + mfh.starvedMFChange, mfh.GetMentalFortitudeStat());
		Assert.Contains(mfh.mfTextStarved, seen);
		Assert.Contains(gh.NarrationTextRef.hunger_Array[0][0], seen);
	}

	[Fact]
	public void BelowTheLimitOnlyTheBedIsLeftAndTheWayLeadsToIt()
	{
		GameHandler gh = Act.NewGame();
		GameObject player = gh.CurrentRoomScript.player;
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		InteractionChoiceHandler ic = gh.InteractionChoiceRef;
		// Forty points lost put fortitude under the limit; the player is passed in as well.
		mfh.ChangeMentalFortitude(-40, 0, player);

		Assert.True(mfh.GetIsForcedSleep() && mfh.GetForcedSleepEffectsActive());
		Assert.All(AllButTheBed(ic), s => Assert.False(s.canTakeInteraction));
		Assert.True(ic.BedSelection.canTakeInteraction);
		Assert.Equal(InteractionType.BED_RECOVER, ic.BedSelection.MenuItems[0].type);
		// Forced sleep blacks out the camera and starts ambience 4.
		Assert.True(gh.CameraRef.BlackOutGO.activeSelf);
		Assert.True(gh.SoundRef.A_Ambience_Col.AmbienceCollection[4].isPlaying);

		// The hallway: kitchen and bathroom are shut, and walking is slower.
		gh.SwitchRoom("Hallway", "Kitchen");
		EngineHost.Run(1f);
		// Both blocks must be active, shutting the kitchen and the bathroom.
		Assert.True(EngineHost.Find("KitchenBlock").activeSelf && EngineHost.Find("BathRoomBlock").activeSelf);
		Assert.InRange(HalfASecondsWalk(gh.CurrentRoomScript.player, 1f), 1.1f, 1.3f);

		// The living room: its doorway is black, and only the bed's menu opens.
		gh.SwitchRoom("LivingRoom", "Hallway");
		EngineHost.Run(1f);
		// The doorway's collider is off, so the living room cannot be left for the hallway.
		Assert.False(EngineHost.Find("GoToH").GetComponent<BoxCollider2D>().enabled);
		PlayerInput input = gh.CurrentRoomScript.player.GetComponent<PlayerInput>();
		input.transform.position = EngineHost.Find("SofaVol").transform.position;
		EngineHost.Run(0.2f);
		EngineHost.Press("Interact");
		EngineHost.Run(0.5f);
		// Interact at the sofa opens no menu; at the bed it does, showing the Recover item.
		Assert.False(input.isInInteractionMenu);
		input.transform.position = EngineHost.Find("BedVol").transform.position;
		EngineHost.Run(0.2f);
		EngineHost.Press("Interact");
		EngineHost.Run(1f);
		Assert.True(input.isInInteractionMenu);
		Assert.Contains(EngineHost.VisibleTexts(), t => t.Value == "Recover");
	}

	[Fact]
	public void TheWednesdayHotShowerMakesThePlayerSadForTenSeconds()
	{
		GameHandler gh = Act.NewGame();
		// Reality theme on Wednesday at 18:00 makes the shower hot, which makes the player sad.
		gh.ThemeHandlerRef.CurrentTheme = Theme.REALITY;
		Act.SetTime(gh, WeekDay.WEDNESDAY, 18);
		PlayerHandler ph = gh.PlayerHandlerRef;
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		int mf = mfh.GetMentalFortitudeStat();
		Act.Choose(gh, "BathRoom", "ShowerVol", 0);
		Assert.True(EngineHost.Run(60f, () => ph.GetSad()));
		float since = Time.time;
		int time = gh.currentTime;

		Assert.True(gh.CameraRef.BlackOutGO.activeSelf);
		Assert.True(gh.SoundRef.A_Ambience_Col.AmbienceCollection[4].isPlaying);
		// Append adds the bed, so all eleven selections are closed while sad, unlike forced sleep,
		// which leaves the bed open.
		Assert.All(AllButTheBed(gh.InteractionChoiceRef).Append(gh.InteractionChoiceRef.BedSelection), s => Assert.False(s.canTakeInteraction));
		Assert.InRange(HalfASecondsWalk(gh.CurrentRoomScript.player, -1f), 1.1f, 1.3f);

		Assert.True(EngineHost.Run(15f, () => !ph.GetSad()));
		// Time.time is scaled game time, so sadness must last 9.9 to 10.2 seconds of it, while the
		// game clock moves 20 to 44 minutes.
		Assert.InRange(Time.time - since, 9.9f, 10.2f);
		Assert.InRange(gh.currentTime - time, 20 * 60, 44 * 60);
		// The shower's cost and the sad spell's cost both come off fortitude.
		Assert.Equal(mf + mfh.sevThreeShowerMF + mfh.sadMF, mfh.GetMentalFortitudeStat());
		Assert.True(gh.InteractionChoiceRef.BasinSelection.canTakeInteraction);
		// The blackout must lift within 5 seconds after sadness ends.
		Assert.True(EngineHost.Run(5f, () => !gh.CameraRef.BlackOutGO.activeSelf));
	}

	[Fact]
	public void TheFortitudeIntroPlaysOnceAndTheSaveKeepsIt()
	{
		GameHandler gh = Act.NewGame();
		NarrationEnds(gh);
		string[] intro = gh.NarrationTextRef.mfIntroduction_Array[0];
		// The end of an activity: time goes on and the narration is checked.
		Assert.Equal(intro, Narrated(() => { gh.AddTime(600); NarrationEnds(gh); }));
		Assert.Empty(Narrated(() => { gh.AddTime(600); EngineHost.Run(5f); }));

		// Quitting saves; the next start has it played.
		gh = Start.ToMainMenu(Application.persistentDataPath);
		// The flag is read back from the save in the same data folder.
		Assert.True(gh.NarrationTextRef.mfIntroductionChecker_Array[0]);
	}

	// The rules they rest on.

	[Fact]
	public void TheHourSetsThePartOfTheDayAndMidnightTurnsTheDay()
	{
		GameHandler gh = Start.ToMainMenu();
		// Each pair straddles a boundary by one minute: 05:59 night, 06:00 morning, 09:59 morning,
		// 10:00 day, 16:59 day, 17:00 evening, 20:59 evening, 21:00 late evening.
		var parts = new[] {
			new { h = 5, m = 59, part = GameHandler.timeOfDayEnum.NIGHT }, new { h = 6, m = 0, part = GameHandler.timeOfDayEnum.MORNING },
			new { h = 9, m = 59, part = GameHandler.timeOfDayEnum.MORNING }, new { h = 10, m = 0, part = GameHandler.timeOfDayEnum.DAY },
			new { h = 16, m = 59, part = GameHandler.timeOfDayEnum.DAY }, new { h = 17, m = 0, part = GameHandler.timeOfDayEnum.EVENING },
			new { h = 20, m = 59, part = GameHandler.timeOfDayEnum.EVENING }, new { h = 21, m = 0, part = GameHandler.timeOfDayEnum.LATE_EVENING },
			new { h = 23, m = 59, part = GameHandler.timeOfDayEnum.LATE_EVENING } };
		foreach (var p in parts)
		{
			Act.SetTime(gh, WeekDay.MONDAY, p.h, p.m);
			Assert.Equal(p.part, gh.currentTimeOfDay);
		}
		int days = gh.numOfDaysPassed;
		// The loop ends at Monday 23:59, so 60 seconds reach Tuesday at 0 seconds, night, one more
		// day passed.
		gh.AddTime(60);
		Assert.Equal(WeekDay.TUESDAY, gh.currentWeekday);
		Assert.Equal(0, gh.currentTime);
		Assert.Equal(GameHandler.timeOfDayEnum.NIGHT, gh.currentTimeOfDay);
		Assert.Equal(days + 1, gh.numOfDaysPassed);
	}

	[Fact]
	public void SixDaysInTenAreClear()
	{
		GameHandler gh = Start.ToMainMenu();
		int clear = 0;
		// Two hundred whole days expect about 120 clear ones at six in ten; 100 to 140 leaves room
		// for chance.
		for (int i = 0; i < 200; i++)
		{
			gh.AddTime(24 * 3600, false, 0, false, null, false);
			if (gh.GetWeather() == Weathers.CALM_CLEAR) clear++;
		}
		Assert.InRange(clear, 100, 140);
	}

	[Fact]
	public void NeedsStayBetweenZeroAndAHundredTheOthersOnlyAboveZero()
	{
		StatHandler stats = Start.ToMainMenu().StatRef;
		stats.SetHungerValue(95);
		stats.SetSleepyValue(20);
		stats.SetHygieneStat(10);
		// From hunger 95 the long shower stops hunger at 100, hygiene at 0 and loneliness at 0.
		stats.StatChangeInteraction(InteractionType.BATHTUB_LONG_SHOWER, 0);
		Assert.Equal(100, stats.GetHungerValue());
		Assert.Equal(0, stats.GetHygieneStat());
		Assert.Equal(0, stats.GetLonelinessValue());
		stats.StatChangeInteraction(InteractionType.COUNTER_CLEAN, 0);
		stats.StatChangeInteraction(InteractionType.COUNTER_CLEAN, 0);
		// Two cleans make depression 200: depression is not capped at 100, while hunger stays at
		// 100.
		Assert.Equal(200, stats.GetDepressionValue());
		Assert.Equal(100, stats.GetHungerValue());
	}

	[Fact]
	public void PastTheLimitDepressionAndLonelinessGainsGrowWithTheNeed()
	{
		StatHandler stats = Start.ToMainMenu().StatRef;
		// Sleepiness 89 is below the limit: a clean adds its 100 depression as it is.
		stats.SetSleepyValue(77);
		stats.StatChangeInteraction(InteractionType.SOFA_WATCH_TV, 0);
		stats.StatChangeInteraction(InteractionType.COUNTER_CLEAN, 0);
		Assert.Equal(100, stats.GetDepressionValue());
		// That clean made it 100 (exhausted): the next one adds 100 * 100 / 90.
		stats.StatChangeInteraction(InteractionType.COUNTER_CLEAN, 0);
		// The second clean adds 100 * 100 / 90 = 111.1, rounded to 111, so 100 + 111 = 211.
		Assert.Equal(211, stats.GetDepressionValue());

		stats.SetHungerValue(88);
		stats.StatChangeInteraction(InteractionType.COUNTER_CLEAN, 0);
		int loneliness = stats.GetLonelinessValue();
		stats.StatChangeInteraction(InteractionType.BATHTUB_QUICK_SHOWER, 0);
		// The expected gain scales the shower's base 75 by 96 / 90, giving 80; 96 is the hunger
		// the clean leaves from 88.
		Assert.Equal(loneliness + Mathf.RoundToInt(75 * 96 / 90f), stats.GetLonelinessValue());
	}

	[Fact]
	public void AtTheLimitsEachNeedCostsAPointOnALossNeverOnAGain()
	{
		GameHandler gh = Start.ToMainMenu();
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		int mf = mfh.GetMentalFortitudeStat();
		gh.StatRef.SetHungerValue(89);
		gh.StatRef.SetSleepyValue(89);
		gh.StatRef.SetHygieneStat(89);
		mfh.ChangeMentalFortitude(-1, 0);
		// At 89 no need is past the limit, so a one-point loss costs just that point.
		Assert.Equal(mf - 1, mfh.GetMentalFortitudeStat());
		gh.StatRef.SetHungerValue(90);
		gh.StatRef.SetSleepyValue(90);
		gh.StatRef.SetHygieneStat(90);
		mfh.ChangeMentalFortitude(-1, 0);
		// At 90 each of the three needs adds a point to the loss: 1 + 3 = 4 more, mf - 5 in all.
		Assert.Equal(mf - 5, mfh.GetMentalFortitudeStat());
		mfh.ChangeMentalFortitude(2, 0);
		// A gain of 2 is added as it is, giving mf - 3.
		Assert.Equal(mf - 3, mfh.GetMentalFortitudeStat());
	}

	[Fact]
	public void FortitudeStaysBetweenZeroAndAHundredAndForcedSleepStartsBelowTen()
	{
		GameHandler gh = Act.NewGame();
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		mfh.ChangeMentalFortitude(100, 150);
		// Fortitude stops at 100, but the mental change keeps all 150.
		Assert.Equal(100, mfh.GetMentalFortitudeStat());
		Assert.Equal(150, mfh.GetMentalChangeStat());
		// From 100, a 90-point loss leaves 10, not yet forced sleep; one more point makes 9 and
		// starts it; a further loss of 50 stops at 0.
		mfh.ChangeMentalFortitude(-90, 0);
		Assert.False(mfh.GetIsForcedSleep());
		mfh.ChangeMentalFortitude(-1, 0);
		Assert.True(mfh.GetIsForcedSleep());
		mfh.ChangeMentalFortitude(-50, 0);
		Assert.Equal(0, mfh.GetMentalFortitudeStat());
	}

	[Fact]
	public void FortitudeIgnoresChangesWhileSadOrScaredOrWithoutItsGameplay()
	{
		GameHandler gh = Act.NewGame();
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		int mf = mfh.GetMentalFortitudeStat();
		// While sad or scared the 40-point losses are ignored; ending each spell costs its own
		// points instead.
		gh.PlayerHandlerRef.SetSad(true, true, false);
		mfh.ChangeMentalFortitude(-40, 0);
		gh.PlayerHandlerRef.SetSad(false, true, false);
		gh.PlayerHandlerRef.SetScared(true, true, false);
		mfh.ChangeMentalFortitude(-40, 0);
		gh.PlayerHandlerRef.SetScared(false, true, false);
		// Recovering from each cost its own points.
		Assert.Equal(mf + mfh.sadMF + mfh.scaredMF, mfh.GetMentalFortitudeStat());

		// The story difficulty: no changes, no forced sleep.
		gh.SetMFGameplayEnabled(false);
		// With fortitude gameplay off, changes are ignored, and even at 0 CheckForcedSleep does
		// not start forced sleep.
		mfh.ChangeMentalFortitude(-40, 0);
		Assert.Equal(mf + mfh.sadMF + mfh.scaredMF, mfh.GetMentalFortitudeStat());
		mfh.SetMentalFortitudeStat(0);
		mfh.CheckForcedSleep(true);
		Assert.False(mfh.GetIsForcedSleep());
	}

	[Fact]
	public void EachFortitudeRequirementOpensItsItemAtItsValue()
	{
		GameHandler gh = Act.NewGame();
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		InteractionChoiceHandler ic = gh.InteractionChoiceRef;
		// The items are values: each is read again after every change.
		var items = new[] {
			new { req = mfh.chatReq, open = (Func<bool>)(() => ic.chat_Item.canInteract) },
			new { req = mfh.quickShowerReq, open = (Func<bool>)(() => ic.quickShower_Item.canInteract) },
			new { req = mfh.washDishesReq, open = (Func<bool>)(() => ic.doDishes_Item.canInteract) } };
		foreach (var i in items)
		{
			// The change moves fortitude to one under the requirement, current minus the gap: at
			// 50 with a requirement of 30 that is -21, giving 29. One more point reaches the
			// requirement and opens the item.
			mfh.ChangeMentalFortitude(i.req - 1 - mfh.GetMentalFortitudeStat(), 0);
			Assert.False(i.open());
			mfh.ChangeMentalFortitude(1, 0);
			Assert.True(i.open());
		}
	}

	[Fact]
	public void OnceADayTheMentalChangeIsAddedAndHalved()
	{
		GameHandler gh = Act.NewGame();
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		Act.SetTime(gh, WeekDay.MONDAY, 9);
		int mf = mfh.GetMentalFortitudeStat();
		// A mental change of -7 is added to fortitude and then halved to -3, and canAddMC closes
		// until the clock has moved on; here one hour, from 09:00 to 10:00, reopens it.
		mfh.SetMentalChangeStat(-7);
		mfh.AddMC(gh.CurrentRoomScript.player);
		Assert.Equal(mf - 7, mfh.GetMentalFortitudeStat());
		Assert.Equal(-3, mfh.GetMentalChangeStat());
		Assert.False(mfh.canAddMC);
		gh.AddTime(3600);
		Assert.True(mfh.canAddMC);
	}

	[Fact]
	public void AFearWithinSevenAndAHalfScaresUntilEightSecondsAfterItIsGone()
	{
		GameHandler gh = Act.NewGame();
		PlayerHandler ph = gh.PlayerHandlerRef;
		GameObject player = gh.CurrentRoomScript.player;
		// Out of the volume the player stands in: fright breaks off what the player is in.
		player.transform.position = EngineHost.Find("ContinueCoord").transform.position;
		EngineHost.Run(0.2f);
		// As a spider does: a Fear-tagged object the player's mood handler knows of.
		GameObject fear = new GameObject("Fear");
		fear.tag = "Fear";
		player.GetComponent<PlayerMoodHandler>().AddFearObjectToList(fear);
		// At 7.6 units the player stays calm for a second; at 7.4 the fright starts within 0.1
		// seconds.
		fear.transform.position = player.transform.position + new Vector3(7.6f, 0f, 0f);
		EngineHost.Run(1f);
		Assert.False(ph.GetScared());
		fear.transform.position = player.transform.position + new Vector3(7.4f, 0f, 0f);
		EngineHost.Run(0.1f);
		Assert.True(ph.GetScared());
		// The fright starts ambience 1 and closes every selection but the bed.
		Assert.True(gh.SoundRef.A_Ambience_Col.AmbienceCollection[1].isPlaying);
		Assert.All(AllButTheBed(gh.InteractionChoiceRef), s => Assert.False(s.canTakeInteraction));
		int time = gh.currentTime, mf = gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat();

		// While it is near the fright holds.
		EngineHost.Run(10f);
		Assert.True(ph.GetScared());
		// Once the fear is removed, the fright must end 7.9 to 8.2 seconds later, 17 to 34 clock
		// minutes after it began, at the cost of scaredMF.
		player.GetComponent<PlayerMoodHandler>().RemoveFearObjectFromList(fear);
		float since = Time.time;
		Assert.True(EngineHost.Run(10f, () => !ph.GetScared()));
		Assert.InRange(Time.time - since, 7.9f, 8.2f);
		Assert.InRange(gh.currentTime - time, 17 * 60, 34 * 60);
		Assert.Equal(mf + gh.MentalFortitudeHandlerRef.scaredMF, gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat());
	}

	[Fact]
	public void TheLowFortitudeTextsPlayOnceAndTheLightOneNeverAfterTheSevere()
	{
		GameHandler gh = Act.NewGame();
		NarrationEnds(gh);
		// A weekday afternoon: no evening, morning or tutorial text comes first.
		Act.SetTime(gh, WeekDay.MONDAY, 13);
		MentalFortitudeHandler mfh = gh.MentalFortitudeHandlerRef;
		NarrationTextHandler nt = gh.NarrationTextRef;
		// at moves fortitude exactly to the given value, advances the clock one minute so the game
		// checks it, and returns what was narrated.
		Func<int, List<string>> at = value => Narrated(() =>
		{
			mfh.ChangeMentalFortitude(value - mfh.GetMentalFortitudeStat(), 0);
			gh.AddTime(60);
			NarrationEnds(gh);
		});
		// The light text plays at limit + 20 but not again at limit + 10; the severe one plays at
		// limit + 9. After it, neither comes at the limit or back up at limit + 15.
		Assert.Equal(nt.mfLow_Array[0], at(mfh.forcedSleepLimit + 20));
		Assert.Empty(at(mfh.forcedSleepLimit + 10));
		Assert.Equal(nt.mfLow_Array[1], at(mfh.forcedSleepLimit + 9));
		Assert.Empty(at(mfh.forcedSleepLimit));
		Assert.Empty(at(mfh.forcedSleepLimit + 15));
	}
}
