// Text trees (job 16): the handler's rules, and a tree run from the start.
using myNamespace;
using UnityEngine;
using Xunit;

public class TextTreeTests
{
	static string[][] Select(TextTreeHandler tt, InteractionType type, ref int index, ref int[][] times)
	{
		Assert.True(tt.CheckForTextTree(type, false), type + " got no tree");
		return tt.SelectTextTree(type, ref index, ref times);
	}

	[Fact]
	public void EachTreeOnceAndTheComputerOneADay()
	{
		GameHandler gh = Start.ToMainMenu();
		TextTreeHandler tt = gh.TextTreeRef;
		int index = -1, mf = 0, mc = 0;
		int[][] times = null;
		gh.currentWeekday = WeekDay.MONDAY;

		// Monday's meal tree: rows {prompt, choice 1, choice 2}, times {min, max}, MF/MC of each answer.
		string[][] rows = Select(tt, InteractionType.TABLE_EAT, ref index, ref times);
		Assert.Equal(3, rows[0].Length);
		Assert.Equal(rows.Length, times.Length);
		Assert.Equal(TextTreeParts.PART_1, tt.GetNextPart(InteractionType.TABLE_EAT, index, 0, PossibleTTChoice.CHOICE_TWO, ref mf, ref mc));
		Assert.Equal(gh.MentalFortitudeHandlerRef.eatTT0P0MF, mf);
		Assert.Equal(gh.MentalFortitudeHandlerRef.eatTT0P0MC, mc);
		Assert.False(tt.CheckForTextTree(InteractionType.TABLE_EAT, false));

		Select(tt, InteractionType.COMPUTER_PLAY_GAMES, ref index, ref times);
		Assert.False(tt.CheckForTextTree(InteractionType.COMPUTER_CHAT, false));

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

		Assert.False(tt.CheckForTextTree(InteractionType.COMPUTER_PLAY_GAMES, false));
		for (int i = 0; i < tt.RM_majorComp_Checker.Length; i++)
		{
			Assert.True(tt.AreThereRMChatTTsLeft());
			Select(tt, InteractionType.COMPUTER_CHAT, ref index, ref times);
			tt.ResetWeekdayTTChecks();
		}
		Assert.False(tt.AreThereRMChatTTsLeft());
		Assert.False(tt.CheckForTextTree(InteractionType.COMPUTER_CHAT, false));

		tt.ResetAllCheckers();
		Assert.True(tt.AreThereRMChatTTsLeft());
	}
}
