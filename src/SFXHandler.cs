/*
 * Owns the game's sound-effect AudioSources and the one path most of them are played through.
 * Awake pulls each source out of an inspector-assigned SFXRefCollection by a fixed index into a
 * named field or array, and sets its base volume and, for some, its loop flag. Play methods hand a
 * source and its base volume to PlaySFX, which scales the volume by SoundHandlerRef.sfxVol, starts
 * the source now or after a delay, and records it in CurrentlyPlayingSFX. StopSFX stops a source
 * and drops its entry, and Update prunes entries whose source has finished. Random variants choose
 * among several sources, the Stop groups silence one area at once, and the spider methods play and
 * stop their sources directly without touching the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake indexes every collection with no null or length checks. Each SFXRefCollection field must
/// therefore be assigned, with at least as many entries as Awake reads, before this component
/// wakes. Otherwise Awake throws and the remaining fields stay unset.
/// </summary>
public class SFXHandler : MonoBehaviour
{
    #region Reference
    /// <summary>
    /// Supplies sfxVol, the global multiplier applied whenever a sound starts through PlaySFX or a
    /// brush-teeth volume change. Also supplies GH.CurrentRoom, which PlayDoorKnock reads to pick a
    /// knock. It must be set before any of these run.
    /// </summary>
    public SoundHandler SoundHandlerRef;
    #endregion

    #region SFX Collections
    /// <summary>
    /// AudioSource Collections
    /// </summary>
    public SFXRefCollection Clean_Col; //  0: CountertopClean_wBucket 1: FloorClean_wMop
    /// <summary>
    /// Awake forces loop on all three entries and gives each its own base volume. Of the three,
    /// only the game ambience is started by a method in this class.
    /// </summary>
    public SFXRefCollection ComputerAmb_Col; // 0: CompFan 1: CompTyping 2: CompGame
    public SFXRefCollection TVAmb_Col;  // 0: TimeForStrings 
    public SFXRefCollection Eat_Col; // 0: EatDinner 1: EatSandwich
    public SFXRefCollection PrepareFood_Col; // 0: PrepareDinner 1: PrepareDinnerCook 2: PrepareSandwich
    public SFXRefCollection Shower_Col; // 0: ShowerLoop 1: ShowerStart 2: ShowerEnd 3: ShowerCurtain 4: TakeOff_Clothes 5: PutOn_Clothes
    public SFXRefCollection BrushTeeth_Col; // 0: Loop 1: Spit 2: PickUp 3: PutDown
    public SFXRefCollection WashDishes_Col;  // 0: SpongeLoop 1: Drain
    public SFXRefCollection Toilet_Col;  // 0: Flush
    public SFXRefCollection WashHands_Col; // 0: Stop 1: Loop 2: Start
    public SFXRefCollection TakePills_Col;  // 0: TakePills
    public SFXRefCollection BE_Interactions_Col; // 0: TakePills (Overdose) 1: Shower
    /// <summary>
    /// Awake reads index 0 as the hungry cue and index 1 as the tired cue.
    /// </summary>
    public SFXRefCollection Needs_Col;
    public SFXRefCollection BE_LetterFP_Col; // 0: OpenOnDoorMat 1: Sliding 2: Unfold 3: PutAway
    public SFXRefCollection BE_LetterBox_Col; // 0: Drop 1: Grabbing
    /// <summary>
    /// Awake adopts this collection's whole array as the letter-tear set, so its length decides how
    /// many tear variants PlayBE_LetterFP_Tear chooses from.
    /// </summary>
    public SFXRefCollection BE_LetterTear_Col;
    public SFXRefCollection DC_TicTac_Col; // 0: Tac 1: Tic
    public SFXRefCollection DC_Type_Col; // 0: mTyping_0 1: mTyping_1 2: mTyping_2 3: mTyping_3 4: mTyping_4
    public SFXRefCollection ComputerSFX_Col; // 0: Pling 1: Chat 2: Notification
    public SFXRefCollection tvSFX_Col;  // 0: TV Switch 
    /// <summary>
    /// Awake also reads index 2 from this collection for mfAddMC, so it needs three entries.
    /// </summary>
    public SFXRefCollection UI_MentalFortitude_Col; // 0: MF Increase 1: MF Decrease
    public SFXRefCollection Depression_Col;  // 0: DropPlate
    public SFXRefCollection Phobia_Col;  // 0: Squish_1_left 1: Splat_2_left
    public SFXRefCollection Spider_Col;  // 0: Spider_IdleQuiet 1: Spider_IdleLoud 2: Spider_Walk
    public SFXRefCollection GE_Col;  // 0: Open Curtain 1: Answer Phone 2: Hang UP Phone 3: Ringing PHone
    /// <summary>
    /// Awake takes index 0 as the alarm and maps every later entry into bedMovement_Array shifted
    /// down by one, so bed_sit_up_0 becomes bedMovement_Array[0].
    /// </summary>
    public SFXRefCollection Bed_Col; // 0: Alarm Clock 1: bed_sit_up_0 2: bed_sit_up_1 3: bed_sit_up_2 4: bed_sit_up_3
    public SFXRefCollection FrontDoor_Col; // 0: Close Door 1: Open Door 2: BackRoom Knock 3: Hallway Knock 4: Kitchen Knock 5: LivingRoom Knock
    /// <summary>
    /// Awake also reads index 3 here for writeLetter, so four entries are needed.
    /// </summary>
    public SFXRefCollection UI_Col; // 0: Button Press 1: Count Time 2: Show Time
    public SFXRefCollection Footsteps_Col; // 0: FeetStep_1 1: FeetStep_2 2: FeetStep_3 3: FeetStep_4
    public SFXRefCollection WS_CompScreen_Col; // 0: ComputerScreen_ButtonPress
    /// <summary>
    /// PlayWriteDiary treats entries 0 to 8 as nine variants of one writing sound and lets only one
    /// of them play at a time.
    /// </summary>
    public SFXRefCollection WS_Diary_Col; // 0: Write1 1: Write2 2: Write3 3: Write4 4: Write5 5: Write6 6: Write7 7: Write8 8: WriteFlip
    public SFXRefCollection WS_MouseClicks_Col; // 0: MouseClicked_1: 1: MouseClicked_2 2: MouseClicked_3
    public SFXRefCollection WS_Pencil_Col; // 0: PencilScrambles_1 1: PencilScrambles_2 2: PencilScrambles_3 3: PencilScrambles_4
    public SFXRefCollection WS_FoodStick_Col; // 0: PostItScrambles_1 1: PostItScrambles_2 2: PostItScrambles_3 3: PostItSCrambles_4
    public SFXRefCollection WS_LeaveWork_Col; // 0: LeaveWork
    public SFXRefCollection WS_PostIt_PickUp_Col; // 0: Sticky_Items_Pickup_1 1: Sticky_Items_Pickup_2 2: Sticky_Items_Pickup_3
    public SFXRefCollection WS_PostIt_PutDown_Col; // 0: Sticky_Items_PutDown_1 1: Sticky_Items_PutDown_2 2: Sticky_Items_PutDown_3

    /// <summary>
    /// Current Effects
    /// </summary>
    public List<SFXSummary> CurrentlyPlayingSFX;
    #endregion

    #region SFX Sources

    AudioSource needsHungry;
    /// <summary>
    /// Base volume fields like this one hold the level at full sfxVol. PlaySFX multiplies them by
    /// SoundHandlerRef.sfxVol each time the sound starts.
    /// </summary>
    float needsHungryVolume = 1f;
    AudioSource needsTired;
    float needsTiredVolume = 1f;

    /// <summary>
    /// Public, but Awake overwrites it with UI_Col entry 0, so an inspector assignment here does
    /// not survive.
    /// </summary>
    public AudioSource buttonPress;
    public float buttonPressVolume = 0.2f;
    public AudioSource showTime;
    public float showTimeVolume = 0.5f;

    #region Computer
    /// <summary>
    /// Awake fills slot i from DC_Type_Col entry i for every entry that collection has.
    /// PlayRandomTypeSFX then draws over all five slots.
    /// </summary>
    protected AudioSource[] arrayOfTypeSFX = new AudioSource[5];
    protected float typeVolume = 0.6f;
    /// <summary>
    /// tic and tac share ticTacVolume. Awake maps tic to DC_TicTac_Col index 1 and tac to index 0.
    /// </summary>
    public AudioSource tic;
    public float ticTacVolume = 0.6f;
    public AudioSource tac;

    public AudioSource countTime;
    public float countTimeVolume = 0.17f;
    public AudioSource writeLetter;
    float writeLetterVolume = 0.6f;
    #endregion

    #region Mental Fortitude
    AudioSource mfIncrease;
    float mfIncreaseVolume = 1f;
    AudioSource mfDecrease;
    float mfDecreaseVolume = 1f;
    AudioSource mfAddMC;
    float mfAddMCVolume = 1f;
    #endregion

    #region Front Door
    public AudioSource knockBR;
    public float knockBRVolume = 1f;
    public AudioSource knockH;
    public float knockHVolume = 1f;
    public AudioSource knockK;
    public float knockKVolume = 1f;
    public AudioSource knockLR;
    public float knockLRVolume = 1f;

    #endregion

    #region GroundFloor_Exit
    public AudioSource GE_Curtain;
    public float GE_CurtainVolume = 0.4f;
    public AudioSource GE_PhoneRing;
    public float GE_PhoneRingVolume = 0.7f;
    public AudioSource GE_PhoneAnswer;
    public float GE_PhoneAnswerVolume = 0.7f;
    public AudioSource GE_PhoneHangUp;
    public float GE_PhoneHangUpVolume = 0.7f;
    #endregion

    #region BadEnd Cutscenes
    public AudioSource BE_Shower;
    public float BE_ShowerVolume = 1f;
    public AudioSource BE_TakeOverdose;
    public float BE_TakeOverdoseVolume = 1f;

    public AudioSource BE_Letter_Drop;
    float BE_Letter_DropVolume = 1f;
    public AudioSource BE_Letter_PickUp;
    float BE_Letter_PickUpVolume = 1f;

    public AudioSource BE_LetterFP_PickUp;
    float BE_LetterFP_PickUpVolume = 0.7f;
    public AudioSource BE_LetterFP_Open;
    float BE_LetterFP_OpenVolume = 0.7f;
    public AudioSource BE_LetterFP_Unfold;
    float BE_LetterFP_UnfoldVolume = 0.7f;
    public AudioSource BE_LetterFP_PutAway;
    float BE_LetterFP_PutAwayVolume = 1f;
    /// <summary>
    /// Awake replaces this five-slot array with BE_LetterTear_Col's own array. The length
    /// PlayBE_LetterFP_Tear uses is therefore that collection's length, and both references point
    /// at the same sources.
    /// </summary>
    public AudioSource[] BE_LetterFP_Tear_Array = new AudioSource[5];
    float BE_LetterFP_TearVolume = 1f;
    #endregion

    #region Workbench - Computer Screen
    public AudioSource writeDiary_0;
    public AudioSource writeDiary_1;
    public AudioSource writeDiary_2;
    public AudioSource writeDiary_3;
    public AudioSource writeDiary_4;
    public AudioSource writeDiary_5;
    public AudioSource writeDiary_6;
    public AudioSource writeDiary_7;
    public AudioSource writeDiary_8;
    /// <summary>
    /// One base volume shared by all nine diary variants.
    /// </summary>
    public float writeDiaryVolume = 1f;

    AudioSource postIt_PickUp_0;
    AudioSource postIt_PickUp_1;
    AudioSource postIt_PickUp_2;

    AudioSource postIt_PutDown_0;
    AudioSource postIt_PutDown_1;
    AudioSource postIt_PutDown_2;

    /// <summary>
    /// Base volumes for the three pick-up and the three put-down post-it variants, respectively.
    /// </summary>
    float postIt_PickUpVolume = 1.0f;
    float postIt_PutDownVolume = 1.0f;

    public AudioSource compScreenButton;
    public float compScreenButtonVolume = 1f;

    public AudioSource clickedMouse1;
    public AudioSource clickedMouse2;
    public AudioSource clickedMouse3;
    public float clickedMouseVolume = 1f;

    /// <summary>
    /// Fixed at four slots. Awake copies entries 0 to 3 of WS_Pencil_Col, so that collection needs
    /// at least four, and any further entries are not picked by this class.
    /// </summary>
    protected AudioSource[] arrayOfPencilScrambles = new AudioSource[4];
    protected float pencilScrambleVolume = 1;
    /// <summary>
    /// Same scheme as the pencil array, filled from WS_FoodStick_Col entries 0 to 3.
    /// </summary>
    protected AudioSource[] arrayOfFoodStickScrambles = new AudioSource[4];
    protected float foodStickScrambleVolume = 1f;
    AudioSource leaveWork;
    float leaveWorkVolume = 1f;
    #endregion

    #region Living Room
    public AudioSource compFanAmb;
    public float compFanVolume = 0.05f;
    public AudioSource compTypingAmb;
    public float compTypingVolume = 0.2f;
    AudioSource compGameAmb;
    float compGameVolume = 0.13f;
    AudioSource compOn;
    float compOnVolume = 0.8f;
    AudioSource compChatPing;
    float compChatPingVolume = 1f;

    public AudioSource tvStringMusicAmb;
    public float tvStringMusicVolume = 0.1f;
    AudioSource tvOnOff;
    float tvOnOffVolume = 1f;

    public AudioSource morningAlarm;
    public float morningAlarmVolume = 0.2f;
    /// <summary>
    /// Five slots, filled in Awake from Bed_Col entries 1 onward. With Bed_Col holding five
    /// entries, only slots 0 to 3 get a source and slot 4 stays null, which is why
    /// StopLivingRoomSFX skips nulls.
    /// </summary>
    AudioSource[] bedMovement_Array = new AudioSource[5];
    float bedMovementVolume = 0.55f;
    #endregion

    #region Hallway
    public AudioSource openDoor;
    public float openDoorVolume = 0.35f;
    public AudioSource closeDoor;
    public float closeDoorVolume = 0.3f;
    #endregion

    #region Kitchen
    public AudioSource eatDinnerAmb;
    public float eatDinnerVolume = 0.7f;
    public AudioSource eatSandwichAmb;
    public float eatSandwichVolume = 0.9f;
    public AudioSource cleanFloorAmb;
    public float cleanFloorVolume = 0.7f;
    public AudioSource cleanCounterOrTableAmb;
    public float cleanCounterOrTableVolume = 0.3f;
    public AudioSource washDishes;
    public float washDishesVolume = 0.3f;
    public AudioSource washDishesDrain;
    public float washDishesDrainVolume = 0.3f;
    public AudioSource prepareDinnerAmb;
    public float prepareDinnerVolume = 0.5f;
    public AudioSource prepareDinnerCookAmb;
    public float prepareDinnerCookVolume = 0.5f;
    public AudioSource prepareSandwichAmb;
    public float prepareSandwichVolume = 0.5f;

    #endregion

    #region Bath Room
    public AudioSource showerStart;
    public float showerStartVolume = 0.8f;
    public AudioSource showerEnd;
    public float showerEndVolume = 0.8f;
    public AudioSource showerLoopAmb;
    public float showerLoopVolume = 0.8f;
    public AudioSource showerCurtain;
    public float showerCurtainVolume = 1f;
    AudioSource showerTakeOffClothes;
    float showerTakeOffClothesVolume = 0.3f;
    AudioSource showerTakeOnClothes;
    float showerTakeOnClothesVolume = 0.3f;
    AudioSource brushTeethLoop;
    float brushTeethLoopVolume = 0.6f;
    AudioSource brushTeethSpit;
    float brushTeethSpitVolume = 1f;
    AudioSource brushTeethPickUp;
    float brushTeethPickUpVolume = 1f;
    AudioSource brushTeethPutDown;
    float brushTeethPutDownVolume = 1f;
    AudioSource takePills;
    float takePillsVolume = 1f;
    public AudioSource toiletFlush;
    public float toiletFlushVolume = 0.3f;
    public AudioSource washHandsStart;
    public float washHandsStartVolume = 0.3f;
    public AudioSource washHandsLoop;
    public float washHandsLoopVolume = 0.3f;
    public AudioSource washHandsStop;
    public float washHandsStopVolume = 0.3f;
    #endregion

    #region Footsteps
    /// <summary>
    /// Awake replaces this with Footsteps_Col's own array, so the footstep count follows that
    /// collection.
    /// </summary>
    public AudioSource[] arrayOfFootsteps;
    public float footstepsVolume = 0.4f;
    #endregion

    #region Events
    /// <summary>
    /// spiderSplash and spiderCrush are the two kill sounds PlayKillSpiderSFX chooses between.
    /// Awake maps splash to Phobia_Col index 1 and crush to index 0.
    /// </summary>
    public AudioSource spiderSplash;
    public float spiderSplashVolume = 0.5f;
    public AudioSource spiderCrush;
    public float spiderCrushVolume = 0.5f;
    public AudioSource spiderIdleCalm;
    public float spiderIdleCalmVolume = 1f;
    public AudioSource spiderIdleLoud;
    public float spiderIdleLoudVolume = 1f;
    public AudioSource spiderMove;
    public float spiderMoveVolume = 1f;

    public AudioSource dropPlate;
    public float dropPlateVolume = 0.4f;
    #endregion

    #endregion

    #region UI Methods
    /// <summary>
    /// Unity runs Awake before any Start, so play methods called from other components' Start find
    /// their sources resolved. Each block takes a source from a collection by its fixed index,
    /// stores it, and writes its base volume. That volume is replaced by the scaled value on every
    /// PlaySFX call.
    /// </summary>
    void Awake()
    {
        // Created here rather than at declaration. PlaySFX adds to this list, so nothing may be
        // played through PlaySFX before Awake has run.
        CurrentlyPlayingSFX = new List<SFXSummary>();

        needsHungry = Needs_Col.SFXCollection[0];
        needsHungry.volume = needsHungryVolume;
        needsTired = Needs_Col.SFXCollection[1];
        needsTired.volume = needsTiredVolume;

        buttonPress = UI_Col.SFXCollection[0];
        buttonPress.volume = buttonPressVolume;
        // Lets the button-press sound play while AudioListener.pause is set.
        buttonPress.ignoreListenerPause = true;

        showTime = UI_Col.SFXCollection[2];
        showTime.volume = showTimeVolume;

        // Copies as many entries as DC_Type_Col holds into the five-slot arrayOfTypeSFX. With five
        // entries, slots 0 to 4 are filled one to one.
        for (int i = 0; i < DC_Type_Col.SFXCollection.Length; i++)
        {
            arrayOfTypeSFX[i] = DC_Type_Col.SFXCollection[i];
            arrayOfTypeSFX[i].volume = typeVolume;
        }
        tic = DC_TicTac_Col.SFXCollection[1];
        tic.volume = ticTacVolume;
        tac = DC_TicTac_Col.SFXCollection[0];
        tac.volume = ticTacVolume;

        #region Mental Fortitude
        mfIncrease = UI_MentalFortitude_Col.SFXCollection[0];
        mfIncrease.volume = mfIncreaseVolume;

        mfDecrease = UI_MentalFortitude_Col.SFXCollection[1];
        mfDecrease.volume = mfDecreaseVolume;

        // Index 2 is the add-MC cue, which PlayUI_MFAddMC plays after a one-second delay.
        mfAddMC = UI_MentalFortitude_Col.SFXCollection[2];
        mfAddMC.volume = mfAddMCVolume;
        #endregion

        countTime = UI_Col.SFXCollection[1];
        countTime.volume = countTimeVolume;

        writeLetter = UI_Col.SFXCollection[3];
        writeLetter.volume = writeLetterVolume;

        #region Living Room
        morningAlarm = Bed_Col.SFXCollection[0];
        morningAlarm.volume = morningAlarmVolume;
        // Starts at 1 because entry 0 is the alarm. The i - 1 shifts the rest down; for example,
        // Bed_Col[3] goes to bedMovement_Array[2].
        for (int i = 1; i < Bed_Col.SFXCollection.Length; i++)
        {
            bedMovement_Array[i - 1] = Bed_Col.SFXCollection[i];
            bedMovement_Array[i - 1].volume = bedMovementVolume;
        }
        #endregion

        #region Hallway
        // The knock sources are indices 2 to 5. Indices 0 and 1, the close and open door sounds,
        // are assigned later in the second Hallway block.
        knockBR = FrontDoor_Col.SFXCollection[2];
        knockBR.volume = knockBRVolume;

        knockH = FrontDoor_Col.SFXCollection[3];
        knockH.volume = knockHVolume;

        knockK = FrontDoor_Col.SFXCollection[4];
        knockK.volume = knockKVolume;

        knockLR = FrontDoor_Col.SFXCollection[5];
        knockLR.volume = knockLRVolume;
        #endregion

        #region GroundFloor_End
        GE_Curtain = GE_Col.SFXCollection[0];
        // loop is cleared explicitly for these one-shot sounds, so they end on their own and
        // Update can prune them.
        GE_Curtain.loop = false;
        GE_Curtain.volume = GE_CurtainVolume;

        GE_PhoneRing = GE_Col.SFXCollection[3];
        GE_PhoneRing.loop = false;
        GE_PhoneRing.volume = GE_PhoneRingVolume;

        GE_PhoneAnswer = GE_Col.SFXCollection[1];
        GE_PhoneAnswer.loop = false;
        GE_PhoneAnswer.volume = GE_PhoneAnswerVolume;

        GE_PhoneHangUp = GE_Col.SFXCollection[2];
        GE_PhoneHangUp.loop = false;
        GE_PhoneHangUp.volume = GE_PhoneHangUpVolume;
        #endregion

        #region Bad Ending Cutscenes
        BE_TakeOverdose = BE_Interactions_Col.SFXCollection[0];
        BE_TakeOverdose.volume = BE_TakeOverdoseVolume;
        BE_Shower = BE_Interactions_Col.SFXCollection[1];
        BE_Shower.volume = BE_ShowerVolume;

        BE_Letter_Drop = BE_LetterBox_Col.SFXCollection[0];
        BE_Letter_Drop.volume = BE_Letter_DropVolume;
        BE_Letter_PickUp = BE_LetterBox_Col.SFXCollection[1];
        BE_Letter_PickUp.volume = BE_Letter_PickUpVolume;

        BE_LetterFP_Open = BE_LetterFP_Col.SFXCollection[0];
        BE_LetterFP_Open.volume = BE_LetterFP_PickUpVolume;
        BE_LetterFP_PickUp = BE_LetterFP_Col.SFXCollection[1];
        BE_LetterFP_PickUp.volume = BE_LetterFP_PickUpVolume;
        BE_LetterFP_Unfold = BE_LetterFP_Col.SFXCollection[2];
        BE_LetterFP_Unfold.volume = BE_LetterFP_UnfoldVolume;
        BE_LetterFP_PutAway = BE_LetterFP_Col.SFXCollection[3];
        BE_LetterFP_PutAway.volume = BE_LetterFP_PutAwayVolume;

        // Takes the collection's array itself, not a copy, so the volume loop below writes to the
        // collection's own sources.
        BE_LetterFP_Tear_Array = BE_LetterTear_Col.SFXCollection;
        for(int i = 0; i < BE_LetterFP_Tear_Array.Length; i++)
        {
            BE_LetterFP_Tear_Array[i].volume = BE_LetterFP_TearVolume;
        }

        #endregion

        #region Werkstatt
        // The nine diary variants are assigned one by one so that PlayWriteDiary and
        // StopWorkspaceSFX can address each by its field.
        writeDiary_0 = WS_Diary_Col.SFXCollection[0];
        writeDiary_0.volume = writeDiaryVolume;
        writeDiary_1 = WS_Diary_Col.SFXCollection[1];
        writeDiary_1.volume = writeDiaryVolume;
        writeDiary_2 = WS_Diary_Col.SFXCollection[2];
        writeDiary_2.volume = writeDiaryVolume;
        writeDiary_3 = WS_Diary_Col.SFXCollection[3];
        writeDiary_3.volume = writeDiaryVolume;
        writeDiary_4 = WS_Diary_Col.SFXCollection[4];
        writeDiary_4.volume = writeDiaryVolume;
        writeDiary_5 = WS_Diary_Col.SFXCollection[5];
        writeDiary_5.volume = writeDiaryVolume;
        writeDiary_6 = WS_Diary_Col.SFXCollection[6];
        writeDiary_6.volume = writeDiaryVolume;
        writeDiary_7 = WS_Diary_Col.SFXCollection[7];
        writeDiary_7.volume = writeDiaryVolume;
        writeDiary_8 = WS_Diary_Col.SFXCollection[8];
        writeDiary_8.volume = writeDiaryVolume;

        compScreenButton = WS_CompScreen_Col.SFXCollection[0];
        compScreenButton.volume = compScreenButtonVolume;

        clickedMouse1 = WS_MouseClicks_Col.SFXCollection[0];
        clickedMouse1.volume = clickedMouseVolume;
        clickedMouse2 = WS_MouseClicks_Col.SFXCollection[1];
        clickedMouse2.volume = clickedMouseVolume;
        clickedMouse3 = WS_MouseClicks_Col.SFXCollection[2];
        clickedMouse3.volume = clickedMouseVolume;

        // The loop bound is the four-slot array, not the collection, so only entries 0 to 3 are
        // copied.
        for (int i = 0; i < arrayOfPencilScrambles.Length; i++)
        {
            arrayOfPencilScrambles[i] = WS_Pencil_Col.SFXCollection[i];
            arrayOfPencilScrambles[i].volume = pencilScrambleVolume;
        }
        for (int i = 0; i < arrayOfFoodStickScrambles.Length; i++)
        {
            arrayOfFoodStickScrambles[i] = WS_FoodStick_Col.SFXCollection[i];
            arrayOfFoodStickScrambles[i].volume = foodStickScrambleVolume;
        }

        // Three pick-up and three put-down variants, chosen at random by PlayPickUpPostIt and
        // PlayPutDownPostIt.
        postIt_PickUp_0 = WS_PostIt_PickUp_Col.SFXCollection[0];
        postIt_PickUp_0.volume = postIt_PickUpVolume;
        postIt_PickUp_1 = WS_PostIt_PickUp_Col.SFXCollection[1];
        postIt_PickUp_1.volume = postIt_PickUpVolume;
        postIt_PickUp_2 = WS_PostIt_PickUp_Col.SFXCollection[2];
        postIt_PickUp_2.volume = postIt_PickUpVolume;

        postIt_PutDown_0 = WS_PostIt_PutDown_Col.SFXCollection[0];
        postIt_PutDown_0.volume = postIt_PutDownVolume;
        postIt_PutDown_1 = WS_PostIt_PutDown_Col.SFXCollection[1];
        postIt_PutDown_1.volume = postIt_PutDownVolume;
        postIt_PutDown_2 = WS_PostIt_PutDown_Col.SFXCollection[2];
        postIt_PutDown_2.volume = postIt_PutDownVolume;

        leaveWork = WS_LeaveWork_Col.SFXCollection[0];
        leaveWork.volume = leaveWorkVolume;
        #endregion

        #region Footsteps
        // Shares the collection's array. The loop gives every footstep variant the same volume.
        arrayOfFootsteps = Footsteps_Col.SFXCollection;
        for (int i = 0; i < arrayOfFootsteps.Length; i++)
        {
            arrayOfFootsteps[i].volume = footstepsVolume;
        }
        #endregion

        #region Living Room 
        compFanAmb = ComputerAmb_Col.SFXCollection[0];
        // loop is forced on for these ambiences, so they run until a Stop call ends them. While
        // they loop, their CurrentlyPlayingSFX entries stay in the list.
        compFanAmb.loop = true;
        compFanAmb.volume = compFanVolume;
        compTypingAmb = ComputerAmb_Col.SFXCollection[1];
        compTypingAmb.loop = true;
        compTypingAmb.volume = compTypingVolume;
        compGameAmb = ComputerAmb_Col.SFXCollection[2];
        compGameAmb.loop = true;
        compGameAmb.volume = compGameVolume;
        compOn = ComputerSFX_Col.SFXCollection[0];
        compOn.volume = compOnVolume;
        compChatPing = ComputerSFX_Col.SFXCollection[1];
        compChatPing.volume = compChatPingVolume;

        tvStringMusicAmb = TVAmb_Col.SFXCollection[0];
        tvStringMusicAmb.loop = true;
        tvStringMusicAmb.volume = tvStringMusicVolume;
        tvOnOff = tvSFX_Col.SFXCollection[0];
        tvOnOff.volume = tvOnOffVolume;
        #endregion
        #region Kitchen
        eatDinnerAmb = Eat_Col.SFXCollection[0];
        eatDinnerAmb.loop = true;
        eatDinnerAmb.volume = eatDinnerVolume;
        eatSandwichAmb = Eat_Col.SFXCollection[1];
        eatSandwichAmb.loop = true;
        eatSandwichAmb.volume = eatSandwichVolume;
        prepareSandwichAmb = PrepareFood_Col.SFXCollection[2];
        prepareSandwichAmb.loop = true;
        prepareSandwichAmb.volume = prepareSandwichVolume;
        prepareDinnerAmb = PrepareFood_Col.SFXCollection[0];
        prepareDinnerAmb.loop = true;
        prepareDinnerAmb.volume = prepareDinnerVolume;
        prepareDinnerCookAmb = PrepareFood_Col.SFXCollection[1];
        prepareDinnerCookAmb.loop = true;
        prepareDinnerCookAmb.volume = prepareDinnerCookVolume;
        cleanFloorAmb = Clean_Col.SFXCollection[1];
        cleanFloorAmb.loop = true;
        cleanFloorAmb.volume = cleanFloorVolume;
        cleanCounterOrTableAmb = Clean_Col.SFXCollection[0];
        cleanCounterOrTableAmb.loop = true;
        cleanCounterOrTableAmb.volume = cleanCounterOrTableVolume;
        washDishes = WashDishes_Col.SFXCollection[0];
        // Dish washing and draining are set not to loop, unlike the other kitchen sounds in this
        // block.
        washDishes.loop = false;
        washDishes.volume = washDishesVolume;
        washDishesDrain = WashDishes_Col.SFXCollection[1];
        washDishesDrain.loop = false;
        washDishesDrain.volume = washDishesDrainVolume;
        #endregion
        #region Hallway
        openDoor = FrontDoor_Col.SFXCollection[1];
        openDoor.volume = openDoorVolume;
        closeDoor = FrontDoor_Col.SFXCollection[0];
        closeDoor.volume = closeDoorVolume;
        #endregion        
        #region Bath Room
        showerStart = Shower_Col.SFXCollection[1];
        showerStart.volume = showerStartVolume;
        showerEnd = Shower_Col.SFXCollection[2];
        showerEnd.volume = showerEndVolume;
        showerLoopAmb = Shower_Col.SFXCollection[0];
        // Only the shower loop is forced to loop. Start, end, curtain and clothes keep whatever
        // loop setting their source already has.
        showerLoopAmb.loop = true;
        showerLoopAmb.volume = showerLoopVolume;
        showerCurtain = Shower_Col.SFXCollection[3];
        showerCurtain.volume = showerCurtainVolume;
        showerTakeOffClothes = Shower_Col.SFXCollection[4];
        showerTakeOffClothes.volume = showerTakeOffClothesVolume;
        showerTakeOnClothes = Shower_Col.SFXCollection[5];
        showerTakeOnClothes.volume = showerTakeOnClothesVolume;
        brushTeethLoop = BrushTeeth_Col.SFXCollection[0];
        brushTeethLoop.volume = brushTeethLoopVolume;
        brushTeethSpit = BrushTeeth_Col.SFXCollection[1];
        brushTeethSpit.volume = brushTeethSpitVolume;
        brushTeethPickUp = BrushTeeth_Col.SFXCollection[2];
        brushTeethPickUp.volume = brushTeethPickUpVolume;
        brushTeethPutDown = BrushTeeth_Col.SFXCollection[3];
        brushTeethPutDown.volume = brushTeethPutDownVolume;
        takePills = TakePills_Col.SFXCollection[0];
        takePills.volume = takePillsVolume;
        toiletFlush = Toilet_Col.SFXCollection[0];
        toiletFlush.volume = toiletFlushVolume;
        // WashHands_Col stores stop, loop and start at indices 0, 1 and 2, so the indices here run
        // backwards.
        washHandsStart = WashHands_Col.SFXCollection[2];
        washHandsStart.volume = washHandsStartVolume;
        washHandsLoop = WashHands_Col.SFXCollection[1];
        washHandsLoop.volume = washHandsLoopVolume;
        washHandsStop = WashHands_Col.SFXCollection[0];
        washHandsStop.volume = washHandsStopVolume;
        #endregion        
        #region Events
        // Phobia_Col index 1 is the splash and index 0 is the crush.
        spiderSplash = Phobia_Col.SFXCollection[1];
        spiderSplash.volume = spiderSplashVolume;
        spiderCrush = Phobia_Col.SFXCollection[0];
        spiderCrush.volume = spiderCrushVolume;
        spiderIdleCalm = Spider_Col.SFXCollection[0];
        // The three spider ambiences loop. Their play methods below call Play directly, so they
        // run at this Awake volume rather than one scaled by sfxVol.
        spiderIdleCalm.loop = true;
        spiderIdleCalm.volume = spiderIdleCalmVolume;
        spiderIdleLoud = Spider_Col.SFXCollection[1];
        spiderIdleLoud.loop = true;
        spiderIdleLoud.volume = spiderIdleLoudVolume;
        spiderMove = Spider_Col.SFXCollection[2];
        spiderMove.loop = true;
        spiderMove.volume = spiderMoveVolume;
        dropPlate = Depression_Col.SFXCollection[0];
        dropPlate.loop = false;
        dropPlate.volume = dropPlateVolume;
        #endregion
    }
    /// <summary>
    /// Keeps CurrentlyPlayingSFX limited to sources still sounding. Each frame, any entry whose
    /// source reports not playing is removed.
    /// </summary>
    private void Update()
    {
        if(CurrentlyPlayingSFX != null && CurrentlyPlayingSFX.Capacity > 0)
        {
            // Iterates over a ToArray copy, because removing from the list while enumerating the
            // list itself would throw.
            foreach(SFXSummary targetSFX in CurrentlyPlayingSFX.ToArray())
            {
                if(!targetSFX.source.isPlaying)
                {
                    CurrentlyPlayingSFX.Remove(targetSFX);
                }
            }
        }
    }
    /// <summary>
    /// The central play path: maxVol is the base level and delay is in seconds. Each call adds a
    /// new entry, even for a source already listed, so repeated plays of one source leave several
    /// entries until Update or StopSFX clears them.
    /// </summary>
    public void PlaySFX(AudioSource source, float maxVol, float delay = 0)
    {
        // Volume is set before playing so the scaled level applies from the start. For example,
        // maxVol 0.4 with sfxVol 0.5 gives 0.2.
        source.volume = maxVol * SoundHandlerRef.sfxVol;
        // A delay of zero or below plays at once. A positive delay, such as 0.8 for the overdose
        // sound, defers the start by that many seconds.
        if(delay > 0)
        {
            source.PlayDelayed(delay);
        }
        else
        {
            source.Play();
        }

        // The entry keeps the unscaled maxVol next to the source. The base level can thus be read
        // from the list while the source's own volume holds the scaled value.
        SFXSummary newSfx = new SFXSummary();
        newSfx.source = source;
        newSfx.maxVol = maxVol;
        CurrentlyPlayingSFX.Add(newSfx);
    }
    /// <summary>
    /// Does nothing for a source that is not playing. Its entry, if any, is then left for Update to
    /// remove.
    /// </summary>
    public void StopSFX(AudioSource source)
    {
        if(source.isPlaying)
        {
            source.Stop();

            // Removes only the first entry that matches this source. Breaking right after Remove
            // keeps the foreach from continuing over the changed list, which would throw. Any
            // other entries for the same source are pruned by Update once it has stopped.
            foreach(SFXSummary sfx in CurrentlyPlayingSFX)
            {
                if(sfx.source == source)
                {
                    CurrentlyPlayingSFX.Remove(sfx);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Changes pitch only; the volume and the list are untouched.
    /// </summary>
    public void SetPitch(AudioSource source, float newPitch)
    {
        source.pitch = newPitch;
    }

    public void PlayUI_MFIncrease()
    {
        PlaySFX(mfIncrease, mfIncreaseVolume, 0);
    }
    public void PlayUI_MFDecrease()
    {
        PlaySFX(mfDecrease, mfDecreaseVolume, 0);
    }
    /// <summary>
    /// Unlike the other two mental-fortitude cues, this one starts one second after the call.
    /// </summary>
    public void PlayUI_MFAddMC()
    {
        PlaySFX(mfAddMC, mfAddMCVolume, 1f);
    }

    public void PlayNeedsHungry()
    {
        PlaySFX(needsHungry, needsHungryVolume, 0);
    }
    public void PlayNeedsTired()
    {
        PlaySFX(needsTired, needsTiredVolume, 0);
    }
    /// <summary>
    /// Only the tired cue has a stop method; the hungry cue plays to its end.
    /// </summary>
    public void StopNeedsTired()
    {
        StopSFX(needsTired);
    }
    #endregion

    #region BadEnd
    public void PlayBE_Shower()
    {
        PlaySFX(BE_Shower, BE_ShowerVolume, 0);
    }
    public void PlayBE_TakeOverdose()
    {
        // The overdose sound starts 0.8 seconds after the call.
        PlaySFX(BE_TakeOverdose, BE_TakeOverdoseVolume, 0.8f);
    }

    public void PlayBE_Letter_Drop()
    {
        PlaySFX(BE_Letter_Drop, BE_Letter_DropVolume, 0f);
    }

    public void PlayBE_Letter_PickUp()
    {
        // Pick-up is delayed by one second, so calling drop and then pick-up together spaces them
        // by that second.
        PlaySFX(BE_Letter_PickUp, BE_Letter_PickUpVolume, 1f);
    }

    public void PlayBE_LetterFP_PickUp()
    {
        PlaySFX(BE_LetterFP_PickUp, BE_LetterFP_PickUpVolume, 0f);
    }

    public void PlayBE_LetterFP_Open()
    {
        PlaySFX(BE_LetterFP_Open, BE_LetterFP_OpenVolume, 0f);
    }
    public void PlayBE_LetterFP_Unfold()
    {
        PlaySFX(BE_LetterFP_Unfold, BE_LetterFP_UnfoldVolume, 0f);
    }
    public void PlayBE_LetterFP_PutAway()
    {
        PlaySFX(BE_LetterFP_PutAway, BE_LetterFP_PutAwayVolume, 0f);
    }
    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to Length -
    /// 1; with five tear sources, that is 0 to 4.
    /// </summary>
    public void PlayBE_LetterFP_Tear()
    {
        int targetSFX = Random.Range(0, BE_LetterFP_Tear_Array.Length);
        PlaySFX(BE_LetterFP_Tear_Array[targetSFX], BE_LetterFP_TearVolume, 0f);
    }
    #endregion

    #region BathRoom
    public void PlayTakeOffClothes()
    {
        PlaySFX(showerTakeOffClothes, showerTakeOffClothesVolume, 0);
    }
    public void PlayTakeOnClothes()
    {
        PlaySFX(showerTakeOnClothes, showerTakeOnClothesVolume, 0);
    }

    /// <summary>
    /// Resets pitch to normal on each call but starts the loop only if it is silent. Calling it
    /// during playback therefore neither restarts the sound nor restores a lowered volume.
    /// </summary>
    public void PlayBrushTeethLoop()
    {
        brushTeethLoop.pitch = 1f;
        if (!brushTeethLoop.isPlaying)
        {
            PlaySFX(brushTeethLoop, brushTeethLoopVolume, 0);
        }
    }
    /// <summary>
    /// Starts the loop if needed, then drops pitch to 0.7 and volume by 0.2 × sfxVol. With sfxVol
    /// 1, the first call takes the volume from 0.6 to 0.4. Each further call lowers it by another
    /// 0.2, since nothing here restores it first.
    /// </summary>
    public void BrushTeethLoopSlowDown()
    {
        if (!brushTeethLoop.isPlaying)
        {
            PlaySFX(brushTeethLoop, brushTeethLoopVolume, 0);
        }
        brushTeethLoop.pitch = 0.7f;
        brushTeethLoop.volume -= 0.2f * SoundHandlerRef.sfxVol;
    }
    /// <summary>
    /// Undoes BrushTeethLoopSlowDown by setting pitch to 1 and the volume back to the full scaled
    /// base, brushTeethLoopVolume × sfxVol.
    /// </summary>
    public void BrushTeethLoopNormalize()
    {
        if (!brushTeethLoop.isPlaying)
        {
            PlaySFX(brushTeethLoop, brushTeethLoopVolume, 0);
        }
        brushTeethLoop.pitch = 1f;
        brushTeethLoop.volume = brushTeethLoopVolume * SoundHandlerRef.sfxVol;
    }
    public void StopBrushTeethLoop()
    {
        StopSFX(brushTeethLoop);
    }
    public void PlayBrushTeethSpit()
    {
        PlaySFX(brushTeethSpit, brushTeethSpitVolume, 0);
    }
    public void PlayBrushTeethPickUp()
    {
        PlaySFX(brushTeethPickUp, brushTeethPickUpVolume, 0);
    }
    public void PlayBrushTeethPutDown()
    {
        PlaySFX(brushTeethPutDown, brushTeethPutDownVolume, 0);
    }
    public void PlayTakePills()
    {
        PlaySFX(takePills, takePillsVolume, 0);
    }
    #endregion

    #region Living Room

    /// <summary>
    /// index selects a bedMovement_Array slot from 0 to 4. The slots are Bed_Col entries shifted
    /// down by one, so index 0 plays Bed_Col entry 1.
    /// </summary>
    public void PlayBedSFX(int index)
    {
        PlaySFX(bedMovement_Array[index], bedMovementVolume, 0);
    }

    public void PlayAlarmClock()
    {
        PlaySFX(morningAlarm, morningAlarmVolume, 0);
    }

    public void PlayCompOn()
    {
        PlaySFX(compOn, compOnVolume, 0);
    }
    public void PlayCompChatPing()
    {
        PlaySFX(compChatPing, compChatPingVolume, 0);
    }
    public void PlayCompGameAmb()
    {
        PlaySFX(compGameAmb, compGameVolume, 0);
    }
    public void StopCompGameAmb()
    {
        StopSFX(compGameAmb);
    }
    /// <summary>
    /// Skips the call while the switch sound is still playing, so rapid toggles do not restart it.
    /// </summary>
    public void PlayTVOnOff()
    {
        if(!tvOnOff.isPlaying)
        PlaySFX(tvOnOff, tvOnOffVolume, 0);
    }

    #endregion

    #region Workspace

    /// <summary>
    /// Returns early while any diary variant is playing, so writing sounds started through here do
    /// not overlap.
    /// </summary>
    public void PlayWriteDiary()
    {
        if (writeDiary_0.isPlaying || writeDiary_1.isPlaying || writeDiary_2.isPlaying || writeDiary_3.isPlaying || writeDiary_4.isPlaying ||
            writeDiary_5.isPlaying || writeDiary_6.isPlaying || writeDiary_7.isPlaying || writeDiary_8.isPlaying)
            return;

        // Random.Range on floats includes both ends. The first eight variants each get a band 0.1
        // wide, and writeDiary_8 takes 0.8 to 1, so it plays about twice as often. For example,
        // 0.45 picks writeDiary_4.
        float targetRate = Random.Range(0f, 1f);
        if(targetRate < 0.1f)
        {
            PlaySFX(writeDiary_0, writeDiaryVolume, 0);
        }
        else if (targetRate < 0.2f)
        {
            PlaySFX(writeDiary_1, writeDiaryVolume, 0);
        }
        else if (targetRate < 0.3f)
        {
            PlaySFX(writeDiary_2, writeDiaryVolume, 0);
        }
        else if (targetRate < 0.4f)
        {
            PlaySFX(writeDiary_3, writeDiaryVolume, 0);
        }
        else if (targetRate < 0.5f)
        {
            PlaySFX(writeDiary_4, writeDiaryVolume, 0);
        }
        else if (targetRate < 0.6f)
        {
            PlaySFX(writeDiary_5, writeDiaryVolume, 0);
        }
        else if (targetRate < 0.7f)
        {
            PlaySFX(writeDiary_6, writeDiaryVolume, 0);
        }
        else if (targetRate < 0.8f)
        {
            PlaySFX(writeDiary_7, writeDiaryVolume, 0);
        }
        else
        {
            PlaySFX(writeDiary_8, writeDiaryVolume, 0);
        }
    }
    /// <summary>
    /// Same guard as PlayWriteDiary: no new pick-up sound starts while any of the three is playing.
    /// </summary>
    public void PlayPickUpPostIt()
    {
        if (postIt_PickUp_0.isPlaying || postIt_PickUp_1.isPlaying || postIt_PickUp_2.isPlaying)
            return;

        // The bands 0 to 0.33, 0.33 to 0.67 and 0.67 to 1 give roughly even odds. For example, 0.5
        // selects postIt_PickUp_1.
        float targetRate = Random.Range(0f, 1f);
        if (targetRate < 0.33f)
        {
            PlaySFX(postIt_PickUp_0, postIt_PickUpVolume, 0);
        }
        else if (targetRate < 0.67f)
        {
            PlaySFX(postIt_PickUp_1, postIt_PickUpVolume, 0);
        }
        else
        {
            PlaySFX(postIt_PickUp_2, postIt_PickUpVolume, 0);
        }
    }
    /// <summary>
    /// Mirrors PlayPickUpPostIt for the put-down variants, with the same guard and the same bands.
    /// </summary>
    public void PlayPutDownPostIt()
    {
        if (postIt_PutDown_0.isPlaying || postIt_PutDown_1.isPlaying || postIt_PutDown_2.isPlaying)
            return;

        float targetRate = Random.Range(0f, 1f);
        if (targetRate < 0.33f)
        {
            PlaySFX(postIt_PutDown_0, postIt_PutDownVolume, 0);
        }
        else if (targetRate < 0.67f)
        {
            PlaySFX(postIt_PutDown_1, postIt_PutDownVolume, 0);
        }
        else
        {
            PlaySFX(postIt_PutDown_2, postIt_PutDownVolume, 0);
        }
    }

    /// <summary>
    /// Unlike the post-it methods, there is no playing guard here, so a click can restart a variant
    /// that is already sounding.
    /// </summary>
    public void PlayRandomMouseClick()
    {
        float targetRate = Random.Range(0f, 1f);
        if (targetRate < 0.33f)
        {
            PlaySFX(clickedMouse1, clickedMouseVolume, 0);
        }
        else if (targetRate < 0.67f)
        {
            PlaySFX(clickedMouse2, clickedMouseVolume, 0);
        }
        else
        {
            PlaySFX(clickedMouse3, clickedMouseVolume, 0);
        }
    }

    public void PlayRandomTypeSFX()
    {
        // Integer Random.Range excludes the upper bound, giving 0 to 4 over the five slots.
        int index = Random.Range(0, arrayOfTypeSFX.Length);
        PlaySFX(arrayOfTypeSFX[index], typeVolume, 0);
    }


    public void PlayDayCounterLetterSFX()
    {
        PlaySFX(writeLetter, writeLetterVolume, 0);
    }

    /// <summary>
    /// Picks one of the four pencil variants with the integer Random.Range, whose result lies from
    /// 0 to Length - 1.
    /// </summary>
    public void PlayRandomPencilScramble()
    {
        int index = Random.Range(0, arrayOfPencilScrambles.Length);
        if (index >= arrayOfPencilScrambles.Length)
            index = arrayOfPencilScrambles.Length - 1;

        PlaySFX(arrayOfPencilScrambles[index], pencilScrambleVolume, 0);
    }

    /// <summary>
    /// Same selection as the pencil method, over the four food-stick variants.
    /// </summary>
    public void PlayRandomFoodStickScramble()
    {
        int index = Random.Range(0, arrayOfFoodStickScrambles.Length);
        if (index >= arrayOfFoodStickScrambles.Length)
            index = arrayOfFoodStickScrambles.Length - 1;

        PlaySFX(arrayOfFoodStickScrambles[index], foodStickScrambleVolume, 0);
    }
    public void PlayLeaveWork()
    {
        PlaySFX(leaveWork, leaveWorkVolume, 0);
    }
    #endregion

    #region Door
    /// <summary>
    /// Draws a variant and, if it is still playing, steps to the next one, wrapping from the last
    /// back to 0. For example, with four footsteps and index 3 busy, index 0 plays. Only one step
    /// is taken, so if that neighbour is also busy it is restarted.
    /// </summary>
    public void PlayRandomFootstep()
    {
        int targetSFX = Random.Range(0, arrayOfFootsteps.Length);
        if(targetSFX >= arrayOfFootsteps.Length)
        {
            targetSFX = arrayOfFootsteps.Length - 1;
        }
        if(arrayOfFootsteps[targetSFX].isPlaying)
        {
            if(targetSFX >= arrayOfFootsteps.Length - 1)
            {
                targetSFX = 0;
            }
            else
            {
                targetSFX++;
            }
        }
        PlaySFX(arrayOfFootsteps[targetSFX], footstepsVolume, 0);

    }
    /// <summary>
    /// Chooses the knock by the name of GH.CurrentRoom. BathRoom, Kitchen and LivingRoom each have
    /// their own knock. Any other name, and a null room, fall back to the hallway knock.
    /// </summary>
    public void PlayDoorKnock()
    {
        if(SoundHandlerRef.GH.CurrentRoom != null)
        {
            if (SoundHandlerRef.GH.CurrentRoom.name == "BathRoom")
            {
                PlaySFX(knockBR, knockBRVolume, 0);
            }
            else if (SoundHandlerRef.GH.CurrentRoom.name == "Kitchen")
            {
                PlaySFX(knockK, knockKVolume, 0);
            }
            else if (SoundHandlerRef.GH.CurrentRoom.name == "LivingRoom")
            {
                PlaySFX(knockLR, knockLRVolume, 0);
            }
            else
            {
                PlaySFX(knockH, knockHVolume, 0);
            }
        }
        else
        {
            PlaySFX(knockH, knockHVolume, 0);
        }
    }
    #endregion

    #region Stopping

    /// <summary>
    /// Stops all three mental-fortitude cues. StopSFX does nothing for any cue that is not playing.
    /// </summary>
    public void StopMFUI_SFX()
    {
        StopSFX(mfIncrease);
        StopSFX(mfDecrease);
        StopSFX(mfAddMC);
    }

    /// <summary>
    /// Stops every living-room source Awake assigned, including the looping ambiences that would
    /// otherwise keep running.
    /// </summary>
    public void StopLivingRoomSFX()
    {
        StopSFX(compFanAmb);
        StopSFX(compTypingAmb);
        StopSFX(tvStringMusicAmb);
        StopSFX(morningAlarm);
        for (int i = 0; i < bedMovement_Array.Length; i++)
        {
            // Skips empty slots; bedMovement_Array can hold a null slot when Bed_Col is short of
            // entries.
            if (bedMovement_Array[i] != null)
                StopSFX(bedMovement_Array[i]);
        }
        StopSFX(compOn);
        StopSFX(compChatPing);
        StopSFX(tvOnOff);
        StopSFX(compGameAmb);
    }

    /// <summary>
    /// Covers only the door open and close sounds; the knock sources are not part of this group.
    /// </summary>
    public void StopHallwaySFX()
    {
        StopSFX(openDoor);
        StopSFX(closeDoor);
    }

    public void StopKitchenSFX()
    {
        StopSFX(eatDinnerAmb);
        StopSFX(eatSandwichAmb);
        StopSFX(cleanFloorAmb);
        StopSFX(cleanCounterOrTableAmb);
        StopSFX(washDishes);
        StopSFX(washDishesDrain);
        StopSFX(prepareDinnerAmb);
        StopSFX(prepareDinnerCookAmb);
        StopSFX(prepareSandwichAmb);
    }

    public void StopBathRoomSFX()
    {
        StopSFX(showerStart);
        StopSFX(showerEnd);
        StopSFX(showerLoopAmb);
        StopSFX(showerCurtain);
        StopSFX(showerTakeOffClothes);
        StopSFX(showerTakeOnClothes);
        StopSFX(brushTeethLoop);
        StopSFX(brushTeethSpit);
        StopSFX(brushTeethPickUp);
        StopSFX(brushTeethPutDown);
        StopSFX(takePills);
        StopSFX(toiletFlush);
        StopSFX(washHandsStart);
        StopSFX(washHandsLoop);
        StopSFX(washHandsStop);
    }

    /// <summary>
    /// Stops the diary, screen button, mouse, leave-work and post-it sources. The pencil,
    /// food-stick and typing sources are not part of this group.
    /// </summary>
    public void StopWorkspaceSFX()
    {
        StopSFX(writeDiary_0);
        StopSFX(writeDiary_1);
        StopSFX(writeDiary_2);
        StopSFX(writeDiary_3);
        StopSFX(writeDiary_4);
        StopSFX(writeDiary_5);
        StopSFX(writeDiary_6);
        StopSFX(writeDiary_7);
        StopSFX(writeDiary_8);
        StopSFX(compScreenButton);
        StopSFX(clickedMouse1);
        StopSFX(clickedMouse2);
        StopSFX(clickedMouse3);
        StopSFX(leaveWork);
        StopSFX(postIt_PickUp_0);
        StopSFX(postIt_PickUp_1);
        StopSFX(postIt_PickUp_2);
        StopSFX(postIt_PutDown_0);
        StopSFX(postIt_PutDown_1);
        StopSFX(postIt_PutDown_2);
    }

    /// <summary>
    /// Spider ambiences are stopped through their own methods, which call Stop directly, matching
    /// how they are started.
    /// </summary>
    public void StopEventSFX()
    {
        StopSFX(spiderSplash);
        StopSFX(spiderCrush);
        StopSpiderAmbiences();
        StopSFX(dropPlate);
    }
    /// <summary>
    /// Each of these stops checks isPlaying first, so calling this when no spider sound runs
    /// changes nothing.
    /// </summary>
    public void StopSpiderAmbiences()
    {
        StopSpiderIdleCalm();
        StopSpiderIdleLoud();
        StopSpiderWalk();
    }
    #endregion

    #region Specialized Methods

    /// <summary>
    /// Stops each footstep variant through StopSFX, so their list entries are removed as well.
    /// </summary>
    public void StopFootstepSFX()
    {
        for (int i = 0; i < arrayOfFootsteps.Length; i++)
        {
            StopSFX(arrayOfFootsteps[i]);
        }
    }

    /// <summary>
    /// Calls Play directly instead of PlaySFX, so the walk loop is neither scaled by sfxVol nor
    /// added to CurrentlyPlayingSFX. The isPlaying check keeps repeated calls from restarting it.
    /// </summary>
    public void PlaySpiderWalk()
    {
        if(!spiderMove.isPlaying)
        {
            spiderMove.Play();
        }
    }
    public void StopSpiderWalk()
    {
        if(spiderMove.isPlaying)        {
            spiderMove.Stop();
        }
    }


    /// <summary>
    /// Same direct, non-restarting start as PlaySpiderWalk, for the calm idle loop.
    /// </summary>
    public void PlaySpiderIdleCalm()
    {
        if(!spiderIdleCalm.isPlaying)
        {
            spiderIdleCalm.Play();
        }
    }
    public void StopSpiderIdleCalm()
    {
        if (spiderIdleCalm.isPlaying)
        {
            spiderIdleCalm.Stop();
        }
    }


    /// <summary>
    /// Same direct, non-restarting start as PlaySpiderWalk, for the loud idle loop.
    /// </summary>
    public void PlaySpiderIdleLoud()
    {
        if (!spiderIdleLoud.isPlaying)
        {
            spiderIdleLoud.Play();
        }
    }
    public void StopSpiderIdleLoud()
    {
        if (spiderIdleLoud.isPlaying)
        {
            spiderIdleLoud.Stop();
        }
    }


    /// <summary>
    /// Random.Range from 0.1 to 1.1 spans 1.0, and values up to 0.6 choose the crush, so each sound
    /// has roughly even odds. For example, 0.6 crushes and 0.61 splashes.
    /// </summary>
    public void PlayKillSpiderSFX()
    {
        float randomValue = Random.Range(0.1f, 1.1f);
        if(randomValue <= 0.6f)
        {
            PlaySFX(spiderCrush, spiderCrushVolume, 0f);
        }
        else
        {
            PlaySFX(spiderSplash, spiderSplashVolume, 0f);
        }
        
    }
    #endregion

    #region Structures
    /// <summary>
    /// One CurrentlyPlayingSFX entry. As a struct it is stored by value, and List.Remove compares
    /// both source and maxVol. Remove therefore deletes the first entry holding the same pair.
    /// </summary>
    public struct SFXSummary
    {
        public AudioSource source;
        public float maxVol;
    }
    #endregion
}
