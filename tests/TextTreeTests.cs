// Text trees (job 16): the handler's rules, and a tree run from the start.
using System;
using System.Linq;
using myNamespace;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests TextTreeHandler's rules through direct calls, and plays one tree through the HUD from a
/// new game.
/// </summary>
public class TextTreeTests
{
	static string[][] Select(TextTreeHandler tt, InteractionType type, ref int index, ref int[][] times)
	{
		// Checking first makes a missing tree fail with its interaction type; SelectTextTree then
		// fills index and times for the chosen tree.
		Assert.True(tt.CheckForTextTree(type, false), type + " got no tree");
		return tt.SelectTextTree(type, ref index, ref times);
	}

	[Fact]
	public void EachTreeOnceAndTheComputerOneADay()
	{
		GameHandler gh = Start.ToMainMenu();
		TextTreeHandler tt = gh.TextTreeRef;
		// index starts at -1, before any tree is chosen.
		int index = -1, mf = 0, mc = 0;
		int[][] times = null;
		gh.currentWeekday = WeekDay.MONDAY;

		// Monday's meal tree: rows {prompt, choice 1, choice 2}, times {min, max}, MF/MC of each answer.
		string[][] rows = Select(tt, InteractionType.TABLE_EAT, ref index, ref times);
		Assert.Equal(3, rows[0].Length);
		Assert.Equal(rows.Length, times.Length);
		// Choice two on part 0 of tree 0 leads to PART_1 and sets mf and mc to that answer's
		// fortitude values.
		Assert.Equal(TextTreeParts.PART_1, tt.GetNextPart(InteractionType.TABLE_EAT, index, 0, PossibleTTChoice.CHOICE_TWO, ref mf, ref mc));
		Assert.Equal(gh.MentalFortitudeHandlerRef.eatTT0P0MF, mf);
		Assert.Equal(gh.MentalFortitudeHandlerRef.eatTT0P0MC, mc);
		// The same tree type is not offered twice in one day.
		Assert.False(tt.CheckForTextTree(InteractionType.TABLE_EAT, false));

		Select(tt, InteractionType.COMPUTER_PLAY_GAMES, ref index, ref times);
		// After one computer tree, the computer offers no chat tree that day.
		Assert.False(tt.CheckForTextTree(InteractionType.COMPUTER_CHAT, false));

		// A new weekday lifts the daily rule, and the second computer selection gets tree index 1.
		gh.IncreaseCurrentWeekday();
		Assert.True(tt.CheckForTextTree(InteractionType.TABLE_EAT, false));
		Select(tt, InteractionType.COMPUTER_PLAY_GAMES, ref index, ref times);
		Assert.Equal(1, index);
	}

	[Fact]
	public void RealityChatOnlyWhileChatTreesAreLeft()
	{
		GameHandler gh = Start.ToMainMenu();
		TextTreeHandler tt = gh.TextTreeRef;
		gh.ThemeHandlerRef.SetThemeToReality();
		int index = -1;
		int[][] times = null;

		// In the reality theme, playing games has no tree.
		Assert.False(tt.CheckForTextTree(InteractionType.COMPUTER_PLAY_GAMES, false));
		// One chat pick per entry of RM_majorComp_Checker. ResetWeekdayTTChecks clears the
		// one-a-day rule between picks, so only the used-up trees end the loop.
		for (int i = 0; i < tt.RM_majorComp_Checker.Length; i++)
		{
			Assert.True(tt.AreThereRMChatTTsLeft());
			Select(tt, InteractionType.COMPUTER_CHAT, ref index, ref times);
			tt.ResetWeekdayTTChecks();
		}
		Assert.False(tt.AreThereRMChatTTsLeft());
		Assert.False(tt.CheckForTextTree(InteractionType.COMPUTER_CHAT, false));

		// ResetAllCheckers marks every reality chat tree unused again.
		tt.ResetAllCheckers();
		Assert.True(tt.AreThereRMChatTTsLeft());
	}

