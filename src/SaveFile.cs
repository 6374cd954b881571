/*
 * Holds a snapshot of game progress as plain public fields, with no methods or logic of its own.
 * Fields are grouped by the game system they mirror: time, rooms, food, relationships, daily
 * choices, stats, dialogue checkers, work and theme. Another part of the game fills and reads
 * these fields, and this class imposes no order on them.
 */
using System.Collections.Generic;
using UnityEngine;
using myNamespace;

/// <summary>
/// Unity's serializer only handles classes with this attribute, and only their public fields of
/// supported types. It matches fields by name, so renaming a field here stops older saves from
/// loading its value.
/// </summary>
[System.Serializable]
public class SaveFile
{

    //Data

    //Time
    public int currentTime;
    public int numOfDaysPassed;
    /// <summary>
    /// Stored separately from numOfDaysPassed, and nothing in this class keeps the two in step.
    /// </summary>
    public WeekDay currentWeekday;


    //Rooms
    public string currentRoomName;
    /// <summary>
    /// Unity stores enum fields as their underlying integers, so reordering the members of this
    /// enum changes what existing saves load as.
    /// </summary>
    public GameHandler.timeOfDayEnum currentTimeOfDay;

    //weather
    public Weathers CurrentWeather;


    //GameHandler next food
    public bool hasOngoingGame;
    /// <summary>
    /// These food fields describe one pending meal and are read together, so a save should write
    /// them as a set.
    /// </summary>
    public GameHandler.typeOfFood typeOfFoodSave;
    public int foodCreatedTime;
    public GameHandler.foodEatenState foodEatenStateSave;
    public bool foodOnTable;
    public bool foodIsOld;
    public bool plateIsDropped;

    //introductions done
    public bool hasSeenInteractTutorial;
    public bool mfGameplayEnabled;
    public bool mfUIEnabled;

    //RelationshipHandler
    public RelationshipHandler.Relationships currentMainRelationship;
    /// <summary>
    /// This class does not fix the array's length or indexing. A freshly constructed SaveFile
    /// leaves it null.
    /// </summary>
    public int[] relationshipPoints_Array;

    //dailychoicehandler
    public DailyChoiceHandler.DailyChoiceItem[] dailyChoiceNMArray;
    /// <summary>
    /// DailyChoiceItem must itself be serializable, or these arrays are not kept when the game is
    /// saved.
    /// </summary>
    public DailyChoiceHandler.DailyChoiceItem[] dailyChoiceRMArray;
    public bool[] usedDailyChoices;

    //AffectionHandler
    public bool canOnlySleepInLR;
    public bool canDoLongShower;
    public bool canDoQuickShower;
    public bool canDoLook;
    public bool hasCalledDad;

    //mental fortitude BARS
    public int mentalFortitude;
    public int mentalChange;
    public bool canAddMC;

    //first time flags
    public bool hasReadMorningIntro;
    public bool hasPlayedEveningText;
    public bool firstEnteredLRCheck;
    public bool firstEnteredKCheck;
    public bool firstEnteredBRCheck;
    public bool firstEnteredHCheck;
    public bool canPlayNormalTexts;
    public bool canPlayKitchenWindowText;

    //primaryBehaviorGenerator
    public List<int> primGenAvailableNumbers;

    //IMPORTANT TRACKING 

    //Relationship Handling Checkers
    public bool[] depressionChecker_Array;
    /// <summary>
    /// Each checker array holds one flag per dialogue entry. Its size comes from whatever code
    /// fills it, not from this class.
    /// </summary>
    public bool[] lonelinessChecker_Array;
    public bool callDad_Checker;

    //Daily Choice Checkers
    public bool dailyChoiceMon_Checker;
    /// <summary>
    /// These daily-choice flags are single bools, not an array, so adding another choice needs a
    /// new field.
    /// </summary>
    public bool dailyChoiceNum1_Checker;
    public bool dailyChoiceNum2_Checker;
    public bool dailyChoiceNum3_Checker;
    public bool dailyChoiceNum4_Checker;
    public bool dailyChoiceNum5_Checker;
    public bool dailyChoiceThu_Checker;
    public bool dailyChoiceFri_Checker;
    public bool[] hungerChecker_Array;
    public bool[] sleepyChecker_Array;
    public bool[] dirtyChecker_Array;

