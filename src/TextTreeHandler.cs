using UnityEngine;
using myNamespace;
using System;
using System.Reflection;

/// <summary>
/// Decides which activity gets a text tree, loads the tree from TextAssets/TextTrees and gives each
/// tree once, as its checker records. A tree file has one line per part:
/// prompt|choice one|choice two|next part of choice one|next part of choice two|min minutes|max minutes
/// (an empty choice two is a single button). The MF/MC change of each answer is read from
/// MentalFortitudeHandler, whose fields are named after the tree, part and choice.
/// </summary>
public class TextTreeHandler : MonoBehaviour {
	public GameHandler GH;
	public bool hasRunInit = false;
	public int numOfFinalPartsReached;
	public bool canGetTextTrees = true;
	// A computer tree was given today; ResetWeekdayTTChecks clears it, so it is one a day.
	public bool hasReceivedCompTT;
	// Normal mode. Eat and weekday trees are indexed by WeekDay; comp holds the games trees, then the chat trees.
	public bool[] majorEat_Checker, majorComp_Checker, majorSleep_Checker, minorKillSpider_Checker, minorLeaveForWork_Checker, minorWeekdays_Checker;
	public bool minorCallDad_Checker;
	// Reality mode. All comp trees are chat trees; weekday trees are indexed by WeekDay.
	public bool[] RM_majorEat_Checker, RM_majorComp_Checker, RM_majorSleep_Checker, RM_minorLeaveForWork_Checker, RM_minorWeekday_Checker;

	const int firstChatTT_NM = 6;

	// The tree CheckForTextTree picked: its file under TextAssets/TextTrees, the name its MF/MC fields start with, its checker and index.
	private string currentPath;
	private string currentMFName;
	private bool[] currentChecker;
	private int currentIndex;
	private TextTreeParts[][] nextParts;

	void Start () {
		ResetAllCheckers();
		hasRunInit = true;
	}

	/// <summary>
	/// Picks the tree this activity gets now, if any: by mode, interaction and weekday, and only one
	/// that its checker has not recorded yet.
	/// </summary>
	public bool CheckForTextTree (InteractionType intType, bool overridesNarration) {
		if (!canGetTextTrees) {
			return false;
		}
		bool reality = GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY;
		string mode = reality ? "RM/" : "NM/";
		string rm = reality ? "RM_" : "";
		int day = (int)GH.currentWeekday;
		bool found = false;

		if (intType == InteractionType.TABLE_EAT || intType == InteractionType.TABLE_EAT_HALF_SANDWICH || intType == InteractionType.TABLE_EAT_SANDWICH || intType == InteractionType.TABLE_EAT_MEAL) {
			if (reality) {
				found = PickNext(RM_majorEat_Checker, 0, RM_majorEat_Checker.Length, mode + "Eat/", "RM_eat");
			} else {
				found = PickDay(majorEat_Checker, day, mode + "Eat/", "eat");
			}
		} else if (intType == InteractionType.COMPUTER_PLAY_GAMES || intType == InteractionType.COMPUTER_CHAT) {
			if (!hasReceivedCompTT) {
				if (reality) {
					// Games in reality have no tree; chat is only offered while a chat tree is left.
					if (intType == InteractionType.COMPUTER_CHAT) {
						found = PickNext(RM_majorComp_Checker, 0, RM_majorComp_Checker.Length, mode + "Chat/", "RM_comp");
					}
				} else if (intType == InteractionType.COMPUTER_PLAY_GAMES) {
					found = PickNext(majorComp_Checker, 0, firstChatTT_NM, mode + "Games/", "comp");
				} else {
					found = PickNext(majorComp_Checker, firstChatTT_NM, majorComp_Checker.Length, mode + "Chat/", "comp");
				}
			}
		} else if (intType == InteractionType.BED_SLEEP || intType == InteractionType.BED_NAP || intType == InteractionType.SOFA_NAP) {
			bool[] checker = reality ? RM_majorSleep_Checker : majorSleep_Checker;
			found = PickNext(checker, 0, checker.Length, mode + "Sleep/", rm + "sleep");
		} else if (intType == InteractionType.GO_TO_WORK) {
			// Doubts about leaving come mid-week in normal mode, from Tuesday on in reality.
			if (GH.currentWeekday >= (reality ? WeekDay.TUESDAY : WeekDay.THURSDAY) && GH.currentWeekday <= WeekDay.FRIDAY) {
				bool[] checker = reality ? RM_minorLeaveForWork_Checker : minorLeaveForWork_Checker;
				found = PickNext(checker, 0, checker.Length, mode + "LeaveForWork/", rm + "leaveForWork");
			}
		} else if (intType == InteractionType.KILL_SPIDER) {
			if (!reality) {
				found = PickNext(minorKillSpider_Checker, 0, minorKillSpider_Checker.Length, mode + "KillSpider/", "killSpider");
			}
		} else if (intType == InteractionType.BATHTUB_QUICK_SHOWER || intType == InteractionType.BATHTUB_LONG_SHOWER || intType == InteractionType.TOILET_USE || intType == InteractionType.K_SINK_WASH_DISHES) {
			// The tree after calling dad comes first, at the next of these activities.
			if (!reality && !minorCallDad_Checker && GH.InteractionChoiceRef.GetHasCalledDad()) {
				found = Pick(null, 0, mode + "CallDad/0", "callDad");
			} else {
				found = PickDay(reality ? RM_minorWeekday_Checker : minorWeekdays_Checker, day, mode + "Weekday/", rm + "weekdays");
			}
		}

		if (found && overridesNarration && GH.WrapperRef.GameHUDScript.isShowingNarrative) {
			GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval(true);
		}
		return found;
	}

