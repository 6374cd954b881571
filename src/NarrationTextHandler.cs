/*
 * Loads the narration text assets from Resources in Awake and, in Start, turns each into a string
 * array, usually by splitting it on '|'. The public Play methods pick one of those texts and its
 * matching voice clips and pass them to GH.WrapperRef.GameHUDScript.CreateAndStartNH, whose bool
 * result counts as success. The flags canPlayNormalTexts and canPlayRealityTexts send each themed
 * call either to the normal arrays or to the rm arrays. Bool checker arrays or flags record which
 * texts have started, so they are not replayed until ResetNarrationCheckers clears them. Need and
 * work-late texts are also spaced out by call counters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using myNamespace;

//This script handles all the narration texts during the evening
public class NarrationTextHandler : MonoBehaviour {

    public GameHandler GH;

    //Flags used by GameHUD to determine whether a intro text has been played at the start of the day
    public bool hasReadMorningIntro;
    /// <summary>
    /// Shared by PlayGeneralText and PlayPrimaryText: whichever of them starts a text first sets
    /// it, and both then skip until ResetNarrationCheckers clears it. At most one of the two plays
    /// between resets. It is only set on a successful start, so a failed attempt by one method
    /// leaves the other free to try on a later call.
    /// </summary>
    public bool hasPlayedEveningText;

    //Flags used by GameHUD to determine whether certain texts are played once when player first enters room
    public bool firstEnteredLRCheck;
    /// <summary>
    /// Each of the four first-entered flags is set by its PlayFirstEntered method right after
    /// calling CreateAndStartNH, and only ResetNarrationCheckers clears them. That gives each room
    /// text a single attempt per reset.
    /// </summary>
    public bool firstEnteredKCheck;
    public bool firstEnteredBRCheck;
    public bool firstEnteredHCheck;

    //Flags used to check if certain NH texts can be played (check for found flags and etc.)
    private bool canPlayNormalTexts = true;
    /// <summary>
    /// Start and ResetNarrationCheckers always set this flag and canPlayNormalTexts to opposite
    /// values, and the themed Play methods test one of the two first. PlayWorkVeryLate can clear
    /// canPlayNormalTexts on its own. That leaves both flags false and silences both the normal and
    /// the reality branches until the next reset.
    /// </summary>
    private bool canPlayRealityTexts;
    /// <summary>
    /// Each kitchen window method clears this when its text starts: the colour variants, the time
    /// and rain variants and PlayRealityKitchenWindow. This class never sets it back to true, not
    /// even in ResetNarrationCheckers, so turning it back on has to come from outside this class
    /// through the public field.
    /// </summary>
    public bool canPlayKitchenWindowText = true;

    //List of avaialble primary general text numbers that can be played, numbers are removed once text played
    public List<int> primGenAvailableNumbers = new List<int> { 0, 1, 2, 3 };

    //TextAssets // NOTE: make sure when editing existing files, delete old file on Unity side, and re-build it so Unity creates a new TextAsset instead of reading the old one
    TextAsset chatIntroEvening_TA, dinnerIntroEvening_TA, showerIntroEvening_TA,
              firstEnteredLR_TA, firstEnteredK_TA, firstEnteredH_TA, firstEnteredBR_TA,
              mondayMorning_TA, tuesdayMorning_TA, wednesdayMorning_TA, thursdayMorning_TA, fridayMorning_TA, saturdayMorning_TA, sundayMorning_TA, 
              generalV1_TA, generalV3_TA, generalV4_TA, generalV5_TA,
              depressionV1_TA, depressionV2_TA, depressionV3_TA,
              lonelinessV1_TA, lonelinessV2_TA, lonelinessV3_TA,
              phobiaV1_TA, phobiaV2_TA, phobiaV3_TA,
              callDadV1_TA,
              eventDropPlateV1_TA,
              dailyChoiceMonV1_TA, dailyChoiceNum1V1_TA, dailyChoiceNum1V2_TA, dailyChoiceNum2V1_TA, dailyChoiceNum2V2_TA, dailyChoiceNum3V1_TA, dailyChoiceNum3V2_TA, dailyChoiceNum4V1_TA, dailyChoiceNum4V2_TA, dailyChoiceNum5V1_TA, dailyChoiceNum5V2_TA, 
              dailyChoiceThuV1_TA, dailyChoiceThuV2_TA, dailyChoiceFriV1_TA, dailyChoiceFriV2_TA,
              goodEndingMoveV1_TA,
              hungerV1_TA, hungerV2_TA, hungerV3_TA, hungerV4_TA, hungerV5_TA,
              sleepyV1_TA, sleepyV2_TA, sleepyV3_TA, sleepyV4_TA, sleepyV5_TA,
              dirtyV1_TA, dirtyV2_TA, dirtyV3_TA, dirtyV4_TA, dirtyV5_TA,
              workLateGeneralV1_TA, workLateGeneralV2_TA, workLateGeneralV3_J_TA, workLateGeneralV3_A_TA, workLateGeneralV3_W_TA, workLateGeneralV4_TA, workLateGeneralV5_TA,
              workLateGamesV1_TA, workLateGamesV2_TA, workLateGamesV3_TA,
              workLateChatV1_TA, workLateChatV2_TA, workLateChatV3_TA,
              workLateWatchTvV1_TA, workLateWatchTvV2_TA, workLateWatchTvV3_TA,
              workLateSleepV1_TA, workLateSleepV2_TA, workLateSleepV3_TA,
              workLateShowerV1_TA, workLateShowerV2_TA, workLateShowerV3_TA,
              workLatePrepFoodV1_TA, workLatePrepFoodV2_TA, workLatePrepFoodV3_TA,
              workLateEatV1_TA, workLateEatV2_TA, workLateEatV3_TA,
              workLateWindowLookV1_TA, workLateWindowLookV2_TA, workLateWindowLookV3_TA,
              workVeryLate_0_Missed_V1_TA, workVeryLate_0_Missed_V2_TA, workVeryLate_0_Missed_V3_TA, workVeryLate_0_Missed_V4_TA,
              workVeryLate_1_Missed_V1_TA, workVeryLate_1_Missed_V2_TA, workVeryLate_1_Missed_V3_TA, workVeryLate_1_Missed_V4_TA,
              workVeryLate_2_Missed_V1_TA, workVeryLate_2_Missed_V2_TA, workVeryLate_2_Missed_V3_TA, workVeryLate_2_Missed_V4_TA,
              workVeryLate_3_Missed_V1_TA, workVeryLate_3_Missed_V2_N_TA, workVeryLate_3_Missed_V2_J_TA, workVeryLate_3_Missed_V2_A_TA, workVeryLate_3_Missed_V2_W_TA, workVeryLate_3_Missed_V3_TA, workVeryLate_3_Missed_V4_TA,
              workVeryLate_4_Missed_V1_TA, workVeryLate_4_Missed_V2_TA, workVeryLate_4_Missed_V3_TA, workVeryLate_4_Missed_V4_TA,
              windowBlueV1_TA, windowBlueV2_TA,
              windowGreenV1_TA, windowGreenV2_TA,
              windowOrangeV1_TA, windowOrangeV2_TA,
              windowPinkV1_TA, windowPinkV2_TA,
              windowRedV1_TA, windowRedV2_TA,
              windowDayV1_TA, windowDayV2_TA,
              windowMorningV1_TA, windowMorningV2_TA,
              windowNightV1_TA, windowNightV2_TA,
              windowRainV1_TA, windowRainV2_TA,
              mfHighV1_TA, 
              mfIntroductionV1_TA, mfIntroductionV2_TA, mfIntroductionV3_TA, mfIntroductionV4_TA, mfIntroductionV5_TA, mfIntroductionV6_TA,
              mfLowV1_TA, mfLowV2_TA,
              mfTruePurposeV1_TA, 
              rmBE_White_TA, rmBE_Red_TA, rmEventV1_TA, rmEventV2_TA, rmEventV3_TA, rmIntroduction_TA,
              rmKW_V1_TA, rmKW_V2_TA, rmKW_V3_TA, rmKW_V4_TA, rmKW_V5_TA,
              rmMF_High_TA, rmMF_Low_TA,
              rmMorningV1_TA, rmMorningV2_TA, rmMorningV3_TA, rmMorningV4_TA, rmMorningV5_TA, rmMorningV6_TA,
              rmDirtyV1_TA, rmDirtyV2_TA, rmDirtyV3_TA, rmDirtyV4_TA, 
              rmHungryV1_TA, rmHungryV2_TA, rmHungryV3_TA, rmHungryV4_TA, 
              rmTiredV1_TA, rmTiredV2_TA, rmTiredV3_TA, rmTiredV4_TA,
              rmPrimaryV1_TA, rmPrimaryV2_TA, rmPrimaryV3_TA, rmPrimaryV4_TA, rmPrimaryV5_TA,
              rmShortHummingV1_TA, rmShortHummingV2_TA, rmShortHummingV3_TA, 
              rmShortRoomJumpV1_TA, rmShortRoomJumpV2_TA, rmShortRoomJumpV3_TA, 
              rmShortTimeJumpV1_TA, rmShortTimeJumpV2_TA, 
              rmTrashyRoomV1_TA, rmTrashyRoomV2_TA, rmTrashyRoomV3_TA;

    //Arrays that will hold the strings of the text assets
    public string[][] introduction_Array = new string[3][];
    /// <summary>
    /// Seven slots, filled in Start in order from the Monday asset to the Sunday asset.
    /// PlayMorningIntro indexes them with the integer value of GH.currentWeekday.
    /// </summary>
    public string[][] introMorning_Array = new string[7][];

    /// <summary>
    /// Start replaces this five-element array with the split result, so the length in use is the
    /// number of non-empty '|' segments in the asset rather than five. The same holds for the other
    /// firstEntered arrays and for the other single arrays that Start assigns whole, such as
    /// callDad_Array and mfHigh_Array.
    /// </summary>
    public string[] firstEnteredLR_Array = new string[5];
    public string[] firstEnteredH_Array = new string[5];
    public string[] firstEnteredK_Array = new string[5];
    public string[] firstEnteredBR_Array = new string[5];

    /// <summary>
    /// Four slots filled from the V1, V3, V4 and V5 assets in that order, so slot 1 holds the V3
    /// text. PlayGeneralText chooses the slot through the numbers 0 to 3 kept in
    /// primGenAvailableNumbers.
    /// </summary>
    private string[][] general_Array = new string[4][];
    public string[][] depression_Array = new string[3][];
    /// <summary>
    /// Checker arrays run parallel to their text arrays. Entry i becomes true once text i has been
    /// started, and ResetChecker sets every entry back to false. Each checker must be at least as
    /// long as its text array, because the loops that read it run over the text array's length.
    /// </summary>
    public bool[] depressionChecker_Array = new bool[3];
    public string[][] loneliness_Array = new string[3][];
    public bool[] lonelinessChecker_Array = new bool[3];
    public string[][] phobia_Array = new string[3][];
    public bool[] phobiaChecker_Array = new bool[3];

    /// <summary>
    /// Played whole by PlayCallDad. callDad_Checker is set after a successful start, so the text
    /// runs once per reset.
    /// </summary>
    public string[] callDad_Array = new string[11];
    public bool callDad_Checker;

    public string[] event_DropPlate_Array = new string[2];
    public bool event_DropPlate_Checker;

    /// <summary>
    /// Holds one split text, assigned whole in Start, because PlayDCMonday takes no answer. The
    /// numbered, Thursday and Friday fields below each hold two alternatives.
    /// </summary>
    private string[] dailyChoiceMon_Array = new string[2];
    /// <summary>
    /// Slot 0 holds the V1 text, played when the answer string is exactly "A". Slot 1 holds the V2
    /// text, played for any other answer. The Num2 to Num5, Thursday and Friday arrays use the same
    /// layout with their own assets.
    /// </summary>
    private string[][] dailyChoiceNum1_Array = new string[2][];
    private string[][] dailyChoiceNum2_Array = new string[2][];
    private string[][] dailyChoiceNum3_Array = new string[2][];
    private string[][] dailyChoiceNum4_Array = new string[2][];
    private string[][] dailyChoiceNum5_Array = new string[2][];
    private string[][] dailyChoiceThu_Array = new string[2][];
    private string[][] dailyChoiceFri_Array = new string[2][];

    /// <summary>
    /// Each daily-choice flag is set only after its text starts successfully. Each of these texts
    /// therefore plays at most once until ResetNarrationCheckers clears the flag.
    /// </summary>
    public bool dailyChoiceMon_Checker;
    public bool dailyChoiceNum1_Checker;
    public bool dailyChoiceNum2_Checker;
    public bool dailyChoiceNum3_Checker;
    public bool dailyChoiceNum4_Checker;
    public bool dailyChoiceNum5_Checker;
    public bool dailyChoiceThu_Checker;
    public bool dailyChoiceFri_Checker;

    public string[][] goodEnding_Array = new string[1][];
    /// <summary>
    /// Slot 0 holds the White asset, played by PlayBEWhiteText, and slot 1 the Red asset, played by
    /// PlayBERedText. Neither has a checker, so every call made while the ending matches restarts
    /// the text.
    /// </summary>
    public string[][] badEnding_Array = new string[2][];

    /// <summary>
    /// Five variants from the Hunger V1 to V5 assets. PlayHunger goes through them in index order
    /// using hungerChecker_Array and pairs each with one clip from Needs_Hungry_Array.
    /// </summary>
    public string[][] hunger_Array = new string[5][];
    public bool[] hungerChecker_Array = new bool[5];
    public string[][] sleepy_Array = new string[5][];
    public bool[] sleepyChecker_Array = new bool[5];
    public string[][] dirty_Array = new string[5][];
    public bool[] dirtyChecker_Array = new bool[5];

    /// <summary>
    /// Slot 2 starts with the V3_J asset, and UpdateWorkLateGeneral can swap in the _A or _W
    /// variant. PlayWorkLate plays from this pool for interaction types that have no dedicated
    /// group and are not in its excluded list.
    /// </summary>
    public string[][] workLateGeneral_Array = new string[5][];
    public bool[] workLateGeneralChecker_Array = new bool[5];
    public string[][] workLateGames_Array = new string[3][];
    public bool[] workLateGamesChecker_Array = new bool[3];
    public string[][] workLateChat_Array = new string[3][];
    public bool[] workLateChatChecker_Array = new bool[3];
    public string[][] workLateWatchTv_Array = new string[3][];
    public bool[] workLateWatchTvChecker_Array = new bool[3];
    public string[][] workLateSleep_Array = new string[3][];
    public bool[] workLateSleepChecker_Array = new bool[3];
    public string[][] workLateShower_Array = new string[3][];
    public bool[] workLateShowerChecker_Array = new bool[3];
    public string[][] workLatePrepFood_Array = new string[3][];
    public bool[] workLatePrepFoodChecker_Array = new bool[3];
    public string[][] workLateEat_Array = new string[3][];
    public bool[] workLateEatChecker_Array = new bool[3];
    public string[][] workLateWindowLook_Array = new string[3][];
    public bool[] workLateWindowLookChecker_Array = new bool[3];

    /// <summary>
    /// There is one group for each count of missed workdays, from 0 to 4, and each group has four
    /// texts. PlayWorkVeryLate picks the group from numOfWorkdaysMissed and plays its entries in
    /// order. CheckIfAnyWorkVeryLateTextsRemain reads the same checkers.
    /// </summary>
    public string[][] workVeryLate_0_Missed_Array = new string[4][];
    public bool[] workVeryLate_0_MissedChecker_Array = new bool[4];
    public string[][] workVeryLate_1_Missed_Array = new string[4][];
    public bool[] workVeryLate_1_MissedChecker_Array = new bool[4];
    public string[][] workVeryLate_2_Missed_Array = new string[4][];
    public bool[] workVeryLate_2_MissedChecker_Array = new bool[4];
    /// <summary>
    /// Slot 1 starts with the V2_N asset. UpdateWorkVeryLate can replace it with the V2_J, V2_A or
    /// V2_W variant.
    /// </summary>
    public string[][] workVeryLate_3_Missed_Array = new string[4][];
    public bool[] workVeryLate_3_MissedChecker_Array = new bool[4];
    public string[][] workVeryLate_4_Missed_Array = new string[4][];
    public bool[] workVeryLate_4_MissedChecker_Array = new bool[4];

    /// <summary>
    /// The window arrays are indexed by the textIndex the caller passes in. Each colour and time
    /// group has two entries and a matching two-entry checker, so only 0 and 1 are valid indexes.
    /// </summary>
    public string[][] windowBlue_Array = new string[2][];
    public bool[] windowBlueChecker_Array = new bool[2];
    public string[][] windowGreen_Array = new string[2][];
    public bool[] windowGreenChecker_Array = new bool[2];
    public string[][] windowOrange_Array = new string[2][];
    public bool[] windowOrangeChecker_Array = new bool[2];
    public string[][] windowPink_Array = new string[2][];
    public bool[] windowPinkChecker_Array = new bool[2];
    public string[][] windowRed_Array = new string[2][];
    public bool[] windowRedChecker_Array = new bool[2];
    public string[][] windowDay_Array = new string[2][];
    public bool[] windowDayChecker_Array = new bool[2];
    public string[][] windowMorning_Array = new string[2][];
    public bool[] windowMorningChecker_Array = new bool[2];
    public string[][] windowNight_Array = new string[2][];
    public bool[] windowNightChecker_Array= new bool[2];
    public string[][] windowRain_Array = new string[2][];
    public bool[] windowRainChecker_Array = new bool[2];

    public string[] mfHigh_Array = new string[3];
    public bool mfHigh_Checker;
    /// <summary>
    /// Six texts, one for each PlayMFIntro method: slot 0 is used by _Sunday, 1 by _Starved, 2 by
    /// _Exhausted, 3 by _Dirty, 4 by _TT and 5 by _DC.
    /// </summary>
    public string[][] mfIntroduction_Array = new string[6][];
    public bool[] mfIntroductionChecker_Array = new bool[6];
    /// <summary>
    /// Slot 0 is the light text and slot 1 the severe text. PlayMFLow_Light skips once either slot
    /// has played, while PlayMFLow_Severe checks only its own slot.
    /// </summary>
    public string[][] mfLow_Array = new string[2][];
    public bool[] mfLowChecker_Array = new bool[2];
    public string[] mfTruePurpose_Array = new string[8];
    public bool mfTruePurpose_Checker;

    /// <summary>
    /// Slots 0, 1 and 2 are played by PlayRM_EventPills, PlayRM_EventShower and
    /// PlayRM_EventAppetite.
    /// </summary>
    public string[][] rmEvent_Array = new string[3][];
    public bool[] rmEvent_Checker = new bool[3];
    public string[] rmIntroduction_Array = new string[7];
    /// <summary>
    /// Five entries, indexed by the weekday value in PlayRealityKitchenWindow, which turns Saturday
    /// and Sunday away before indexing.
    /// </summary>
    public string[][] rmKW_Array = new string[5][];
    public bool[] rmKW_Checker = new bool[5];
    public string[][] rmMF_Array = new string[2][];
    public bool[] rmMF_Checker = new bool[2];
    /// <summary>
    /// Indexed by the weekday value in the reality branch of PlayMorningIntro, in the same way that
    /// introMorning_Array is indexed in the normal branch.
    /// </summary>
    public string[][] rmMorning_Array = new string[7][];
    /// <summary>
    /// These flat rm arrays hold each asset's whole text as one string and are not split on '|'.
    /// Their Play methods wrap the chosen string in a one-element array, and its clip in a
    /// one-element AudioSource array, before passing them on.
    /// </summary>
    public string[] rmDirty_Array = new string[4];
    public bool[] rmDirty_Checker = new bool[4];
    public string[] rmHungry_Array = new string[4];
    public bool[] rmHungry_Checker = new bool[4];
    public string[] rmTired_Array = new string[4];
    public bool[] rmTired_Checker = new bool[4];
    /// <summary>
    /// Five entries indexed by the weekday value. The reality branch of PlayPrimaryText excludes
    /// Saturday and Sunday before indexing and marks rmPrimary_Checker after a successful start.
    /// </summary>
    public string[][] rmPrimary_Array = new string[5][];
    public bool[] rmPrimary_Checker = new bool[5];
    public string[] rmShortHumming_Array = new string[3];
    public bool[] rmShortHumming_Checker = new bool[3];
    public string[] rmShortRoomJump_Array = new string[3];
    public bool[] rmShortRoomJump_Checker = new bool[3];
    public string[] rmShortTimeJump_Array = new string[2];
    public bool[] rmShortTimeJump_Checker = new bool[2];
    public string[][] rmTrashyRoom_Array = new string[3][];
    public bool[] rmTrashyRoom_Checker = new bool[3];

    //Counters used to calculated how often this type of text can play
    private int workLateCounter, workLateCounterMax;
    /// <summary>
    /// Each need counter counts calls since its last play, and the matching Max is the value it
    /// must reach before a text is tried. Both the normal and reality branches of a need method
    /// share the same pair.
    /// </summary>
    private int hungerCounter, hungerCounterMax;
    private int sleepyCounter, sleepyCounterMax;
    private int dirtyCounter, dirtyCounterMax;

    //MIN and MAX number of game sessions before counter reaches 0
    private int needsCountMin = 2, needsCountMax = 3;

    //To check if NarrationTextHandler has been initialized
    public bool hasRunInit = false;

    //init flags 
    private int introductionIndex = -1;


    /// <summary>
    /// Loads each TextAsset by its path under a Resources folder. Resources.Load returns null when
    /// nothing exists at a path, and the as cast also gives null for an asset that is not a
    /// TextAsset. A wrong path therefore shows up later, when Start calls ToString on that null
    /// field and throws. Awake runs before Start, which depends on these fields being set.
    /// </summary>
    void Awake() {
        //Getting TextAssets from Resources
        chatIntroEvening_TA = Resources.Load("TextAssets/NarrationTexts/Introduction/Chat/V1") as TextAsset;
        dinnerIntroEvening_TA = Resources.Load("TextAssets/NarrationTexts/Introduction/Dinner/V1") as TextAsset;
        showerIntroEvening_TA = Resources.Load("TextAssets/NarrationTexts/Introduction/Shower/V1") as TextAsset;
        firstEnteredLR_TA = Resources.Load("TextAssets/NarrationTexts/EnterRoom/LR") as TextAsset; 
        firstEnteredK_TA = Resources.Load("TextAssets/NarrationTexts/EnterRoom/K") as TextAsset;
        firstEnteredH_TA = Resources.Load("TextAssets/NarrationTexts/EnterRoom/H") as TextAsset;
        firstEnteredBR_TA = Resources.Load("TextAssets/NarrationTexts/EnterRoom/BR") as TextAsset;
        mondayMorning_TA = Resources.Load("TextAssets/NarrationTexts/Morning/Monday") as TextAsset;
        tuesdayMorning_TA = Resources.Load("TextAssets/NarrationTexts/Morning/Tuesday") as TextAsset;
        wednesdayMorning_TA = Resources.Load("TextAssets/NarrationTexts/Morning/Wednesday") as TextAsset;
        thursdayMorning_TA = Resources.Load("TextAssets/NarrationTexts/Morning/Thursday") as TextAsset;
        fridayMorning_TA = Resources.Load("TextAssets/NarrationTexts/Morning/Friday") as TextAsset;
        saturdayMorning_TA = Resources.Load("TextAssets/NarrationTexts/Morning/Saturday") as TextAsset;
        sundayMorning_TA = Resources.Load("TextAssets/NarrationTexts/Morning/Sunday") as TextAsset;
        generalV1_TA = Resources.Load("TextAssets/NarrationTexts/Evening/General/V1") as TextAsset;
        generalV3_TA = Resources.Load("TextAssets/NarrationTexts/Evening/General/V3") as TextAsset;
        generalV4_TA = Resources.Load("TextAssets/NarrationTexts/Evening/General/V4") as TextAsset;
        generalV5_TA = Resources.Load("TextAssets/NarrationTexts/Evening/General/V5") as TextAsset;
        depressionV1_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Depression/V1") as TextAsset;
        depressionV2_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Depression/V2") as TextAsset;
        depressionV3_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Depression/V3") as TextAsset;
        lonelinessV1_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Loneliness/V1") as TextAsset;
        lonelinessV2_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Loneliness/V2") as TextAsset;
        lonelinessV3_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Loneliness/V3") as TextAsset;
        phobiaV1_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Phobia/V1") as TextAsset;
        phobiaV2_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Phobia/V2") as TextAsset;
        phobiaV3_TA = Resources.Load("TextAssets/NarrationTexts/Evening/Phobia/V3") as TextAsset;
        callDadV1_TA = Resources.Load("TextAssets/NarrationTexts/CallDad/V1") as TextAsset;
        eventDropPlateV1_TA = Resources.Load("TextAssets/NarrationTexts/Events/DropPlate/V1") as TextAsset;
        dailyChoiceMonV1_TA = Resources.Load("TextAssets/NarrationTexts/Night/Monday/V1") as TextAsset;
        dailyChoiceNum1V1_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#1/V1") as TextAsset;
        dailyChoiceNum1V2_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#1/V2") as TextAsset;
        dailyChoiceNum2V1_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#2/V1") as TextAsset;
        dailyChoiceNum2V2_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#2/V2") as TextAsset;
        dailyChoiceNum3V1_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#3/V1") as TextAsset;
        dailyChoiceNum3V2_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#3/V2") as TextAsset;
        dailyChoiceNum4V1_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#4/V1") as TextAsset;
        dailyChoiceNum4V2_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#4/V2") as TextAsset;
        dailyChoiceNum5V1_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#5/V1") as TextAsset;
        dailyChoiceNum5V2_TA = Resources.Load("TextAssets/NarrationTexts/Night/DC#5/V2") as TextAsset;
        dailyChoiceThuV1_TA = Resources.Load("TextAssets/NarrationTexts/Night/Thursday/V1") as TextAsset;
        dailyChoiceThuV2_TA = Resources.Load("TextAssets/NarrationTexts/Night/Thursday/V2") as TextAsset;
        dailyChoiceFriV1_TA = Resources.Load("TextAssets/NarrationTexts/Night/Friday/V1") as TextAsset;
        dailyChoiceFriV2_TA = Resources.Load("TextAssets/NarrationTexts/Night/Friday/V2") as TextAsset;
        goodEndingMoveV1_TA = Resources.Load("TextAssets/NarrationTexts/Ending/Good/Moving/V1") as TextAsset;
        hungerV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Hunger/V1") as TextAsset;
        hungerV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Hunger/V2") as TextAsset;
        hungerV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Hunger/V3") as TextAsset;
        hungerV4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Hunger/V4") as TextAsset;
        hungerV5_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Hunger/V5") as TextAsset;
        sleepyV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Sleepy/V1") as TextAsset;
        sleepyV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Sleepy/V2") as TextAsset;
        sleepyV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Sleepy/V3") as TextAsset;
        sleepyV4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Sleepy/V4") as TextAsset;
        sleepyV5_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Sleepy/V5") as TextAsset;
        dirtyV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Dirty/V1") as TextAsset;
        dirtyV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Dirty/V2") as TextAsset;
        dirtyV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Dirty/V3") as TextAsset;
        dirtyV4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Dirty/V4") as TextAsset;
        dirtyV5_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Dirty/V5") as TextAsset;
        workLateGeneralV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/General/V1") as TextAsset;
        workLateGeneralV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/General/V2") as TextAsset;
        workLateGeneralV3_J_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/General/V3_J") as TextAsset;
        workLateGeneralV3_A_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/General/V3_A") as TextAsset;
        workLateGeneralV3_W_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/General/V3_W") as TextAsset;
        workLateGeneralV4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/General/V4") as TextAsset;
        workLateGeneralV5_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/General/V5") as TextAsset;
        workLateGamesV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Games/V1") as TextAsset;
        workLateGamesV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Games/V2") as TextAsset;
        workLateGamesV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Games/V3") as TextAsset;
        workLateChatV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Chat/V1") as TextAsset;
        workLateChatV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Chat/V2") as TextAsset;
        workLateChatV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Chat/V3") as TextAsset;
        workLateWatchTvV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/WatchTv/V1") as TextAsset;
        workLateWatchTvV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/WatchTv/V2") as TextAsset;
        workLateWatchTvV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/WatchTv/V3") as TextAsset;
        workLateSleepV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Sleep/V1") as TextAsset;
        workLateSleepV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Sleep/V2") as TextAsset;
        workLateSleepV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Sleep/V3") as TextAsset;
        workLateShowerV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Shower/V1") as TextAsset;
        workLateShowerV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Shower/V2") as TextAsset;
        workLateShowerV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Shower/V3") as TextAsset;
        workLatePrepFoodV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/PrepFood/V1") as TextAsset;
        workLatePrepFoodV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/PrepFood/V2") as TextAsset;
        workLatePrepFoodV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/PrepFood/V3") as TextAsset;
        workLateEatV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Eat/V1") as TextAsset;
        workLateEatV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Eat/V2") as TextAsset;
        workLateEatV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/Eat/V3") as TextAsset;
        workLateWindowLookV1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/WindowLook/V1") as TextAsset;
        workLateWindowLookV2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/WindowLook/V2") as TextAsset;
        workLateWindowLookV3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/Late/WindowLook/V3") as TextAsset;
        workVeryLate_0_Missed_V1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/0_Missed/V1") as TextAsset;
        workVeryLate_0_Missed_V2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/0_Missed/V2") as TextAsset;
        workVeryLate_0_Missed_V3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/0_Missed/V3") as TextAsset;
        workVeryLate_0_Missed_V4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/0_Missed/V4") as TextAsset;
        workVeryLate_1_Missed_V1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/1_Missed/V1") as TextAsset;
        workVeryLate_1_Missed_V2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/1_Missed/V2") as TextAsset;
        workVeryLate_1_Missed_V3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/1_Missed/V3") as TextAsset;
        workVeryLate_1_Missed_V4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/1_Missed/V4") as TextAsset;
        workVeryLate_2_Missed_V1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/2_Missed/V1") as TextAsset;
        workVeryLate_2_Missed_V2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/2_Missed/V2") as TextAsset;
        workVeryLate_2_Missed_V3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/2_Missed/V3") as TextAsset;
        workVeryLate_2_Missed_V4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/2_Missed/V4") as TextAsset;
        workVeryLate_3_Missed_V1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/3_Missed/V1") as TextAsset;
        workVeryLate_3_Missed_V2_N_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/3_Missed/V2_N") as TextAsset;
        workVeryLate_3_Missed_V2_J_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/3_Missed/V2_J") as TextAsset;
        workVeryLate_3_Missed_V2_A_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/3_Missed/V2_A") as TextAsset;
        workVeryLate_3_Missed_V2_W_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/3_Missed/V2_W") as TextAsset;
        workVeryLate_3_Missed_V3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/3_Missed/V3") as TextAsset;
        workVeryLate_3_Missed_V4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/3_Missed/V4") as TextAsset;
        workVeryLate_4_Missed_V1_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/4_Missed/V1") as TextAsset;
        workVeryLate_4_Missed_V2_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/4_Missed/V2") as TextAsset;
        workVeryLate_4_Missed_V3_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/4_Missed/V3") as TextAsset;
        workVeryLate_4_Missed_V4_TA = Resources.Load("TextAssets/NarrationTexts/Needs/Work/VeryLate/4_Missed/V4") as TextAsset;
        windowBlueV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Blue/V1") as TextAsset;
        windowBlueV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Blue/V2") as TextAsset;
        windowGreenV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Green/V1") as TextAsset;
        windowGreenV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Green/V2") as TextAsset;
        windowOrangeV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Orange/V1") as TextAsset;
        windowOrangeV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Orange/V2") as TextAsset;
        windowPinkV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Pink/V1") as TextAsset;
        windowPinkV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Pink/V2") as TextAsset;
        windowRedV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Red/V1") as TextAsset;
        windowRedV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Red/V2") as TextAsset;
        windowDayV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Day/V1") as TextAsset;
        windowDayV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Day/V2") as TextAsset;
        windowMorningV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Morning/V1") as TextAsset;
        windowMorningV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Morning/V2") as TextAsset;
        windowNightV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Night/V1") as TextAsset;
        windowNightV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Night/V2") as TextAsset;
        windowRainV1_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Rain/V1") as TextAsset;
        windowRainV2_TA = Resources.Load("TextAssets/NarrationTexts/KitchenWindow/Rain/V2") as TextAsset;
        mfHighV1_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/HighMF/V1") as TextAsset;
        mfIntroductionV1_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/Introduction/V1") as TextAsset;
        mfIntroductionV2_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/Introduction/V2") as TextAsset;
        mfIntroductionV3_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/Introduction/V3") as TextAsset;
        mfIntroductionV4_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/Introduction/V4") as TextAsset;
        mfIntroductionV5_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/Introduction/V5") as TextAsset;
        mfIntroductionV6_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/Introduction/V6") as TextAsset;
        mfLowV1_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/LowMF/V1") as TextAsset;
        mfLowV2_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/LowMF/V2") as TextAsset;
        mfTruePurposeV1_TA = Resources.Load("TextAssets/NarrationTexts/MentalFortitude/TruePurpose/V1") as TextAsset;
        rmBE_White_TA = Resources.Load("TextAssets/NarrationTexts/Ending/Bad/White/V1") as TextAsset;
        rmBE_Red_TA = Resources.Load("TextAssets/NarrationTexts/Ending/Bad/Red/V1") as TextAsset;
        rmEventV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Event/V1") as TextAsset;
        rmEventV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Event/V2") as TextAsset;
        rmEventV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Event/V3") as TextAsset;
        rmIntroduction_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Introduction/V1") as TextAsset;
        rmKW_V1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/KW/V1") as TextAsset;
        rmKW_V2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/KW/V2") as TextAsset;
        rmKW_V3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/KW/V3") as TextAsset;
        rmKW_V4_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/KW/V4") as TextAsset;
        rmKW_V5_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/KW/V5") as TextAsset;
        rmMF_High_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/MF/High/V1") as TextAsset;
        rmMF_Low_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/MF/Low/V1") as TextAsset;
        rmMorningV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Morning/V1") as TextAsset;
        rmMorningV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Morning/V2") as TextAsset;
        rmMorningV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Morning/V3") as TextAsset;
        rmMorningV4_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Morning/V4") as TextAsset;
        rmMorningV5_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Morning/V5") as TextAsset;
        rmMorningV6_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Morning/V6") as TextAsset;
        rmDirtyV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Dirty/V1") as TextAsset;
        rmDirtyV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Dirty/V2") as TextAsset;
        rmDirtyV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Dirty/V3") as TextAsset;
        rmDirtyV4_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Dirty/V4") as TextAsset;
        rmHungryV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Hungry/V1") as TextAsset;
        rmHungryV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Hungry/V2") as TextAsset;
        rmHungryV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Hungry/V3") as TextAsset;
        rmHungryV4_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Hungry/V4") as TextAsset;
        rmTiredV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Tired/V1") as TextAsset;
        rmTiredV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Tired/V2") as TextAsset;
        rmTiredV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Tired/V3") as TextAsset;
        rmTiredV4_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Needs/Tired/V4") as TextAsset;
        rmPrimaryV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Primary/V1") as TextAsset;
        rmPrimaryV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Primary/V2") as TextAsset;
        rmPrimaryV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Primary/V3") as TextAsset;
        rmPrimaryV4_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Primary/V4") as TextAsset;
        rmPrimaryV5_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Primary/V5") as TextAsset;
        rmShortHummingV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Short/Humming/V1") as TextAsset;
        rmShortHummingV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Short/Humming/V2") as TextAsset;
        rmShortHummingV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Short/Humming/V3") as TextAsset;
        rmShortRoomJumpV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Short/RoomJump/V1") as TextAsset;
        rmShortRoomJumpV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Short/RoomJump/V2") as TextAsset;
        rmShortRoomJumpV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Short/RoomJump/V3") as TextAsset;
        rmShortTimeJumpV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Short/TimeJump/V1") as TextAsset;
        rmShortTimeJumpV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/Short/TimeJump/V2") as TextAsset;
        rmTrashyRoomV1_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/TrashyRoom/V1") as TextAsset;
        rmTrashyRoomV2_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/TrashyRoom/V2") as TextAsset;
        rmTrashyRoomV3_TA = Resources.Load("TextAssets/NarrationTexts/RM_Week/TrashyRoom/V3") as TextAsset;
    }

	/// <summary>
	/// Chooses the theme flags, then converts the loaded assets into the arrays that the Play
	/// methods index. Split on '|' with RemoveEmptyEntries drops empty pieces; for example, "a||b|"
	/// gives two entries, "a" and "b". hasRunInit is set only on the last line, so an exception
	/// from a missing asset leaves it false.
	/// </summary>
	void Start () {

        // When GH was not assigned in the inspector, it is looked up through the scene object
        // named GameHandler. GameObject.Find returns null if there is no active object with that
        // name, and the GetComponent call that follows would then throw.
        if(GH == null)
        {
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        }

        //Determine if in REALITY MODE theme
        if (GH.GetSetRealityOnStart())
        {
            // Two checks lead to the same reality setup: first the GetSetRealityOnStart result,
            // then the current theme. Any other case selects the normal texts.
            SetCanPlayNormalTexts(false);
            SetCanPlayRealityTexts(true);
        }
        else if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            SetCanPlayNormalTexts(false);
            SetCanPlayRealityTexts(true);
        }
        else
        {
            SetCanPlayNormalTexts(true);
            SetCanPlayRealityTexts(false);
        }

        //splitting strings w/ sorting into arrays
        introduction_Array[0] = (chatIntroEvening_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        introduction_Array[1] = (dinnerIntroEvening_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        introduction_Array[2] = (showerIntroEvening_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        // This whole-array assignment replaces the five-element array created at the field, so the
        // length comes from the asset's segments.
        firstEnteredLR_Array = (firstEnteredLR_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        firstEnteredK_Array = (firstEnteredK_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        firstEnteredH_Array = (firstEnteredH_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        firstEnteredBR_Array = (firstEnteredBR_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        // Slots 0 to 6 follow Monday to Sunday, matching the integer weekday value that
        // PlayMorningIntro uses as the index.
        introMorning_Array[0] = (mondayMorning_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        introMorning_Array[1] = (tuesdayMorning_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        introMorning_Array[2] = (wednesdayMorning_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        introMorning_Array[3] = (thursdayMorning_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        introMorning_Array[4] = (fridayMorning_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        introMorning_Array[5] = (saturdayMorning_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        introMorning_Array[6] = (sundayMorning_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        general_Array[0] = (generalV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        general_Array[1] = (generalV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        general_Array[2] = (generalV4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        general_Array[3] = (generalV5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        depression_Array[0] = (depressionV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        depression_Array[1] = (depressionV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        depression_Array[2] = (depressionV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        loneliness_Array[0] = (lonelinessV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        loneliness_Array[1] = (lonelinessV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        loneliness_Array[2] = (lonelinessV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        phobia_Array[0] = (phobiaV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        phobia_Array[1] = (phobiaV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        phobia_Array[2] = (phobiaV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        callDad_Array = (callDadV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        event_DropPlate_Array = (eventDropPlateV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceMon_Array = (dailyChoiceMonV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum1_Array[0] = (dailyChoiceNum1V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum1_Array[1] = (dailyChoiceNum1V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum2_Array[0] = (dailyChoiceNum2V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum2_Array[1] = (dailyChoiceNum2V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum3_Array[0] = (dailyChoiceNum3V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum3_Array[1] = (dailyChoiceNum3V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum4_Array[0] = (dailyChoiceNum4V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum4_Array[1] = (dailyChoiceNum4V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum5_Array[0] = (dailyChoiceNum5V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceNum5_Array[1] = (dailyChoiceNum5V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceThu_Array[0] = (dailyChoiceThuV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceThu_Array[1] = (dailyChoiceThuV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceFri_Array[0] = (dailyChoiceFriV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dailyChoiceFri_Array[1] = (dailyChoiceFriV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        goodEnding_Array[0] = (goodEndingMoveV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        badEnding_Array[0] = (rmBE_White_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        badEnding_Array[1] = (rmBE_Red_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        hunger_Array[0] = (hungerV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        hunger_Array[1] = (hungerV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        hunger_Array[2] = (hungerV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        hunger_Array[3] = (hungerV4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        hunger_Array[4] = (hungerV5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        sleepy_Array[0] = (sleepyV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        sleepy_Array[1] = (sleepyV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        sleepy_Array[2] = (sleepyV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        sleepy_Array[3] = (sleepyV4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        sleepy_Array[4] = (sleepyV5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dirty_Array[0] = (dirtyV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dirty_Array[1] = (dirtyV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dirty_Array[2] = (dirtyV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dirty_Array[3] = (dirtyV4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        dirty_Array[4] = (dirtyV5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateGeneral_Array[0] = (workLateGeneralV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateGeneral_Array[1] = (workLateGeneralV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        // Slot 2 defaults to the _J variant. UpdateWorkLateGeneral overwrites this slot, so it has
        // to be called after Start, or this line would undo its choice.
        workLateGeneral_Array[2] = (workLateGeneralV3_J_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateGeneral_Array[3] = (workLateGeneralV4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateGeneral_Array[4] = (workLateGeneralV5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateGames_Array[0] = (workLateGamesV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateGames_Array[1] = (workLateGamesV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateGames_Array[2] = (workLateGamesV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateChat_Array[0] = (workLateChatV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateChat_Array[1] = (workLateChatV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateChat_Array[2] = (workLateChatV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateWatchTv_Array[0] = (workLateWatchTvV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateWatchTv_Array[1] = (workLateWatchTvV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateWatchTv_Array[2] = (workLateWatchTvV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateSleep_Array[0] = (workLateSleepV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateSleep_Array[1] = (workLateSleepV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateSleep_Array[2] = (workLateSleepV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateShower_Array[0] = (workLateShowerV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateShower_Array[1] = (workLateShowerV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateShower_Array[2] = (workLateShowerV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLatePrepFood_Array[0] = (workLatePrepFoodV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLatePrepFood_Array[1] = (workLatePrepFoodV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLatePrepFood_Array[2] = (workLatePrepFoodV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateEat_Array[0] = (workLateEatV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateEat_Array[1] = (workLateEatV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateEat_Array[2] = (workLateEatV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateWindowLook_Array[0] = (workLateWindowLookV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateWindowLook_Array[1] = (workLateWindowLookV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workLateWindowLook_Array[2] = (workLateWindowLookV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_0_Missed_Array[0] = (workVeryLate_0_Missed_V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_0_Missed_Array[1] = (workVeryLate_0_Missed_V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_0_Missed_Array[2] = (workVeryLate_0_Missed_V3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_0_Missed_Array[3] = (workVeryLate_0_Missed_V4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_1_Missed_Array[0] = (workVeryLate_1_Missed_V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_1_Missed_Array[1] = (workVeryLate_1_Missed_V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_1_Missed_Array[2] = (workVeryLate_1_Missed_V3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_1_Missed_Array[3] = (workVeryLate_1_Missed_V4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_2_Missed_Array[0] = (workVeryLate_2_Missed_V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_2_Missed_Array[1] = (workVeryLate_2_Missed_V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_2_Missed_Array[2] = (workVeryLate_2_Missed_V3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_2_Missed_Array[3] = (workVeryLate_2_Missed_V4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_3_Missed_Array[0] = (workVeryLate_3_Missed_V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        // Slot 1 defaults to the _N variant. As with UpdateWorkLateGeneral, UpdateWorkVeryLate
        // must run after Start for its replacement to last.
        workVeryLate_3_Missed_Array[1] = (workVeryLate_3_Missed_V2_N_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_3_Missed_Array[2] = (workVeryLate_3_Missed_V3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_3_Missed_Array[3] = (workVeryLate_3_Missed_V4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_4_Missed_Array[0] = (workVeryLate_4_Missed_V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_4_Missed_Array[1] = (workVeryLate_4_Missed_V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_4_Missed_Array[2] = (workVeryLate_4_Missed_V3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        workVeryLate_4_Missed_Array[3] = (workVeryLate_4_Missed_V4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowBlue_Array[0] = (windowBlueV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowBlue_Array[1] = (windowBlueV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowGreen_Array[0] = (windowGreenV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowGreen_Array[1] = (windowGreenV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowOrange_Array[0] = (windowOrangeV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowOrange_Array[1] = (windowOrangeV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowPink_Array[0] = (windowPinkV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowPink_Array[1] = (windowPinkV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowRed_Array[0] = (windowRedV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowRed_Array[1] = (windowRedV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowDay_Array[0] = (windowDayV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowDay_Array[1] = (windowDayV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowMorning_Array[0] = (windowMorningV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowMorning_Array[1] = (windowMorningV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowNight_Array[0] = (windowNightV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowNight_Array[1] = (windowNightV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowRain_Array[0] = (windowRainV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        windowRain_Array[1] = (windowRainV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfHigh_Array = (mfHighV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfIntroduction_Array[0] = (mfIntroductionV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfIntroduction_Array[1] = (mfIntroductionV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfIntroduction_Array[2] = (mfIntroductionV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfIntroduction_Array[3] = (mfIntroductionV4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfIntroduction_Array[4] = (mfIntroductionV5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfIntroduction_Array[5] = (mfIntroductionV6_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfLow_Array[0] = (mfLowV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfLow_Array[1] = (mfLowV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        mfTruePurpose_Array = (mfTruePurposeV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmEvent_Array[0] = (rmEventV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmEvent_Array[1] = (rmEventV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmEvent_Array[2] = (rmEventV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmIntroduction_Array = (rmIntroduction_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmKW_Array[0] = (rmKW_V1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmKW_Array[1] = (rmKW_V2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmKW_Array[2] = (rmKW_V3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmKW_Array[3] = (rmKW_V4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmKW_Array[4] = (rmKW_V5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmMF_Array[0] = (rmMF_High_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmMF_Array[1] = (rmMF_Low_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmMorning_Array[0] = (rmMorningV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmMorning_Array[1] = (rmMorningV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmMorning_Array[2] = (rmMorningV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmMorning_Array[3] = (rmMorningV4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmMorning_Array[4] = (rmMorningV5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmMorning_Array[5] = (rmMorningV6_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        // The need texts and the short texts are kept whole, one string per asset, because their
        // Play methods send exactly one entry with one voice clip.
        rmDirty_Array[0] = (rmDirtyV1_TA.ToString());
        rmDirty_Array[1] = (rmDirtyV2_TA.ToString());
        rmDirty_Array[2] = (rmDirtyV3_TA.ToString());
        rmDirty_Array[3] = (rmDirtyV4_TA.ToString());
        rmHungry_Array[0] = (rmHungryV1_TA.ToString());
        rmHungry_Array[1] = (rmHungryV2_TA.ToString());
        rmHungry_Array[2] = (rmHungryV3_TA.ToString());
        rmHungry_Array[3] = (rmHungryV4_TA.ToString());
        rmTired_Array[0] = (rmTiredV1_TA.ToString());
        rmTired_Array[1] = (rmTiredV2_TA.ToString());
        rmTired_Array[2] = (rmTiredV3_TA.ToString());
        rmTired_Array[3] = (rmTiredV4_TA.ToString());
        rmPrimary_Array[0] = (rmPrimaryV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmPrimary_Array[1] = (rmPrimaryV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmPrimary_Array[2] = (rmPrimaryV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmPrimary_Array[3] = (rmPrimaryV4_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmPrimary_Array[4] = (rmPrimaryV5_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmShortHumming_Array[0] = (rmShortHummingV1_TA.ToString());
        rmShortHumming_Array[1] = (rmShortHummingV2_TA.ToString());
        rmShortHumming_Array[2] = (rmShortHummingV3_TA.ToString());
        rmShortRoomJump_Array[0] = (rmShortRoomJumpV1_TA.ToString());
        rmShortRoomJump_Array[1] = (rmShortRoomJumpV2_TA.ToString());
        rmShortRoomJump_Array[2] = (rmShortRoomJumpV3_TA.ToString());
        rmShortTimeJump_Array[0] = (rmShortTimeJumpV1_TA.ToString());
        rmShortTimeJump_Array[1] = (rmShortTimeJumpV2_TA.ToString());
        rmTrashyRoom_Array[0] = (rmTrashyRoomV1_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmTrashyRoom_Array[1] = (rmTrashyRoomV2_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        rmTrashyRoom_Array[2] = (rmTrashyRoomV3_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        // Marks initialisation done only after every array above has been filled.
        hasRunInit = true;
    }

    //Plays the evening intro text depending on what the initial room the player entered the evening
    public void PlayEveningIntro()
    {
        // The normal branch plays only when introductionIndex is 0 to 2, as set by
        // SetSpecificTextForEveningIntro; the initial -1, or -1 after BED, plays nothing. The same
        // index picks the voice array: after COOK_DINNER it is 1, so the dinner text plays with
        // Introduction_Array[1]. No flag is set, so each call starts the text again. The reality
        // branch ignores the index.
        if (canPlayNormalTexts)
        {
            if (introductionIndex >= 0)
            {
                GH.WrapperRef.GameHUDScript.CreateAndStartNH(introduction_Array[introductionIndex], GH.SoundRef.VoiceRefHandler.Introduction_Array[introductionIndex]);
            }
        }
        else if (canPlayRealityTexts)
        {
            GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmIntroduction_Array, GH.SoundRef.VoiceRefRMHandler.Introduction_Array, true);
        }
    }

    /// <summary>
    /// Plays the day's morning text once per reset. hasReadMorningIntro is set only when
    /// CreateAndStartNH reports success, so a failed start is tried again on the next call. A null
    /// GameHUDScript skips the attempt without marking it.
    /// </summary>
    public void PlayMorningIntro()
    {
        if (canPlayNormalTexts)
        {
            if (!hasReadMorningIntro && GH.WrapperRef.GameHUDScript != null)
            {
                bool success = false;
                // The weekday's integer value is the index for both the text and the voice arrays;
                // for example, 0 selects the Monday asset and Morning_Array[0].
                int todayDay = (int)GH.currentWeekday;

                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(introMorning_Array[todayDay], GH.SoundRef.VoiceRefHandler.Morning_Array[todayDay]);
                if (success)
                {
                    hasReadMorningIntro = true;
                }
            }
        }
        else if (canPlayRealityTexts)
        {
            if (!hasReadMorningIntro && GH.WrapperRef.GameHUDScript != null)
            {
                bool success = false;
                int todayDay = (int)GH.currentWeekday;

                // Same flow with the rm morning texts and RM voices, passing true as the extra
                // argument that the reality-branch calls in this class use.
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmMorning_Array[todayDay], GH.SoundRef.VoiceRefRMHandler.Morning_Array[todayDay], true);
                if (success)
                {
                    hasReadMorningIntro = true;
                }
            }
        }
    }

    //Plays general text
    public void PlayGeneralText()
    {
        // Draws one unplayed general text at random. A random position in primGenAvailableNumbers
        // gives the slot number, and that number is removed only after a successful start, so a
        // failed attempt can draw the same number again. The draw expects at least one number to
        // remain; ResetNarrationCheckers refills the list with 0 to 3.
        if (canPlayNormalTexts)
        {
            if (!hasPlayedEveningText && GH.WrapperRef.GameHUDScript != null)
            {
                // The int form of Random.Range excludes its upper bound, so the position runs from
                // 0 to Count-1. Example: with {0, 2, 3} left, position 1 gives number 2, which
                // plays general_Array[2], the V4 asset, with Prim_General_Array[2].
                int primGenIndex = UnityEngine.Random.Range(0, primGenAvailableNumbers.ToArray().Length);
                int number = primGenAvailableNumbers[primGenIndex];
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(general_Array[number], GH.SoundRef.VoiceRefHandler.Prim_General_Array[number]);

                if (success)
                {
                    // Removing by value rather than by position keeps the list holding exactly the
                    // numbers whose texts have not started yet.
                    primGenAvailableNumbers.Remove(number);
                    hasPlayedEveningText = true;
                }
            }
        }
    }

    //Plays primary text
    public void PlayPrimaryText()
    {
        // The normal branch plays only loneliness texts and takes the first unplayed one in index
        // order. The loop breaks after that single attempt whether or not it started, so a failed
        // start does not fall through to the next entry.
        if (canPlayNormalTexts)
        {
            bool success = false;
            if (!hasPlayedEveningText && GH.WrapperRef.GameHUDScript != null)
            {
                for (int i = 0; i < lonelinessChecker_Array.Length; i++)
                {
                    if (lonelinessChecker_Array[i] == false)
                    {
                        success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(loneliness_Array[i], GH.SoundRef.VoiceRefHandler.Prim_Loneliness_Array[i]); 
                        if (success)
                        {
                            lonelinessChecker_Array[i] = true;
                        }
                        break;
                    }
                }
                
                // hasPlayedEveningText follows the attempt's result. When all three loneliness
                // entries are already marked, success stays false and the flag is left clear.
                if (success)
                {
                    hasPlayedEveningText = true;
                }
            }
        }
        else if (canPlayRealityTexts)
        {
            bool success = false;
            // Reality primary texts exist only for the five slots of rmPrimary_Array, so Saturday
            // and Sunday are excluded before the weekday value is used as an index. On those days
            // hasPlayedEveningText stays false.
            if (!hasPlayedEveningText && GH.WrapperRef.GameHUDScript != null && GH.currentWeekday != WeekDay.SATURDAY && GH.currentWeekday != WeekDay.SUNDAY) // bug fixed, hasRead not set as true when Sat/Sun texts are empty
            {
                int todayDay = (int)GH.currentWeekday;
                if (rmPrimary_Checker[todayDay] == false)
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmPrimary_Array[todayDay], GH.SoundRef.VoiceRefRMHandler.Primary_Array[todayDay], true);
                    if (success)
                    {
                        rmPrimary_Checker[todayDay] = true;
                    }
                }
            }
            if (success)
            {
                hasPlayedEveningText = true;
            }
        }
    }

    //Plays the call dad text, returns whether it was played
    public bool PlayCallDad()
    {
        // Plays the call-dad text once per reset and reports whether it started. Unlike the themed
        // methods, it checks neither canPlayNormalTexts nor canPlayRealityTexts.
        bool success = false;

        if (!callDad_Checker) //check to see if there is still text avaialble to play
        {
            success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(callDad_Array, GH.SoundRef.VoiceRefHandler.Prim_CallDad_Array);
            if (success)
            {
                callDad_Checker = true;
            }
        }

        return success;
    }

    /// <summary>
    /// Plays the Monday choice text once per reset while normal texts are enabled. The flag is set
    /// only on a successful start, so a failed attempt can be repeated.
    /// </summary>
    public void PlayDCMonday()
    {
        if (canPlayNormalTexts)
        {
            if (!dailyChoiceMon_Checker)
            {
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceMon_Array, GH.SoundRef.VoiceRefHandler.NightlyThoughts_DCMon_Array);

                if (success)
                {
                    dailyChoiceMon_Checker = true;
                }
            }
        }
    }

    /// <summary>
    /// Plays one of two responses to the first daily choice. Setting dailyChoiceNum1_Checker on
    /// success blocks later calls until reset. The text and its voice array always use the same
    /// slot.
    /// </summary>
    public void PlayDCNum1(string answer)
    {
        if (canPlayNormalTexts)
        {
            if (!dailyChoiceNum1_Checker)
            {
                bool success;
                // Only the exact string "A" selects slot 0; any other value, including null or
                // "a", goes to slot 1.
                if (answer == "A")
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum1_Array[0], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC1_Array[0]);
                }
                else
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum1_Array[1], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC1_Array[1]);
                }

                if (success)
                {
                    dailyChoiceNum1_Checker = true;
                }
            }
        }
    }

    /// <summary>
    /// Same two-way pattern as PlayDCNum1, using dailyChoiceNum2_Array, its own checker and
    /// NightlyThoughts_DC2_Array.
    /// </summary>
    public void PlayDCNum2(string answer)
    {
        if (canPlayNormalTexts)
        {
            if (!dailyChoiceNum2_Checker)
            {
                bool success;
                if (answer == "A")
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum2_Array[0], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC2_Array[0]);
                }
                else
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum2_Array[1], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC2_Array[1]);
                }

                if (success)
                {
                    dailyChoiceNum2_Checker = true;
                }
            }
        }
    }

    /// <summary>
    /// Choice 3 follows the same rule: "A" plays slot 0 and anything else plays slot 1, once per
    /// reset.
    /// </summary>
    public void PlayDCNum3(string answer)
    {
        if (canPlayNormalTexts)
        {
            if (!dailyChoiceNum3_Checker)
            {
                bool success;
                if (answer == "A")
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum3_Array[0], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC3_Array[0]);
                }
                else
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum3_Array[1], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC3_Array[1]);
                }

                if (success)
                {
                    dailyChoiceNum3_Checker = true;
                }
            }
        }
    }

    /// <summary>
    /// Choice 4 follows the same rule, with NightlyThoughts_DC4_Array supplying the voice.
    /// </summary>
    public void PlayDCNum4(string answer)
    {
        if (canPlayNormalTexts)
        {
            if (!dailyChoiceNum4_Checker)
            {
                bool success;
                if (answer == "A")
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum4_Array[0], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC4_Array[0]);
                }
                else
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum4_Array[1], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC4_Array[1]);
                }

                if (success)
                {
                    dailyChoiceNum4_Checker = true;
                }
            }
        }
    }

    /// <summary>
    /// Choice 5 follows the same rule, with NightlyThoughts_DC5_Array supplying the voice.
    /// </summary>
    public void PlayDCNum5(string answer)
    {
        if (canPlayNormalTexts)
        {
            if (!dailyChoiceNum5_Checker)
            {
                bool success;
                if (answer == "A")
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum5_Array[0], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC5_Array[0]);
                }
                else
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceNum5_Array[1], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DC5_Array[1]);
                }

                if (success)
                {
                    dailyChoiceNum5_Checker = true;
                }
            }
        }
    }

    /// <summary>
    /// The Thursday choice uses the same "A" or other split, with dailyChoiceThu_Array and its
    /// checker.
    /// </summary>
    public void PlayDCThursday(string answer)
    {
        if (canPlayNormalTexts)
        {
            if (!dailyChoiceThu_Checker)
            {
                bool success;
                if (answer == "A")
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceThu_Array[0], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DCThu_Array[0]);
                }
                else
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceThu_Array[1], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DCThu_Array[1]);
                }

                if (success)
                {
                    dailyChoiceThu_Checker = true;
                }
            }
        }
    }

    /// <summary>
    /// The Friday choice uses the same "A" or other split, with dailyChoiceFri_Array and its
    /// checker.
    /// </summary>
    public void PlayDCFriday(string answer)
    {
        if (canPlayNormalTexts)
        {
            if (!dailyChoiceFri_Checker)
            {
                bool success;
                if (answer == "A")
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceFri_Array[0], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DCFri_Array[0]);
                }
                else
                {
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dailyChoiceFri_Array[1], GH.SoundRef.VoiceRefHandler.NightlyThoughts_DCFri_Array[1]);
                }

                if (success)
                {
                    dailyChoiceFri_Checker = true;
                }
            }
        }
    }

    //Plays hunger text
    public void PlayHunger()
    {
        // Each call either adds one to hungerCounter or, once it has reached hungerCounterMax,
        // tries a hunger text. Texts go in index order through hungerChecker_Array. After a
        // successful start the counter returns to 0 and a new threshold is drawn. Once all five
        // are marked, the checker is cleared and a random entry plays.
        if (canPlayNormalTexts)
        {
            if (hungerCounter >= hungerCounterMax) //general stuff when playing a random text after set number of sessions
            {
                bool allTextsAreDone = true;
                bool success = false;

                // On a failed start the loop moves on to the next unplayed index, so one call can
                // try several texts. allTextsAreDone turns false only after a success, so if every
                // remaining attempt fails, the reset branch below also runs.
                for (int i = 0; i < hungerChecker_Array.Length; i++)
                {
                    if (hungerChecker_Array[i] == false)
                    {
                        success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(hunger_Array[i], new AudioSource[] { GH.SoundRef.VoiceRefHandler.Needs_Hungry_Array[i] });

                        if (success)
                        {
                            hungerCounter = 0;
                            // With needsCountMin 2 and needsCountMax 3, the int form of
                            // Random.Range returns 2. The counter must then climb from 0 to 2: the
                            // next two calls only add to it, and the third tries a text.
                            hungerCounterMax = UnityEngine.Random.Range(needsCountMin, needsCountMax); //reset the counter to a random number
                            allTextsAreDone = false; //no need for reset loop later on
                            hungerChecker_Array[i] = true;
                            break;
                        }
                    }
                }

                // Reached when every checker entry was already true or every attempt failed. The
                // checker is cleared, an index from 0 to 4 is drawn, and only that entry is
                // marked, so later rounds go in index order over the rest. This branch leaves
                // hungerCounter and hungerCounterMax unchanged.
                if (allTextsAreDone)
                {
                    ResetChecker(ref hungerChecker_Array);
                    int randIndex = UnityEngine.Random.Range(0, hungerChecker_Array.Length);
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(hunger_Array[randIndex], new AudioSource[] { GH.SoundRef.VoiceRefHandler.Needs_Hungry_Array[randIndex] });

                    if (success)
                    {
                        hungerChecker_Array[randIndex] = true;
                    }
                }
            }
            else //did not meet min num of sessions required
            {
                hungerCounter += 1; //increment per each call by GameHUD
            }
        }
        else if (canPlayRealityTexts)
        {
            // The reality branch repeats the same counter logic with the rm hungry strings and
            // shares hungerCounter and hungerCounterMax with the normal branch.
            if (hungerCounter >= hungerCounterMax) //general stuff when playing a random text after set number of sessions
            {
                bool allTextsAreDone = true;
                bool success = false;

                for (int i = 0; i < rmHungry_Checker.Length; i++)
                {
                    if (rmHungry_Checker[i] == false)
                    {
                        // Each rm hungry entry is one unsplit string, so it is wrapped in a
                        // one-element array. Its voice comes from Needs_Array[1], the slot this
                        // method uses for hunger.
                        success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(new string[] { rmHungry_Array[i] }, new AudioSource[] { GH.SoundRef.VoiceRefRMHandler.Needs_Array[1][i] }, true);

                        if (success)
                        {
                            hungerCounter = 0;
                            hungerCounterMax = UnityEngine.Random.Range(needsCountMin, needsCountMax); //reset the counter to a random number
                            allTextsAreDone = false; //no need for reset loop later on
                            rmHungry_Checker[i] = true;
                            break;
                        }
                    }
                }

                if (allTextsAreDone)
                {
                    ResetChecker(ref rmHungry_Checker);
                    int randIndex = UnityEngine.Random.Range(0, rmHungry_Checker.Length);
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(new string[] { rmHungry_Array[randIndex] }, new AudioSource[] { GH.SoundRef.VoiceRefRMHandler.Needs_Array[1][randIndex] }, true);

                    if (success)
                    {
                        rmHungry_Checker[randIndex] = true;
                    }
                }
            }
            else //did not meet min num of sessions required
            {
                hungerCounter += 1; //increment per each call by GameHUD
            }
        }
    }

    //Plays sleepy text
    public void PlaySleepy() // VOICE depends, whether file is separated etc
    {
        // Uses the same counter and ordering scheme as PlayHunger, with sleepyCounter and
        // sleepyChecker_Array. The normal branch passes Needs_Tired_Array[i] without wrapping, so
        // each of its entries is already an array of clips, whereas hunger and dirty wrap a single
        // clip.
        if (canPlayNormalTexts)
        {
            if (sleepyCounter >= sleepyCounterMax) //general stuff when playing a random text after set number of sessions
            {
                bool allTextsAreDone = true;
                bool success = false;

                for (int i = 0; i < sleepyChecker_Array.Length; i++)
                {
                    if (sleepyChecker_Array[i] == false)
                    {
                        success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(sleepy_Array[i], GH.SoundRef.VoiceRefHandler.Needs_Tired_Array[i]);

                        if (success)
                        {
                            sleepyCounter = 0;
                            sleepyCounterMax = UnityEngine.Random.Range(needsCountMin, needsCountMax); //reset the counter to a random number
                            allTextsAreDone = false; //no need for reset loop later on
                            sleepyChecker_Array[i] = true;
                            break;
                        }
                    }
                }

                if (allTextsAreDone)
                {
                    ResetChecker(ref sleepyChecker_Array);
                    int randIndex = UnityEngine.Random.Range(0, sleepyChecker_Array.Length);
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(sleepy_Array[randIndex], GH.SoundRef.VoiceRefHandler.Needs_Tired_Array[randIndex]);

                    if (success)
                    {
                        sleepyChecker_Array[randIndex] = true;
                    }
                }
            }
            else //did not meet min num of sessions required
            {
                sleepyCounter += 1; //increment per each call by GameHUD
            }
        }
        else if (canPlayRealityTexts)
        {
            if (sleepyCounter >= sleepyCounterMax) //general stuff when playing a random text after set number of sessions
            {
                bool allTextsAreDone = true;
                bool success = false;

                for (int i = 0; i < rmTired_Checker.Length; i++)
                {
                    if (rmTired_Checker[i] == false)
                    {
                        // Tired texts take their voice from Needs_Array[2]; hunger uses slot 1 and
                        // dirty uses slot 0.
                        success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(new string[] { rmTired_Array[i] }, new AudioSource[] { GH.SoundRef.VoiceRefRMHandler.Needs_Array[2][i] }, true);

                        if (success)
                        {
                            sleepyCounter = 0;
                            sleepyCounterMax = UnityEngine.Random.Range(needsCountMin, needsCountMax); //reset the counter to a random number
                            allTextsAreDone = false; //no need for reset loop later on
                            rmTired_Checker[i] = true;
                            break;
                        }
                    }
                }

                if (allTextsAreDone)
                {
                    ResetChecker(ref rmTired_Checker);
                    int randIndex = UnityEngine.Random.Range(0, rmTired_Checker.Length);
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(new string[] { rmTired_Array[randIndex] }, new AudioSource[] { GH.SoundRef.VoiceRefRMHandler.Needs_Array[2][randIndex] }, true);

                    if (success)
                    {
                        rmTired_Checker[randIndex] = true;
                    }
                }
            }
            else //did not meet min num of sessions required
            {
                sleepyCounter += 1; //increment per each call by GameHUD
            }
        }
    }

    //Plays dirty text
    public void PlayDirty() // VOICE depends, whether file is separated etc
    {
        // Uses the same scheme as PlayHunger, with dirtyCounter, dirtyChecker_Array and single
        // clips from Needs_Dirty_Array wrapped in one-element arrays.
        if (canPlayNormalTexts)
        {
            if (dirtyCounter >= dirtyCounterMax) //general stuff when playing a random text after set number of sessions
            {
                bool allTextsAreDone = true;
                bool success = false;

                for (int i = 0; i < dirtyChecker_Array.Length; i++)
                {
                    if (dirtyChecker_Array[i] == false)
                    {
                        success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dirty_Array[i], new AudioSource[] { GH.SoundRef.VoiceRefHandler.Needs_Dirty_Array[i] });

                        if (success)
                        {
                            dirtyCounter = 0;
                            dirtyCounterMax = UnityEngine.Random.Range(needsCountMin, needsCountMax); //reset the counter to a random number
                            allTextsAreDone = false; //no need for reset loop later on
                            dirtyChecker_Array[i] = true;
                            break;
                        }
                    }
                }

                if (allTextsAreDone)
                {
                    ResetChecker(ref dirtyChecker_Array);
                    int randIndex = UnityEngine.Random.Range(0, dirtyChecker_Array.Length);
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(dirty_Array[randIndex], new AudioSource[] { GH.SoundRef.VoiceRefHandler.Needs_Dirty_Array[randIndex] });

                    if (success)
                    {
                        dirtyChecker_Array[randIndex] = true;
                    }
                }
            }
            else //did not meet min num of sessions required
            {
                dirtyCounter += 1; //increment per each call by GameHUD
            }
        }
        else if (canPlayRealityTexts)
        {
            if (dirtyCounter >= dirtyCounterMax) //general stuff when playing a random text after set number of sessions
            {
                bool allTextsAreDone = true;
                bool success = false;

                for (int i = 0; i < rmDirty_Checker.Length; i++)
                {
                    if (rmDirty_Checker[i] == false)
                    {
                        // The rm dirty voices come from Needs_Array[0]. The rest of the loop
                        // matches the hunger and tired reality branches.
                        success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(new string[] { rmDirty_Array[i] }, new AudioSource[] { GH.SoundRef.VoiceRefRMHandler.Needs_Array[0][i] }, true);

                        if (success)
                        {
                            dirtyCounter = 0;
                            dirtyCounterMax = UnityEngine.Random.Range(needsCountMin, needsCountMax); //reset the counter to a random number
                            allTextsAreDone = false; //no need for reset loop later on
                            rmDirty_Checker[i] = true;
                            break;
                        }
                    }
                }

                if (allTextsAreDone)
                {
                    ResetChecker(ref rmDirty_Checker);
                    int randIndex = UnityEngine.Random.Range(0, rmDirty_Checker.Length);
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(new string[] { rmDirty_Array[randIndex] }, new AudioSource[] { GH.SoundRef.VoiceRefRMHandler.Needs_Array[0][randIndex] }, true);

                    if (success)
                    {
                        rmDirty_Checker[randIndex] = true;
                    }
                }
            }
            else //did not meet min num of sessions required
            {
                dirtyCounter += 1; //increment per each call by GameHUD
            }
        }
    }

    //Play LATE interaction text, these do not check for currently playing NH (set in GH PerformInteractionAnim())

    public void PlayWorkLate(InteractionType intType)
    {
        // Applies to normal texts only. The counter is increased before the comparison, so after a
        // reset, with counter and max both 0, the first call plays. Each play resets the counter,
        // draws a new max, and then maps the interaction type to one sequential group through
        // PlaySequentialText.
        if (canPlayNormalTexts)
        {
            workLateCounter += 1;
            if (workLateCounter >= workLateCounterMax)
            {
                workLateCounter = 0;
                // The int form of Random.Range(2, 4) gives 2 or 3. With 2, the counter goes 1 then
                // 2, so every second call plays; with 3, every third call plays.
                workLateCounterMax = UnityEngine.Random.Range(2, 4); //reset the counter to a random number
                // The type checks run top to bottom and stop at the first match. The shower,
                // food-preparation and eating groups each cover several interaction values.
                if (intType == InteractionType.COMPUTER_PLAY_GAMES)
                {
                    PlaySequentialText(workLateGames_Array, ref workLateGamesChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_Games_Array);
                }
                else if (intType == InteractionType.COMPUTER_CHAT)
                {
                    PlaySequentialText(workLateChat_Array, ref workLateChatChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_Chat_Array);
                }
                else if (intType == InteractionType.SOFA_WATCH_TV)
                {
                    PlaySequentialText(workLateWatchTv_Array, ref workLateWatchTvChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_WatchTV_Array);
                }
                else if (intType == InteractionType.BED_SLEEP)
                {
                    PlaySequentialText(workLateSleep_Array, ref workLateSleepChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_Sleep_Array);
                }
                else if (intType == InteractionType.BATHTUB_QUICK_SHOWER || intType == InteractionType.BATHTUB_LONG_SHOWER)
                {
                    PlaySequentialText(workLateShower_Array, ref workLateShowerChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_Shower_Array);
                }
                else if (intType == InteractionType.COUNTER_PREPARE_HALF_SANDWICH || intType == InteractionType.COUNTER_PREPARE_SANDWICH || intType == InteractionType.COUNTER_PREPARE_MEAL)
                {
                    PlaySequentialText(workLatePrepFood_Array, ref workLatePrepFoodChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_PrepareFood_Array);
                }
                else if (intType == InteractionType.TABLE_EAT || intType == InteractionType.TABLE_EAT_HALF_SANDWICH || intType == InteractionType.TABLE_EAT_SANDWICH || intType == InteractionType.TABLE_EAT_MEAL)
                {
                    PlaySequentialText(workLateEat_Array, ref workLateEatChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_Eat_Array);
                }
                else if (intType == InteractionType.WINDOW_LOOK)
                {
                    PlaySequentialText(workLateWindowLook_Array, ref workLateWindowLookChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_WindowLook_Array);
                }
                else if (intType != InteractionType.GO_TO_WORK && intType != InteractionType.BACK && intType != InteractionType.DISHES_FULL && intType != InteractionType.FOOD_ON_TABLE && intType != InteractionType.OPEN_DOOR)
                {
                    PlaySequentialText(workLateGeneral_Array, ref workLateGeneralChecker_Array, GH.SoundRef.VoiceRefHandler.WorkLate_General_Array);
                }
            }
        }
    }

    /// <summary>
    /// Picks the group that matches numOfWorkdaysMissed and plays its next text, unless that
    /// group's last entry is already marked. Because of that guard, a group here never wraps around
    /// through PlaySequentialText's reset. Once all four texts have played, the group stays silent
    /// until ResetWorkVeryLateCheckers. Returns false when no group matches or the start fails.
    /// </summary>
    public bool PlayWorkVeryLate() //NOTE: Play work very late occurs BEFORE day transition, so refer to that for changing test conditions
    {
        bool success = false;

        if (canPlayNormalTexts)
        {
            // Only one of these five comparisons can hold for a given count, so at most one group
            // is tried per call.
            if (GH.WorkHandlerRef.numOfWorkdaysMissed == 0 && !workVeryLate_0_MissedChecker_Array[workVeryLate_0_MissedChecker_Array.Length - 1])
            {
                success = PlaySequentialText(workVeryLate_0_Missed_Array, ref workVeryLate_0_MissedChecker_Array, GH.SoundRef.VoiceRefHandler.WorkVeryLate_Zero_Array);
            }
            if (GH.WorkHandlerRef.numOfWorkdaysMissed == 1 && !workVeryLate_1_MissedChecker_Array[workVeryLate_1_MissedChecker_Array.Length - 1])
            {
                success = PlaySequentialText(workVeryLate_1_Missed_Array, ref workVeryLate_1_MissedChecker_Array, GH.SoundRef.VoiceRefHandler.WorkVeryLate_One_Array);
            }
            if (GH.WorkHandlerRef.numOfWorkdaysMissed == 2 && !workVeryLate_2_MissedChecker_Array[workVeryLate_2_MissedChecker_Array.Length - 1])
            {
                success = PlaySequentialText(workVeryLate_2_Missed_Array, ref workVeryLate_2_MissedChecker_Array, GH.SoundRef.VoiceRefHandler.WorkVeryLate_Two_Array);
            }
            if (GH.WorkHandlerRef.numOfWorkdaysMissed == 3 && !workVeryLate_3_MissedChecker_Array[workVeryLate_3_MissedChecker_Array.Length - 1])
            {
                success = PlaySequentialText(workVeryLate_3_Missed_Array, ref workVeryLate_3_MissedChecker_Array, GH.SoundRef.VoiceRefHandler.WorkVeryLate_Three_Array);
            }
            if (GH.WorkHandlerRef.numOfWorkdaysMissed == 4 && !workVeryLate_4_MissedChecker_Array[workVeryLate_4_MissedChecker_Array.Length - 1])
            {
                success = PlaySequentialText(workVeryLate_4_Missed_Array, ref workVeryLate_4_MissedChecker_Array, GH.SoundRef.VoiceRefHandler.WorkVeryLate_Four_Array);
                // Once the fourth text for four missed days is marked, the achievement is granted
                // and normal texts are switched off. canPlayRealityTexts is not switched on, so
                // both flags stay false until ResetNarrationCheckers.
                if (workVeryLate_4_MissedChecker_Array[workVeryLate_4_MissedChecker_Array.Length - 1])
                {
                    GH.AchievementHandlerRef.SilencedWhite_SetAchiev();
                    SetCanPlayNormalTexts(false);
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Plays the blue window text at textIndex, 0 or 1, if it has not played yet. The checker entry
    /// takes the start result, so a failed start leaves it false for a retry, and a success clears
    /// canPlayKitchenWindowText. The other colour and time variants below share this flow with
    /// their own arrays and voice lists.
    /// </summary>
    public bool PlayWindowBlue(int textIndex)
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowBlueChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowBlue_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Indiv_Blue_Array[textIndex]);
                // Assigning the result directly, rather than only on success, marks the entry only
                // after a successful start.
                windowBlueChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Green variant of the PlayWindowBlue flow, with voice from KW_Indiv_Green_Array.
    /// </summary>
    public bool PlayWindowGreen(int textIndex)
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowGreenChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowGreen_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Indiv_Green_Array[textIndex]);
                windowGreenChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Orange variant of the same flow, with voice from KW_Indiv_Orange_Array.
    /// </summary>
    public bool PlayWindowOrange(int textIndex)
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowOrangeChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowOrange_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Indiv_Orange_Array[textIndex]);
                windowOrangeChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Pink variant of the same flow, with voice from KW_Indiv_Pink_Array.
    /// </summary>
    public bool PlayWindowPink(int textIndex)
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowPinkChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowPink_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Indiv_Pink_Array[textIndex]);
                windowPinkChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Red variant of the same flow, with voice from KW_Indiv_Red_Array.
    /// </summary>
    public bool PlayWindowRed(int textIndex)
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowRedChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowRed_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Indiv_Red_Array[textIndex]);
                windowRedChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    //Due to "Day" having an empty pool of texts for now, can only be played once.
    public bool PlayWindowDay(int textIndex)
    {
        // Time-of-day variant of the same flow. Its voices come from KW_Time_Day_Array instead of
        // the individual colour arrays.
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowDayChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowDay_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Time_Day_Array[textIndex]);
                windowDayChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Morning time variant, with voice from KW_Time_Morning_Array.
    /// </summary>
    public bool PlayWindowMorning(int textIndex)
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowMorningChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowMorning_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Time_Morning_Array[textIndex]);
                windowMorningChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Night time variant, with voice from KW_Time_Night_Array.
    /// </summary>
    public bool PlayWindowNight(int textIndex)
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowNightChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowNight_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Time_Night_Array[textIndex]);
                windowNightChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Rain variant, with voice from KW_Time_Rain_Array. Like the others, each index plays once per
    /// reset.
    /// </summary>
    public bool PlayWindowRain(int textIndex)
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!windowRainChecker_Array[textIndex])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(windowRain_Array[textIndex], GH.SoundRef.VoiceRefHandler.KW_Time_Rain_Array[textIndex]);
                windowRainChecker_Array[textIndex] = success;
                if (success)
                {
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Reality counterpart of the window texts. It takes no index and uses today's weekday instead.
    /// It is turned away on Saturday and Sunday and during NIGHT and LATE_EVENING, and the
    /// remaining weekdays index the five rmKW entries. Each weekday's text plays once per reset,
    /// and a success also clears canPlayKitchenWindowText.
    /// </summary>
    public bool PlayRealityKitchenWindow()
    {
        bool success = false;
        if (canPlayRealityTexts)
        {
            if (GH.currentWeekday != WeekDay.SATURDAY && GH.currentWeekday != WeekDay.SUNDAY && GH.currentTimeOfDay != GameHandler.timeOfDayEnum.NIGHT && GH.currentTimeOfDay != GameHandler.timeOfDayEnum.LATE_EVENING)
            {
                int todayDay = (int)GH.currentWeekday;
                if (!rmKW_Checker[todayDay])
                {
                    // success stays false when today's entry is already marked, so the block below
                    // changes nothing and the method returns false.
                    success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmKW_Array[todayDay], GH.SoundRef.VoiceRefRMHandler.KW_Array[todayDay], true);
                }
                if (success)
                {
                    rmKW_Checker[todayDay] = true;
                    canPlayKitchenWindowText = false;
                }
            }
        }
        return success;
    }

    //Plays MF text
    public bool PlayMFHigh()
    {
        // Plays once per reset and only while GetHasCalledDad reports false, so a text already
        // blocked by that call stays unplayed and unmarked.
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!mfHigh_Checker && !GH.InteractionChoiceRef.GetHasCalledDad())
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfHigh_Array, GH.SoundRef.VoiceRefHandler.MF_High_Array);

                if (success)
                {
                    mfHigh_Checker = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// The light text is allowed only while neither low text has played. Playing the severe text
    /// first therefore blocks it for the rest of the cycle.
    /// </summary>
    public bool PlayMFLow_Light()
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!mfLowChecker_Array[0] && !mfLowChecker_Array[1])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfLow_Array[0], GH.SoundRef.VoiceRefHandler.MF_Low_Array[0]);

                if (success)
                {
                    mfLowChecker_Array[0] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// The severe text checks only its own slot, so it can still follow the light text, and once it
    /// plays the light text is blocked as well.
    /// </summary>
    public bool PlayMFLow_Severe()
    {
        bool success = false;
        if (canPlayNormalTexts)
        {
            if (!mfLowChecker_Array[1])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfLow_Array[1], GH.SoundRef.VoiceRefHandler.MF_Low_Array[1]);

                if (success)
                {
                    mfLowChecker_Array[1] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Requires both normal texts and GetTutorialVOEnabled. The same pair of conditions gates each
    /// PlayMFIntro method below.
    /// </summary>
    public bool PlayMFTruePurpose()
    {
        bool success = false;
        if (canPlayNormalTexts && GH.GetTutorialVOEnabled())
        {
            if (!mfTruePurpose_Checker)
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfTruePurpose_Array, GH.SoundRef.VoiceRefHandler.MF_TruePurpose_Array);

                if (success)
                {
                    mfTruePurpose_Checker = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Each PlayMFIntro method plays its own fixed slot of mfIntroduction_Array, with the matching
    /// MF_Introduction_Array voice, once per reset; this one uses slot 0.
    /// </summary>
    public bool PlayMFIntro_Sunday()
    {
        bool success = false;
        if (canPlayNormalTexts && GH.GetTutorialVOEnabled())
        {
            if (!mfIntroductionChecker_Array[0])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfIntroduction_Array[0], GH.SoundRef.VoiceRefHandler.MF_Introduction_Array[0]);

                if (success)
                {
                    mfIntroductionChecker_Array[0] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Slot 1, with the same gating and one-time marking as PlayMFIntro_Sunday.
    /// </summary>
    public bool PlayMFIntro_Starved()
    {
        bool success = false;
        if (canPlayNormalTexts && GH.GetTutorialVOEnabled())
        {
            if (!mfIntroductionChecker_Array[1])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfIntroduction_Array[1], GH.SoundRef.VoiceRefHandler.MF_Introduction_Array[1]);

                if (success)
                {
                    mfIntroductionChecker_Array[1] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Slot 2, with the same gating and one-time marking.
    /// </summary>
    public bool PlayMFIntro_Exhausted()
    {
        bool success = false;
        if (canPlayNormalTexts && GH.GetTutorialVOEnabled())
        {
            if (!mfIntroductionChecker_Array[2])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfIntroduction_Array[2], GH.SoundRef.VoiceRefHandler.MF_Introduction_Array[2]);

                if (success)
                {
                    mfIntroductionChecker_Array[2] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Slot 3, with the same gating and one-time marking.
    /// </summary>
    public bool PlayMFIntro_Dirty()
    {
        bool success = false;
        if (canPlayNormalTexts && GH.GetTutorialVOEnabled())
        {
            if (!mfIntroductionChecker_Array[3])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfIntroduction_Array[3], GH.SoundRef.VoiceRefHandler.MF_Introduction_Array[3]);

                if (success)
                {
                    mfIntroductionChecker_Array[3] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Slot 4, with the same gating and one-time marking.
    /// </summary>
    public bool PlayMFIntro_TT()
    {
        bool success = false;
        if (canPlayNormalTexts && GH.GetTutorialVOEnabled())
        {
            if (!mfIntroductionChecker_Array[4])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfIntroduction_Array[4], GH.SoundRef.VoiceRefHandler.MF_Introduction_Array[4]);

                if (success)
                {
                    mfIntroductionChecker_Array[4] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Slot 5, with the same gating and one-time marking.
    /// </summary>
    public bool PlayMFIntro_DC()
    {
        bool success = false;
        if (canPlayNormalTexts && GH.GetTutorialVOEnabled())
        {
            if (!mfIntroductionChecker_Array[5])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(mfIntroduction_Array[5], GH.SoundRef.VoiceRefHandler.MF_Introduction_Array[5]);

                if (success)
                {
                    mfIntroductionChecker_Array[5] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Plays rmMF_Array[0] once per reset in the reality branch. PlayRM_MFLow does the same with
    /// slot 1, and neither depends on the other having played.
    /// </summary>
    public bool PlayRM_MFHigh()
    {
        bool success = false;
        if (canPlayRealityTexts)
        {
            if (!rmMF_Checker[0])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmMF_Array[0], GH.SoundRef.VoiceRefRMHandler.MF_Array[0], true);

                if (success)
                {
                    rmMF_Checker[0] = true;
                }
            }
        }

        return success;
    }

    public bool PlayRM_MFLow()
    {
        bool success = false;
        if (canPlayRealityTexts)
        {
            if (!rmMF_Checker[1])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmMF_Array[1], GH.SoundRef.VoiceRefRMHandler.MF_Array[1], true);

                if (success)
                {
                    rmMF_Checker[1] = true;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Reports whether the group for the current numOfWorkdaysMissed still has an unplayed entry. A
    /// count outside 0 to 4 keeps the empty default array, so the loop runs zero times and the
    /// result is false.
    /// </summary>
    public bool CheckIfAnyWorkVeryLateTextsRemain()
    {
        bool[] workVeryLateArray = new bool[] { };

        if (GH.WorkHandlerRef.numOfWorkdaysMissed == 0)
        {
            workVeryLateArray = workVeryLate_0_MissedChecker_Array;
        }
        else if (GH.WorkHandlerRef.numOfWorkdaysMissed == 1)
        {
            workVeryLateArray = workVeryLate_1_MissedChecker_Array;
        }
        else if (GH.WorkHandlerRef.numOfWorkdaysMissed == 2)
        {
            workVeryLateArray = workVeryLate_2_MissedChecker_Array;
        }
        else if (GH.WorkHandlerRef.numOfWorkdaysMissed == 3)
        {
            workVeryLateArray = workVeryLate_3_MissedChecker_Array;
        }
        else if (GH.WorkHandlerRef.numOfWorkdaysMissed == 4)
        {
            workVeryLateArray = workVeryLate_4_MissedChecker_Array;
        }
        
        // Any single false entry is enough; for example, checkers {true, true, false, true} return
        // true at index 2.
        for (int i = 0; i < workVeryLateArray.Length; i++)
        {
            if (workVeryLateArray[i] == false)
            {
                return true; //if even one of the booleans inside the specific array is FALSE, then something can still be played
            }
        }
        return false; //if execution reaches here, all booleans are TRUE for that specific array, so can't play anything
    }

    //a method to hold basic codes inside 
    private bool PlaySequentialText(string[][] text_Array, ref bool[] checker_Array, AudioSource[][] voice_Array = null)
    {
        // Plays the first unplayed entry of a group in index order and returns that one attempt's
        // result; a failed start does not move on to the next entry. When every entry is marked,
        // the checker is cleared and entry 0 plays, so a three-entry group runs 0, 1, 2, 0, 1 and
        // so on. Callers must pass a checker, and any voice array, covering each text index.
        bool success = false;
        for (int i = 0; i < text_Array.Length; i++)
        {
            if (checker_Array[i] == false)
            {
                if (voice_Array != null)
                {
                    success = PlayAndCheckChosenSeqText(text_Array[i], ref checker_Array, i, voice_Array[i]);
                }
                else
                {
                    success = PlayAndCheckChosenSeqText(text_Array[i], ref checker_Array, i, null);
                }
                return success;
            }
        }

        // Reached only when the loop found no unplayed entry. After the clear, entry 0 is the only
        // one marked if it starts.
        ResetChecker(ref checker_Array);

        if (voice_Array != null)
        {
            success = PlayAndCheckChosenSeqText(text_Array[0], ref checker_Array, 0, voice_Array[0]);
        }
        else
        {
            success = PlayAndCheckChosenSeqText(text_Array[0], ref checker_Array, 0, null);
        }
        return success;
    }

    /// <summary>
    /// Starts one text with its voice list and marks checker[index] only on success, then passes
    /// the result back. No third argument is passed, which matches the normal-branch calls
    /// elsewhere in this class.
    /// </summary>
    private bool PlayAndCheckChosenSeqText(string[] texts, ref bool[] checker, int index, AudioSource[] voice = null)
    {
        bool success;

        success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(texts, voice);

        if (success)
        {
            checker[index] = true;
        }
        return success;
    }

    /// <summary>
    /// Maps the chosen interaction to the slot that PlayEveningIntro uses: COMPUTER gives 0 (the
    /// chat asset), COOK_DINNER gives 1 (dinner) and SHOWER gives 2 (shower). BED sets -1, so
    /// PlayEveningIntro plays nothing. Any other value leaves the previous index in place.
    /// </summary>
    public void SetSpecificTextForEveningIntro(MainMenu.PossibleInteractions intType)
    {
        if (intType == MainMenu.PossibleInteractions.COMPUTER)
        {
            introductionIndex = 0;
        }
        else if (intType == MainMenu.PossibleInteractions.COOK_DINNER)
        {
            introductionIndex = 1;
        }
        else if (intType == MainMenu.PossibleInteractions.SHOWER)
        {
            introductionIndex = 2;
        }
        else if (intType == MainMenu.PossibleInteractions.BED)
        {
            introductionIndex = -1;
        }
    }

    /// <summary>
    /// Plays only on the weekday value 0 or on SUNDAY, only with normal texts, only when GetSad
    /// returns false, and at most once per reset.
    /// </summary>
    public void PlayFirstEnteredLR()
    {
        if (canPlayNormalTexts)
        {
            if (!firstEnteredLRCheck)
            {
                // Either comparison admits the text. Value 0 is the weekday index that selects the
                // Monday asset in introMorning_Array.
                if (GH.currentWeekday == WeekDay.SUNDAY || (int)GH.currentWeekday == 0)
                {
                    if (!GH.PlayerHandlerRef.GetSad())
                    {
                        GH.WrapperRef.GameHUDScript.CreateAndStartNH(firstEnteredLR_Array, GH.SoundRef.VoiceRefHandler.RoomIntro_Array[0]);
                        // The flag is set right after the call without looking at its result, so
                        // even a failed start uses up this text until ResetNarrationCheckers.
                        firstEnteredLRCheck = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Follows the same rule as PlayFirstEnteredLR. RoomIntro_Array is indexed 0 for LR, 1 for BR,
    /// 2 for K and 3 for H.
    /// </summary>
    public void PlayFirstEnteredH()
    {
        if (canPlayNormalTexts)
        {
            if (!firstEnteredHCheck)
            {
                if (GH.currentWeekday == WeekDay.SUNDAY || (int)GH.currentWeekday == 0)
                {
                    if (!GH.PlayerHandlerRef.GetSad())
                    {
                        GH.WrapperRef.GameHUDScript.CreateAndStartNH(firstEnteredH_Array, GH.SoundRef.VoiceRefHandler.RoomIntro_Array[3]);
                        firstEnteredHCheck = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same gating, with voice from RoomIntro_Array[2].
    /// </summary>
    public void PlayFirstEnteredK()
    {
        if (canPlayNormalTexts)
        {
            if (!firstEnteredKCheck)
            {
                if (GH.currentWeekday == WeekDay.SUNDAY || (int)GH.currentWeekday == 0)
                {
                    if (!GH.PlayerHandlerRef.GetSad())
                    {
                        GH.WrapperRef.GameHUDScript.CreateAndStartNH(firstEnteredK_Array, GH.SoundRef.VoiceRefHandler.RoomIntro_Array[2]);
                        firstEnteredKCheck = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same gating, with voice from RoomIntro_Array[1].
    /// </summary>
    public void PlayFirstEnteredBR()
    {
        if (canPlayNormalTexts)
        {
            if (!firstEnteredBRCheck)
            {
                if (GH.currentWeekday == WeekDay.SUNDAY || (int)GH.currentWeekday == 0)
                {
                    if (!GH.PlayerHandlerRef.GetSad())
                    {
                        GH.WrapperRef.GameHUDScript.CreateAndStartNH(firstEnteredBR_Array, GH.SoundRef.VoiceRefHandler.RoomIntro_Array[1]);
                        firstEnteredBRCheck = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the drop-plate event text once per reset, marking it only on success, while normal
    /// texts are enabled.
    /// </summary>
    public void PlayDropPlate()
    {
        if (canPlayNormalTexts)
        {
            if (!event_DropPlate_Checker)
            {
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(event_DropPlate_Array, GH.SoundRef.VoiceRefHandler.Events_DropPlate_Array);

                if (success)
                {
                    event_DropPlate_Checker = true;
                }
            }
        }
    }

    /// <summary>
    /// The three trashy-room methods play slots 0, 1 and 2 (H, K and BR) once each per reset in the
    /// reality branch, marking each slot only on success.
    /// </summary>
    public void PlayRM_TrashyRoomH()
    {
        if (canPlayRealityTexts)
        {
            if (!rmTrashyRoom_Checker[0])
            {
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmTrashyRoom_Array[0], GH.SoundRef.VoiceRefRMHandler.TrashyRoom_Array[0], true);

                if (success)
                {
                    rmTrashyRoom_Checker[0] = true;
                }
            }
        }
    }

    public void PlayRM_TrashyRoomK()
    {
        if (canPlayRealityTexts)
        {
            if (!rmTrashyRoom_Checker[1])
            {
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmTrashyRoom_Array[1], GH.SoundRef.VoiceRefRMHandler.TrashyRoom_Array[1], true);

                if (success)
                {
                    rmTrashyRoom_Checker[1] = true;
                }
            }
        }
    }

    public void PlayRM_TrashyRoomBR()
    {
        if (canPlayRealityTexts)
        {
            if (!rmTrashyRoom_Checker[2])
            {
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmTrashyRoom_Array[2], GH.SoundRef.VoiceRefRMHandler.TrashyRoom_Array[2], true);

                if (success)
                {
                    rmTrashyRoom_Checker[2] = true;
                }
            }
        }
    }

    /// <summary>
    /// The three rm event methods follow the same pattern on rmEvent_Array slots 0, 1 and 2, each
    /// with its matching Event_Array voice.
    /// </summary>
    public void PlayRM_EventPills()
    {
        if (canPlayRealityTexts)
        {
            if (!rmEvent_Checker[0])
            {
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmEvent_Array[0], GH.SoundRef.VoiceRefRMHandler.Event_Array[0], true);

                if (success)
                {
                    rmEvent_Checker[0] = true;
                }
            }
        }
    }

    public void PlayRM_EventShower()
    {
        if (canPlayRealityTexts)
        {
            if (!rmEvent_Checker[1])
            {
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmEvent_Array[1], GH.SoundRef.VoiceRefRMHandler.Event_Array[1], true);

                if (success)
                {
                    rmEvent_Checker[1] = true;
                }
            }
        }
    }

    public void PlayRM_EventAppetite()
    {
        if (canPlayRealityTexts)
        {
            if (!rmEvent_Checker[2])
            {
                bool success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(rmEvent_Array[2], GH.SoundRef.VoiceRefRMHandler.Event_Array[2], true);

                if (success)
                {
                    rmEvent_Checker[2] = true;
                }
            }
        }
    }

    /// <summary>
    /// Plays the single-string humming text at index, wrapped with its one clip, once per reset,
    /// and reports whether it started. The index must be 0 to 2 to fit the three-entry arrays.
    /// </summary>
    public bool PlayRM_ShortHumming(int index)
    {
        bool success = false;
        if (canPlayRealityTexts)
        {
            if (!rmShortHumming_Checker[index])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(new string[] { rmShortHumming_Array[index] }, new AudioSource[] { GH.SoundRef.VoiceRefRMHandler.ShortHumming_Array[index] }, true);

                if (success)
                {
                    rmShortHumming_Checker[index] = true;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Same as PlayRM_ShortHumming for the time-jump texts, whose arrays have two entries, so the
    /// index must be 0 or 1.
    /// </summary>
    public bool PlayRM_ShortTimeJump(int index)
    {
        bool success = false;
        if (canPlayRealityTexts)
        {
            if (!rmShortTimeJump_Checker[index])
            {
                success = GH.WrapperRef.GameHUDScript.CreateAndStartNH(new string[] { rmShortTimeJump_Array[index] }, new AudioSource[] { GH.SoundRef.VoiceRefRMHandler.ShortTimeJump_Array[index] }, true);

                if (success)
                {
                    rmShortTimeJump_Checker[index] = true;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Plays whenever the current ending is BE_REALITY. It has no checker, so repeated calls
    /// restart the text, and it checks neither theme flag. Unlike PlayBERedText, it passes no third
    /// argument.
    /// </summary>
    public void PlayBEWhiteText()
    {
        if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.BE_REALITY)
        {
            GH.WrapperRef.GameHUDScript.CreateAndStartNH(badEnding_Array[0], GH.SoundRef.VoiceRefRMHandler.BE_WhiteVoiceReturns_Array);
        }
    }

    /// <summary>
    /// Same ending check as PlayBEWhiteText, using slot 1 and BE_Monologue_Array, with true as the
    /// third argument.
    /// </summary>
    public void PlayBERedText()
    {
        if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.BE_REALITY)
        {
            GH.WrapperRef.GameHUDScript.CreateAndStartNH(badEnding_Array[1], GH.SoundRef.VoiceRefRMHandler.BE_Monologue_Array, true);
        }
    }

    //MUST RESET VARIABLES THAT SAVE, WORK LATE, WORK VERY VERY LATE, NEEDS
    public void ResetNarrationCheckers()
    {
        // Returns the handler to its start-of-run state. The theme flags are chosen again: reality
        // only when the theme is REALITY and SetNumOfPlaythroughsTo is not 0, and normal
        // otherwise. Unlike Start, it does not consult GetSetRealityOnStart.
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY && GH.SetNumOfPlaythroughsTo != 0) // changed System/REALITY theme check to SetNumOfPlays != 0
        {
            SetCanPlayNormalTexts(false);
            SetCanPlayRealityTexts(true);
        }
        else
        {
            SetCanPlayNormalTexts(true);
            SetCanPlayRealityTexts(false);
        }

        // The day-level flags are cleared so the morning, evening and first-entered texts can play
        // again.
        hasReadMorningIntro = false;
        hasPlayedEveningText = false;

        firstEnteredLRCheck = false;
        firstEnteredKCheck = false;
        firstEnteredBRCheck = false;
        firstEnteredHCheck = false;

        // A new list restores all four general slots for the random draw in PlayGeneralText.
        primGenAvailableNumbers = new List<int> { 0, 1, 2, 3 };

        // Zeroing both work-late values makes the next PlayWorkLate call play, since the counter
        // becomes 1 before the comparison.
        ResetWorkLateCounters();

        // Hunger at 0/0 and sleepy and dirty at 3/3 all satisfy counter >= max. The first call to
        // each need method after a reset therefore tries a text instead of counting.
        hungerCounter = 0;
        hungerCounterMax = 0;
        sleepyCounter = 3;
        sleepyCounterMax = 3;
        dirtyCounter = 3;
        dirtyCounterMax = 3;

        ResetChecker(ref depressionChecker_Array);
        ResetChecker(ref lonelinessChecker_Array);
        ResetChecker(ref phobiaChecker_Array);

        callDad_Checker = false;

        event_DropPlate_Checker = false;

        ResetChecker(ref workLateGeneralChecker_Array);
        ResetChecker(ref workLateGamesChecker_Array);
        ResetChecker(ref workLateChatChecker_Array);
        ResetChecker(ref workLateWatchTvChecker_Array);
        ResetChecker(ref workLateSleepChecker_Array);
        ResetChecker(ref workLateShowerChecker_Array);
        ResetChecker(ref workLatePrepFoodChecker_Array);
        ResetChecker(ref workLateEatChecker_Array);
        ResetChecker(ref workLateWindowLookChecker_Array);

        // The very-late groups are cleared through their own public method, which can also be
        // called on its own.
        ResetWorkVeryLateCheckers();

        ResetChecker(ref hungerChecker_Array);
        ResetChecker(ref sleepyChecker_Array);
        ResetChecker(ref dirtyChecker_Array);

        ResetChecker(ref windowBlueChecker_Array);
        ResetChecker(ref windowGreenChecker_Array);
        ResetChecker(ref windowOrangeChecker_Array);
        ResetChecker(ref windowPinkChecker_Array);
        ResetChecker(ref windowRedChecker_Array);
        ResetChecker(ref windowDayChecker_Array);
        ResetChecker(ref windowMorningChecker_Array);
        ResetChecker(ref windowNightChecker_Array);
        ResetChecker(ref windowRainChecker_Array);

        // The daily-choice flags are plain bools and are cleared one by one, which lets each
        // choice text play once more.
        dailyChoiceMon_Checker = false;
        dailyChoiceNum1_Checker = false;
        dailyChoiceNum2_Checker = false;
        dailyChoiceNum3_Checker = false;
        dailyChoiceNum4_Checker = false;
        dailyChoiceNum5_Checker = false;
        dailyChoiceThu_Checker = false;
        dailyChoiceFri_Checker = false;

        mfHigh_Checker = false;
        ResetChecker(ref mfIntroductionChecker_Array);
        ResetChecker(ref mfLowChecker_Array);
        mfTruePurpose_Checker = false;

        // The rm checkers are cleared as well, whichever theme was chosen above, so a later theme
        // switch starts with every reality text unplayed.
        ResetChecker(ref rmEvent_Checker);
        ResetChecker(ref rmKW_Checker);
        ResetChecker(ref rmMF_Checker);
        ResetChecker(ref rmDirty_Checker);
        ResetChecker(ref rmHungry_Checker);
        ResetChecker(ref rmTired_Checker);
        ResetChecker(ref rmPrimary_Checker);
        ResetChecker(ref rmShortHumming_Checker);
        ResetChecker(ref rmShortRoomJump_Checker);
        ResetChecker(ref rmShortTimeJump_Checker);
        ResetChecker(ref rmTrashyRoom_Checker);
    }

    /// <summary>
    /// Clears the five missed-day groups, so PlayWorkVeryLate and CheckIfAnyWorkVeryLateTextsRemain
    /// again treat every very-late text as unplayed.
    /// </summary>
    public void ResetWorkVeryLateCheckers()
    {
        ResetChecker(ref workVeryLate_0_MissedChecker_Array);
        ResetChecker(ref workVeryLate_1_MissedChecker_Array);
        ResetChecker(ref workVeryLate_2_MissedChecker_Array);
        ResetChecker(ref workVeryLate_3_MissedChecker_Array);
        ResetChecker(ref workVeryLate_4_MissedChecker_Array);
    }

    /// <summary>
    /// Writes only the elements, so the same array object is kept and any other reference to it
    /// sees the cleared values. An empty array is left as it is.
    /// </summary>
    private void ResetChecker(ref bool[] array)
    {
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = false;
        }
    }

    /// <summary>
    /// With both values at zero, the next PlayWorkLate call plays, because its increment brings the
    /// counter to 1, which is at least 0.
    /// </summary>
    public void ResetWorkLateCounters()
    {
        workLateCounter = 0;
        workLateCounterMax = 0;
    }

    //Used to update the WORK LATE GENERAL - 3rd text to reflect on the individual greetings
    public void UpdateWorkLateGeneral(RelationshipHandler.Relationships relation)
    {
        // Re-splits the _J, _A or _W asset into slot 2 of workLateGeneral_Array according to the
        // relationship; other values leave slot 2 unchanged. The checker entry is not touched, so
        // if slot 2 has already played this cycle, the new text waits until the group wraps or is
        // reset.
        if (relation == RelationshipHandler.Relationships.JENNY)
        {
            workLateGeneral_Array[2] = workLateGeneralV3_J_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }
        else if (relation == RelationshipHandler.Relationships.AMY)
        {
            workLateGeneral_Array[2] = workLateGeneralV3_A_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }
        else if (relation == RelationshipHandler.Relationships.WILL)
        {
            workLateGeneral_Array[2] = workLateGeneralV3_W_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// Does the same for slot 1 of the three-missed group, choosing the V2_J, V2_A or V2_W asset.
    /// The checker is again left as it is.
    /// </summary>
    public void UpdateWorkVeryLate(RelationshipHandler.Relationships relation)
    {
        if (relation == RelationshipHandler.Relationships.JENNY)
        {
            workVeryLate_3_Missed_Array[1] = workVeryLate_3_Missed_V2_J_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }
        else if (relation == RelationshipHandler.Relationships.AMY)
        {
            workVeryLate_3_Missed_Array[1] = workVeryLate_3_Missed_V2_A_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }
        else if (relation == RelationshipHandler.Relationships.WILL)
        {
            workVeryLate_3_Missed_Array[1] = workVeryLate_3_Missed_V2_W_TA.ToString().Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// Setting this flag does not change canPlayRealityTexts. Callers that switch themes set both
    /// flags, as Start and ResetNarrationCheckers do.
    /// </summary>
    public void SetCanPlayNormalTexts(bool enabled)
    {
        canPlayNormalTexts = enabled;
    }

    public bool GetCanPlayNormalTexts()
    {
        return canPlayNormalTexts;
    }

    public void SetCanPlayRealityTexts(bool enabled)
    {
        canPlayRealityTexts = enabled;
    }

    public bool GetCanPlayRealityTexts()
    {
        return canPlayRealityTexts;
    }
}
