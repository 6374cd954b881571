/*
 * Runs the living-room computer: picking chat or games starts the use animation, the fan and
 * typing sounds and the chair's "Use" trigger. Update then advances returnInputCounter: screens
 * matching the choice turn on once the enter clip's length has passed, the exit animation and
 * power-down start at returnInputCounterMax, and the volume is left once the exit clip has also
 * played. LeaveVolume settles stats, mental fortitude (chosen by theme, weekday and time of day),
 * time, narration, facing and pending sadness before calling the base class. Three hour/minute
 * presets set how much in-game time a session costs, and EnterMiddle starts a chat session
 * directly without the entry animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using myNamespace;

public class ComputerVolume : LivingRoomVolume {

    public GameObject compLightsMain;
    public GameObject compLightsSecond;
    public GameObject compScreenSecondGO;
    public GameObject compScreenMainGO;

    protected CompScreenMain mainScreenScript;
    protected CompScreenSecond secondScreenScript;

    /// <summary>
    /// Makes the idle animation and screen switch-on happen once per session; ChoiceSelection
    /// clears it.
    /// </summary>
    protected bool hasTurnedOnScreens;
    /// <summary>
    /// Exit and enter clip lengths in seconds, read once in Awake and compared against
    /// returnInputCounter in Update.
    /// </summary>
    protected float exitAnimTime;
    protected float enterAnimTime;
    /// <summary>
    /// Makes the exit animation and TurnOffComputer run once; LeaveVolume checks it to power down a
    /// session that ended before the exit began.
    /// </summary>
    protected bool hasStartedExitAnim;

    public GameObject ChairGO;
    private Animator chairAnim;
    private BoxCollider2D chairCollision;
    public LR_BlackDoorway blackDoorwayScriptRef;
    /// <summary>
    /// Set by TriggerTextTreeEffect under the REALITY theme, then consumed and cleared in
    /// LeaveVolume.
    /// </summary>
    private bool triggerSadnessOnLeave;

    public override void Awake() {
        // override

        base.Awake();

        // If a clip is not found, the "as" cast gives null and reading length throws, so both
        // clips must exist at these Resources paths.
        AnimationClip cAC_Exit = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Comp/Computer_Exit") as AnimationClip;
        exitAnimTime = cAC_Exit.length;

        AnimationClip cAC_Use = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Comp/Computer_Use") as AnimationClip;
        enterAnimTime = cAC_Use.length;

        secondScreenScript = compScreenSecondGO.GetComponent<CompScreenSecond>();
        mainScreenScript = compScreenMainGO.GetComponent<CompScreenMain>();
    }

    public override void Start() {
        // override

        base.Start();
        SetNormalTime();

        textTreeCounterMax = 6;

        chairAnim = ChairGO.GetComponent<Animator>();
        chairCollision = ChairGO.GetComponent<BoxCollider2D>();
        // The chair collider is off while the computer can be used and on when it cannot.
        if (GH.InteractionChoiceRef.ComputerSelection.canTakeInteraction) {
            SetChairCollision(false);
        }
        else {
            SetChairCollision(true);
        }
    }

    public override bool EnteredInteractionMenu(GameObject playerGO) {
        // override

        if (!GH.InteractionChoiceRef.ComputerSelection.canTakeInteraction) {
            // Rejects entry before the base class is called, so an unavailable computer never
            // reaches the base menu logic.
            return false;
        }
        var enteredLegally = base.EnteredInteractionMenu(playerGO);
        if (!enteredLegally) {
            return false;
        }

        // Facing right happens only after the base class has accepted the entry.
        PAH.SetRightDirection();

        return true;
    }

    public override void ChoiceSelection(InteractionType type) {
        // override

        if (GH.EventChanceRef.GetCanGetSpider()) {
            // Rolled only when a spider is allowed; otherwise gotSpider keeps its value, which
            // LeaveVolume resets to false after each session.
            gotSpider = GH.EventChanceRef.RollEventChance(myNamespace.EventDepressionType.NONE, myNamespace.EventLonelinessType.NONE, EventPhobiaType.SPAWN_SPIDER);
        }
        // Both branches set checkForNarrationOnSelection, and they do so before
        // base.ChoiceSelection runs.
        if (gotSpider) {
            checkForNarrationOnSelection = false;
        }
        else {
            checkForNarrationOnSelection = true;
        }
        base.ChoiceSelection(type);

        // Integer Random.Range excludes its upper bound, so a session lasts 10 or 11 seconds
        // before the exit begins.
        returnInputCounterMax = UnityEngine.Random.Range(10, 12);

        // The short preset applies only when work is possible and a very-late work narration text
        // is still left; every other case gets the normal preset.
        if (GH.WorkHandlerRef.CheckCanWork(true) && GH.NarrationTextRef.CheckIfAnyWorkVeryLateTextsRemain()) {
            SetShortTime();
        }
        else {
            SetNormalTime();
        }

        PlayCompFan();
        PlayCompTyping();
        GH.SoundRef.SFXRef.PlayCompOn();

        // Clearing the pending In and Out triggers keeps an earlier queued trigger from firing
        // after "Use".
        chairAnim.ResetTrigger("In");
        chairAnim.ResetTrigger("Out");
        chairAnim.SetTrigger("Use");

        PAH.SetAnimation(AnimState_Normal.USE_COMPUTER);
        hasStartedExitAnim = false;
        hasTurnedOnScreens = false;

        // With a spider, the text tree check is turned off and the spider volume wakes 2 to 4
        // seconds later through the coroutine below.
        if (gotSpider) {
            shouldCheckTextTree = false;
            StartCoroutine("SpiderSpawnDelay");
        }
    }

    IEnumerator SpiderSpawnDelay() {
        float randTime = Random.Range(2.0f, 4.0f);
        yield return new WaitForSeconds(randTime);
        GH.CurrentRoomScript.SpiderVolumeRef.ActivateVolume();
        yield return null;
    }

    public override void Update() {
        // All session timing halts while doUpdate is false.
        if (doUpdate) {
            base.Update();

            returnInputCounter += Time.deltaTime;

            // Example: with a 1.5 s enter clip, screens switch on at 1.5 s. The flag is set even
            // when the choice is neither chat nor games, so this block is tried only once.
            if (returnInputCounter >= enterAnimTime && !hasTurnedOnScreens) {
                if (chosenIntType == InteractionType.COMPUTER_CHAT) {
                    PAH.SetAnimation(AnimState_Normal.COMPUTER_CHAT_IDLE);
                    ActivateChatScreens();
                }
                else if (chosenIntType == InteractionType.COMPUTER_PLAY_GAMES) {
                    PAH.SetAnimation(AnimState_Normal.COMPUTER_GAME_IDLE);
                    ActivateGameScreens();
                }
                hasTurnedOnScreens = true;
            }

            // Example: with a max of 11, the exit starts at 11 s.
            if (returnInputCounter >= returnInputCounterMax && !hasStartedExitAnim) {
                hasStartedExitAnim = true;
                PAH.SetAnimation(AnimState_Normal.EXIT_COMPUTER);
                TurnOffComputer();
            }
            // Leaving waits for the exit clip as well: with a max of 11 and a 1.2 s exit clip,
            // CounterReached fires at 12.2 s.
            if (returnInputCounter >= returnInputCounterMax + exitAnimTime) {
                CounterReached();
            }
        }
    }

    public override void CounterReached() {
        // override - do not indent

        LeaveVolume();
    }

    /// <summary>
    /// After a text tree, the 40 to 50 minute preset replaces whichever preset the session began
    /// with.
    /// </summary>
    public override void ResumeFromTextTree() {
        base.ResumeFromTextTree();
        SetTextTreeTime();
    }

    /// <summary>
    /// Under REALITY, the base effect always runs, and sadness is queued unless forced-sleep
    /// effects are active. In other themes, only games trigger an effect: the black doorway and the
    /// sleep-only restriction. Chat outside REALITY does nothing here.
    /// </summary>
    public override void TriggerTextTreeEffect() {
        // override

        if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY) {
            base.TriggerTextTreeEffect();
            
            if (!GH.MentalFortitudeHandlerRef.GetForcedSleepEffectsActive()) {
                triggerSadnessOnLeave = true;
                // With this flag set, LeaveVolume skips the mental fortitude reward and uses plain
                // AddTime.
                GH.PlayerHandlerRef.addCompSadMF = true;
            }
        }
        else if (chosenIntType == InteractionType.COMPUTER_PLAY_GAMES) {
            base.TriggerTextTreeEffect();
            blackDoorwayScriptRef.ToggleBlack(true);
            GH.InteractionChoiceRef.canOnlySleepInLR = true;
        }
    }

    public override void LeaveVolume(bool wasInterrupted = false) {
        // override

        SetTimeIncrease();
        // Stats and mental fortitude change only for an uninterrupted session that did not begin
        // from the main menu; any type other than games is counted as chat.
        if (!wasInterrupted && !enteredFromMainMenu) {
            if (chosenIntType == InteractionType.COMPUTER_PLAY_GAMES) {
                GH.StatRef.StatChangeInteraction(InteractionType.COMPUTER_PLAY_GAMES, timeIncrease);
            }
            else {
                GH.StatRef.StatChangeInteraction(InteractionType.COMPUTER_CHAT, timeIncrease);
            }

            if (!GH.PlayerHandlerRef.addCompSadMF) {
                if (chosenIntType == InteractionType.COMPUTER_PLAY_GAMES) {

                    // True only under REALITY on Thursday, Friday or Saturday, which gives the
                    // negative game result; otherwise evening and late evening give the positive
                    // result with HUD text, and other times give the plain result.
                    var isThemeOfReality = false;
                    if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY) {
                        if (GH.currentWeekday == WeekDay.THURSDAY || GH.currentWeekday == WeekDay.FRIDAY || GH.currentWeekday == WeekDay.SATURDAY) {
                            isThemeOfReality = true;
                        }
                    }

                    if (!isThemeOfReality) {
                        if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING) {
                                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.playGamesPositiveMF, GH.MentalFortitudeHandlerRef.playGamesPositiveMC, playerRef);
                                GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextEveningPlayGames);
                        }
                        else {
                                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.playGamesMF, GH.MentalFortitudeHandlerRef.playGamesMC, playerRef);
                        }
                    }
                    else {
                        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.playGamesNegMF_RM, GH.MentalFortitudeHandlerRef.playGamesNegMC_RM, playerRef);
                        GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextPlayGames_RM);
                    }

                }
                else if (chosenIntType == InteractionType.COMPUTER_CHAT) {
                    if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING) {
                            GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.chatPositiveMF, GH.MentalFortitudeHandlerRef.chatPositiveMC, playerRef);
                    }
                    else {
                            GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.chatMF, GH.MentalFortitudeHandlerRef.chatMC, playerRef);
                    }
                }
            }
        }

        // Branch order matters: main-menu entry first, then a spider, and only otherwise the
        // narration path with the extra AddTime arguments.
        if (enteredFromMainMenu) {
            GH.AddTime(timeIncrease);
        }
        else if (gotSpider) {
            GH.AddTime(timeIncrease);
        } 
        else {
            GH.NarrationTextRef.PlayMFIntro_Exhausted();

            // The sleep-only restriction takes precedence over the sad flag when both are set.
            if (GH.InteractionChoiceRef.canOnlySleepInLR) {
                GH.CheckMFValueNarration();
                GH.AddTime(timeIncrease, true);
            }
            else if (GH.PlayerHandlerRef.addCompSadMF) {
                GH.AddTime(timeIncrease);
            }
            else {
                GH.AddTime(timeIncrease, true, 3f, true);
            }
        }

        if (!GH.PlayerHandlerRef.GetScared()) {
            PAH.SetDownDirection();
        }
        else {
            PAH.SetLeftDirection();
        }

        if (!GH.EndingHandlerRef.EndingChosen) {
            UpdateInteractionMenues();
        }

        // Covers sessions that end before the exit animation began, so screens, lights and sounds
        // still stop.
        if (!hasStartedExitAnim) {
            TurnOffComputer();
        }

        // Sadness is applied only when the player is not restricted to sleep and not in forced
        // sleep; the flag is cleared either way.
        if (triggerSadnessOnLeave) {
            if (!GH.InteractionChoiceRef.canOnlySleepInLR && !GH.MentalFortitudeHandlerRef.GetIsForcedSleep()) {
                GH.PlayerHandlerRef.SetSad(true, true, false, false, true);
            }
            triggerSadnessOnLeave = false;
        }

        // The base class runs after this class's own settlement; gotSpider is cleared afterwards
        // and LeaveVolumeFinal comes last.
        base.LeaveVolume(wasInterrupted);

        gotSpider = false;
        LeaveVolumeFinal();
    }

    public override void UpdateInteractionMenues() {
        // overriden

        if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep()) {
            base.UpdateInteractionMenues();
        }
    }

    public override void EnterMiddle(GameObject playerGO, bool shouldPause = true, bool enteredFromMain = false) {
        base.EnterMiddle(playerGO, shouldPause, enteredFromMain);

        PAH.SetAnimation(AnimState_Normal.COMPUTER_MIDDLE);
        chairAnim.SetTrigger("Use");

        compLightsMain.GetComponent<Animator>().SetTrigger("TurnOn");
        compLightsSecond.GetComponent<Animator>().SetTrigger("TurnOn");

            // Chat screens and lights come on immediately, with no wait for the enter clip.
            ActivateChatScreens();

        chosenIntType = InteractionType.COMPUTER_CHAT;

        PlayCompFan();
        PlayCompTyping();

        hasStartedExitAnim = false;

        SetShortTime();

        // A fixed 22 seconds replaces the random 10 to 11 used by ChoiceSelection.
        returnInputCounterMax = 22;

        if (enteredFromMain) {
            GH.MentalFortitudeHandlerRef.SetComputerStartingValues();
            // No text tree here: the game UI it needs is made only when this session ends.
            shouldCheckTextTree = false;
        }
    }

    /// <summary>
    /// Normal preset: 2 to 3 hours plus 20 to 41 minutes, as bounds given to the base class.
    /// </summary>
    public override void SetNormalTime() {
        hourModifierMax = 3;
        hourModifierMin = 2;
        minuteModifierMax = 41;
        minuteModifierMin = 20;
    }

    /// <summary>
    /// Short preset: 1 hour plus 5 to 31 minutes.
    /// </summary>
    public void SetShortTime() {
        hourModifierMax = 1;
        hourModifierMin = 1;
        minuteModifierMax = 31;
        minuteModifierMin = 5;
    }

    /// <summary>
    /// Text tree preset: no hours, 40 to 50 minutes.
    /// </summary>
    public void SetTextTreeTime() {
        hourModifierMax = 0;
        hourModifierMin = 0;
        minuteModifierMax = 50;
        minuteModifierMin = 40;
    }    

    /// <summary>
    /// Undoes both activation paths; game ambience is stopped even after a chat session.
    /// </summary>
    public void TurnOffComputer() {
        DeactivateScreens();
        StopCompFan();
        StopCompTyping();
        GH.SoundRef.SFXRef.StopCompGameAmb();
    }

    public void ActivateGameScreens() {
        mainScreenScript.ActivateGameScreen();
        secondScreenScript.ActivateGameScreen();
        // Game mode turns on only the main light, while chat turns on both.
        compLightsMain.GetComponent<Animator>().SetTrigger("TurnOn");

        GH.SoundRef.SFXRef.PlayCompGameAmb();
    }

    public void ActivateChatScreens() {
        mainScreenScript.ActivateChatScreen();
        secondScreenScript.ActivateChatScreen();
        compLightsMain.GetComponent<Animator>().SetTrigger("TurnOn");
        compLightsSecond.GetComponent<Animator>().SetTrigger("TurnOn");
    }

    public void DeactivateScreens() {
        mainScreenScript.DeactivateScreen();
        secondScreenScript.DeactivateScreen();
        compLightsMain.GetComponent<Animator>().SetTrigger("TurnOff");
        compLightsSecond.GetComponent<Animator>().SetTrigger("TurnOff");
    }

    public void PlayCompFan() {
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.compFanAmb, GH.SoundRef.SFXRef.compFanVolume, 0f);
    }

    public void StopCompFan() {
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.compFanAmb);
    }

    public void PlayCompTyping() {
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.compTypingAmb, GH.SoundRef.SFXRef.compTypingVolume, 1.5f);
    }

    public void StopCompTyping() {
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.compTypingAmb);
    }

    /// <summary>
    /// When the collider is not cached yet, this call only fetches it and leaves its enabled state
    /// as it was.
    /// </summary>
    public void SetChairCollision(bool enabled) {
        if (chairCollision != null) {
            chairCollision.enabled = enabled;
        }
        else {
            chairCollision = ChairGO.GetComponent<BoxCollider2D>();
        }
    }
}