	// The first tree from first to end its checker has not recorded; its file is named by its index.
	private bool PickNext (bool[] checker, int first, int end, string path, string mfName) {
		for (int i = first; i < end; i++) {
			if (!checker[i]) {
				return Pick(checker, i, path + i, mfName);
			}
		}
		return false;
	}

	// Today's tree, if this weekday has one and it was not given; its file is named by the day.
	private bool PickDay (bool[] checker, int day, string path, string mfName) {
		if (day >= checker.Length || checker[day]) {
			return false;
		}
		return Pick(checker, day, path + (WeekDay)day, mfName);
	}

	// A tree is there only where its text asset is (a weekday may have none).
	private bool Pick (bool[] checker, int index, string path, string mfName) {
		if (Resources.Load("TextAssets/TextTrees/" + path) == null) {
			return false;
		}
		currentChecker = checker;
		currentIndex = index;
		currentPath = path;
		currentMFName = mfName;
		return true;
	}

	/// <summary>
	/// Loads the picked tree and records it as given. Rows are {prompt, choice one, choice two};
	/// addTimeMinMax holds each part's {min, max} minutes.
	/// </summary>
	public string[][] SelectTextTree (InteractionType interaction, ref int textTreeIndex, ref int[][] addTimeMinMax) {
		TextAsset asset = Resources.Load("TextAssets/TextTrees/" + currentPath) as TextAsset;
		if (asset == null) {
			Debug.Log("No text tree at TextAssets/TextTrees/" + currentPath);
			return new string[1][];
		}

		string[] lines = asset.text.Replace("\r", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		string[][] rows = new string[lines.Length][];
		addTimeMinMax = new int[lines.Length][];
		nextParts = new TextTreeParts[lines.Length][];
		for (int i = 0; i < lines.Length; i++) {
			string[] p = lines[i].Split('|');
			rows[i] = new string[] { p[0], p[1], p[2] };
			nextParts[i] = new TextTreeParts[] { ParsePart(p[3]), ParsePart(p[4]) };
			addTimeMinMax[i] = new int[] { int.Parse(p[5]), int.Parse(p[6]) };
		}

		if (currentChecker != null) {
			currentChecker[currentIndex] = true;
		} else {
			minorCallDad_Checker = true;
		}
		if (interaction == InteractionType.COMPUTER_PLAY_GAMES || interaction == InteractionType.COMPUTER_CHAT) {
			hasReceivedCompTT = true;
		}
		textTreeIndex = currentIndex;
		return rows;
	}

	private TextTreeParts ParsePart (string part) {
		return part == String.Empty ? TextTreeParts.EXIT_TT : (TextTreeParts)Enum.Parse(typeof(TextTreeParts), part);
	}

	/// <summary>
	/// The part an answer leads to, with its MF/MC change: the MentalFortitudeHandler field named
	/// like eatTT0P1MF, or RM_sleepTT6P0C2MC where the two choices differ; none means no change.
	/// </summary>
	public TextTreeParts GetNextPart (InteractionType interaction, int textTreeIndex, int partIndex, PossibleTTChoice pressedButton, ref int mfChange, ref int mcChange) {
		string part = currentMFName + "TT" + textTreeIndex + "P" + partIndex;
		string choice = "C" + ((int)pressedButton + 1);
		mfChange = GetChange(part, choice, "MF");
		mcChange = GetChange(part, choice, "MC");
		return nextParts[partIndex][(int)pressedButton];
	}

	private int GetChange (string part, string choice, string stat) {
		FieldInfo field = typeof(MentalFortitudeHandler).GetField(part + choice + stat);
		if (field == null) {
			field = typeof(MentalFortitudeHandler).GetField(part + stat);
		}
		return field != null ? (int)field.GetValue(GH.MentalFortitudeHandlerRef) : 0;
	}

	/// <summary>
	/// Called when a tree ends after three or more answers, just before the volume's effect.
	/// </summary>
	public void ReachedFinalPart () {
		numOfFinalPartsReached++;
		if (currentPath == "NM/Eat/MONDAY") {
			GH.AchievementHandlerRef.EatMonNM_SetAchiev();
		} else if (currentPath.StartsWith("NM/Chat/")) {
			GH.AchievementHandlerRef.JennyChatNM_SetAchiev();
		} else if (currentPath.StartsWith("RM/Chat/")) {
			GH.AchievementHandlerRef.AmyChatRM_SetAchiev();
		}
	}

	public bool AreThereRMChatTTsLeft () {
		return Array.IndexOf(RM_majorComp_Checker, false) >= 0;
	}

	/// <summary>
	/// Each new day: the day's computer tree can be given again.
	/// </summary>
	public void ResetWeekdayTTChecks () {
		hasReceivedCompTT = false;
	}

	/// <summary>
	/// A new game: every tree can be given again. The sizes are the numbers of trees, as many as
	/// MentalFortitudeHandler has values for.
	/// </summary>
	public void ResetAllCheckers () {
		numOfFinalPartsReached = 0;
		canGetTextTrees = true;
		hasReceivedCompTT = false;
		majorEat_Checker = new bool[7];
		majorComp_Checker = new bool[9];
		majorSleep_Checker = new bool[16];
		minorKillSpider_Checker = new bool[2];
		minorLeaveForWork_Checker = new bool[2];
		minorWeekdays_Checker = new bool[6];
		minorCallDad_Checker = false;
		RM_majorEat_Checker = new bool[8];
		RM_majorComp_Checker = new bool[8];
		RM_majorSleep_Checker = new bool[11];
		RM_minorLeaveForWork_Checker = new bool[2];
		RM_minorWeekday_Checker = new bool[5];
	}
}
