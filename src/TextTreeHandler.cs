using UnityEngine;
using myNamespace;

// Skeleton: the text-tree rules are filled in by the text-tree work.
public class TextTreeHandler : MonoBehaviour {
	public GameHandler GH;
	public bool hasRunInit = false;
	public int numOfFinalPartsReached;
	public bool canGetTextTrees = true;
	public bool hasReceivedCompTT;
	public bool[] majorEat_Checker, majorComp_Checker, majorSleep_Checker, minorKillSpider_Checker, minorLeaveForWork_Checker, minorWeekdays_Checker;
	public bool minorCallDad_Checker;
	public bool[] RM_majorEat_Checker, RM_majorComp_Checker, RM_majorSleep_Checker, RM_minorLeaveForWork_Checker, RM_minorWeekday_Checker;

	void Start () {
		hasRunInit = true;
	}

	public bool CheckForTextTree (InteractionType intType, bool overridesNarration) { return false; }
	public string[][] SelectTextTree (InteractionType interaction, ref int textTreeIndex, ref int[][] addTimeMinMax) { return null; }
	public TextTreeParts GetNextPart (InteractionType interaction, int textTreeIndex, int partIndex, PossibleTTChoice pressedButton, ref int mfChange, ref int mcChange) { return TextTreeParts.EXIT_TT; }
	public void ReachedFinalPart () { }
	public bool AreThereRMChatTTsLeft () { return false; }
	public void ResetWeekdayTTChecks () { }
	public void ResetAllCheckers () { }
}