    //Work Late Dialogue Checkers
    public bool[] workLateGeneralChecker_Array;
    public bool[] workLateGamesChecker_Array;
    public bool[] workLateChatChecker_Array;
    public bool[] workLateWatchTvChecker_Array;
    public bool[] workLateSleepChecker_Array;
    public bool[] workLateShowerChecker_Array;
    public bool[] workLatePrepFoodChecker_Array;
    public bool[] workLateEatChecker_Array;
    public bool[] workLateWindowLookChecker_Array;

    //work very late dialogue checkers
    public bool[] workVeryLate_0_MissedChecker_Array;
    /// <summary>
    /// Each numbered variant is its own field. Adding a sixth needs another declaration, and older
    /// saves will not contain it.
    /// </summary>
    public bool[] workVeryLate_1_MissedChecker_Array;
    public bool[] workVeryLate_2_MissedChecker_Array;
    public bool[] workVeryLate_3_MissedChecker_Array;
    public bool[] workVeryLate_4_MissedChecker_Array;

    //Window dialogue checkers
    public bool[] windowBlueChecker_Array;
    public bool[] windowGreenChecker_Array;
    public bool[] windowOrangeChecker_Array;
    public bool[] windowPinkChecker_Array;
    public bool[] windowRedChecker_Array;
    public bool[] windowDayChecker_Array;
    public bool[] windowMorningChecker_Array;
    public bool[] windowNightChecker_Array;
    public bool[] windowRainChecker_Array;

    //Mental fortitude checkers
    public bool mfHigh_Checker;
    public bool[] mfIntroductionChecker_Array;
    public bool[] mfLowChecker_Array;
    public bool mfTruePurpose_Checker;

    //reality music dialogue checkers
    public bool[] rmEvent_Checker;
    public bool[] rmKW_Checker;
    public bool[] rmMF_Checker;
    public bool[] rmDirty_Checker;
    public bool[] rmHungry_Checker;
    public bool[] rmTired_Checker;
    public bool[] rmPrimary_Checker;
    public bool[] rmShortHumming_Checker;
    public bool[] rmShortRoomJump_Checker;
    public bool[] rmShortTimeJump_Checker;
    public bool[] rmTrashyRoom_Checker;

    //cook
    public bool canCook;
    public bool hasInteractedWithFrontDoor;
    public bool reachedOutToDad;
    public bool isStressedForWork;
    public bool canLowerTime_RE;
    /// <summary>
    /// No range is enforced on these stats here, so any limits must be applied by the code that
    /// writes them.
    /// </summary>
    public int hungerStat;
    public int sleepyStat;
    public int hygieneStat;
    public int numOfFinalPartsReached;

    //text tree data
    public bool canGetTextTrees;
    public bool[] majorEat_Checker;
    public bool[] majorComp_Checker;
    public bool hasReceivedCompTT;
    public bool[] majorSleep_Checker;
    public bool[] minorKillSpider_Checker;
    public bool[] minorLeaveForWork_Checker;
    public bool[] minorWeekdays_Checker;
    public bool minorCallDad_Checker;

    //reality data
    public bool[] RM_majorEat_Checker;
    public bool[] RM_majorComp_Checker;
    public bool[] RM_majorSleep_Checker;
    public bool[] RM_minorLeaveForWork_Checker;
    public bool[] RM_minorWeekday_Checker;

    //workdatascript
    public WorkTimeStatus LateStatus;
    /// <summary>
    /// WorkTimeStatus is saved as its integer value, so its members must keep their order.
    /// </summary>
    public bool canBeLate;
    public bool textTreeBlockedWork;
    public int numOfWorkdaysMissed;
    public int numOfWorkdaysLate;
    public int numOfWorkdaysDirty;
    public int numOfWorkdaysStarved;
    public int numOfWorkdaysExhausted;

    //music
    public bool musicPrevented;

    //plateDropping
    public bool canDropPlate;


    //bathroomPills
    public bool canTakePill;
    /// <summary>
    /// This is a plain counter with no upper bound set in this class.
    /// </summary>
    public int numOfPillsTaken;

    //RM transition data
    public bool rmHasPlayedRealityIntro;

    //kitchenWindowData
    public bool kwPromptCanActivate;

    //theme data
    public Theme currentTheme;
    /// <summary>
    /// These theme and playthrough values are stored in the same object as single-run state. Any
    /// reset between runs is left to the code that writes them.
    /// </summary>
    public int numOfPlaythroughs;
    public bool hasFinishedRM;

}