	// Waits for the next part's choices, then clicks the left or right one.
	static void Answer(TextTreeHolder holder, TextTreeHolder.ChoicePlacement side, ref string lastPrompt)
	{
		// Keeping the previous prompt makes the wait need new text, so the buttons of the part
		// just answered are not clicked again. With a null prompt, any text passes.
		string previous = lastPrompt;
		Func<TextTreeChoiceHolder> choice = () => holder.GetComponentsInChildren<TextTreeChoiceHolder>().FirstOrDefault(c => c.placement == side);
		Assert.True(EngineHost.Run(30f, () => choice() != null && holder.textRef.text != previous), "no next part");
		// One more second runs before the click.
		EngineHost.Run(1f);
		lastPrompt = holder.textRef.text;
		choice().buttonHolder.GetComponent<Button>().onClick.Invoke();
	}

	[Fact]
	public void PlayingGamesLongEnoughGivesATreeOnce()
	{
		GameHandler gh = Start.NewGame();
		PlayerInput pi = gh.CurrentRoomScript.player.GetComponent<PlayerInput>();
		Transform player = pi.transform;
		TextTreeHolder holder = gh.WrapperRef.GameHUDScript.textTreeScriptRef;
		// The new game goes on with the menu's cooking; then to the computer in the living room.
		Assert.True(EngineHost.Run(40f, () => pi.canMove));
		Start.Walk("Vertical", 1f, () => player.position.y >= 0f);
		Start.Walk("Horizontal", -1f, () => gh.CurrentRoom.name == "Hallway");
		// After a room switch, the player and PlayerInput are taken again from the current room's
		// script.
		pi = gh.CurrentRoomScript.player.GetComponent<PlayerInput>();
		player = pi.transform;
		Start.Walk("Vertical", -1f, () => player.position.y <= 0f);
		Start.Walk("Horizontal", -1f, () => gh.CurrentRoom.name == "LivingRoom");
		pi = gh.CurrentRoomScript.player.GetComponent<PlayerInput>();
		player = pi.transform;
		Start.Walk("Horizontal", -1f, () => player.position.x <= 0.5f);
		Start.Walk("Vertical", 1f, () => pi.interactionVolume != null);
		// Baselines for the fortitude stat, the time and the log, taken before the tree starts.
		int mf = gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat();
		int time = gh.currentTime;
		int logStart = EngineHost.Log.Count;
		EngineHost.Press("Interact");
		EngineHost.Run(2f);
		EngineHost.Press("Interact");

		string prompt = null;
		// Right, then left; the second answer adds compTT0P0MF to the fortitude stat.
		Answer(holder, TextTreeHolder.ChoicePlacement.RIGHT, ref prompt);
		Answer(holder, TextTreeHolder.ChoicePlacement.LEFT, ref prompt);
		Assert.Equal(mf + gh.MentalFortitudeHandlerRef.compTT0P0MF, gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat());
		Answer(holder, TextTreeHolder.ChoicePlacement.LEFT, ref prompt);
		Assert.True(EngineHost.Run(30f, () => pi.canMove));
		// Finishing the tree advances time, triggers its effect, leaves only sleep in the living
		// room, and marks major computer tree 0 as used.
		Assert.True(gh.currentTime > time);
		Assert.True(Start.Logged("Triggered Text Tree Effect"));
		Assert.True(gh.InteractionChoiceRef.canOnlySleepInLR);
		Assert.True(gh.TextTreeRef.majorComp_Checker[0]);

		// The computer now stays off until bed; the tree is not given again either way.
		Assert.False(gh.TextTreeRef.CheckForTextTree(InteractionType.COMPUTER_PLAY_GAMES, false));
		// Only log lines written since the interaction began are checked.
		Assert.DoesNotContain(EngineHost.Log.Skip(logStart), l => l.Contains("Exception"));
	}
}
