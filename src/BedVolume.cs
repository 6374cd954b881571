/*
 * Runs the bed interaction: lying down, sleeping while in-game time advances one hour per real
 * second, waking and getting up. Awake and Start read animation clip lengths to build the lie-down
 * and rise timelines, and they choose the alarm time from the weekday and time of day.
 * ChoiceSelection resets state and starts the sleep animation; once the lie-down timeline ends,
 * Update calls PrepareToSleep and then adds hours until the alarm, the computed wake hour or the
 * Saturday ending time is reached, and WokeUp clears isSleeping. The wake and rise animations then
 * play, and CounterReached leads to LeaveVolume, which applies stats and mental fortitude.
 */
using UnityEngine;
using myNamespace;


public class BedVolume : LivingRoomVolume
{
    /// <summary>
    /// Clip lengths in seconds, read in Awake; Start combines them into the fall-asleep and
    /// getting-up timelines.
    /// </summary>
    float lieDownAnimTime;
    float goToSleepAnimTime;
    float wakeUpAnimTime;
    float riseUpAnimTime;

    /// <summary>
    /// Counts seconds until both the lie-down and go-to-sleep animations have played, after which
    /// PrepareToSleep runs once.
    /// </summary>
    private float hasFallenAsleepCounter = 0;
    private float hasFallenAsleepCounterMax;
    private bool hasFallenAsleep = false;

    /// <summary>
    /// Real seconds between the one-hour jumps of in-game time while asleep.
    /// </summary>
    private float updateHourCounter = 0;
    private float updateHourCounterMax = 1;

    public GameObject bedSheet;
    bool hasAnimatedRiseUpSheet = false;

    bool hasActivatedWakeUpAnim = false;

    public LR_BlackDoorway blackDoorwayScriptRef;

    public GameObject mentalFortitudeCoord;
    /// <summary>
    /// Lets AddMC run only once per sleep; it is reset at the end of LeaveVolume, not in
    /// ResetVarbiables.
    /// </summary>
    bool hasDoneAddThisSleep = false;

    /// <summary>
    /// SetTimeIncrease uses these to add 30 minutes plus a random 0 to 29 minutes after waking.
    /// </summary>
    int wakeUpMinuteBase = 30;
    int wakeUpMinuteMaxAdd = 30;

    /// <summary>
    /// Times are seconds of the day, as the 3600 and 86400 arithmetic below shows.
    /// </summary>
    int timeEntered;
    int sleepyStatEntered;
    int playerWakeUpHour;
    int alarmClockRings;
    /// <summary>
    /// When alarmClockRings holds this value, LeaveVolume treats the sleep as oversleeping and
    /// applies the negative sleep change, except on Saturday.
    /// </summary>
    int wakeUpLateTime = 25200;

    int amountOfSleepNeeded;
    int timeSlept;

    /// <summary>
    /// Multiplied by the weekday's integer value in SetTimeIncrease.
    /// </summary>
    [SerializeField]
    int extraTimePerDay = 300;

    /// <summary>
    /// Hours slept for BED_RECOVER, used in place of the sleepy stat.
    /// </summary>
    [SerializeField]
    int mfForcedSleepHoursSlept = 6;

    /// <summary>
    /// Set when a wake condition is first met; it stops further hours from being added and delays
    /// the wake by one more hour tick.
    /// </summary>
    bool lastHourUpdateSkipped = false;

    /// <summary>
    /// Amount that brings mental fortitude to sleepRecoverValue, set in DoRecoverPrep and applied
    /// in LeaveVolume.
    /// </summary>
    int mfRecoverAmount = 0;

    // Use this for initialization
    public override void Awake()
    {
        base.Awake();

        string pathBase = "Prefabs/Player_And_Handlers/Animations/Interactions/Bed/";


        AnimationClip goToSleepAnimClip = Resources.Load(pathBase + "Bed_GoTo_Sleep_N") as AnimationClip;
        goToSleepAnimTime = goToSleepAnimClip.length;

        AnimationClip lieDownAnimClip = Resources.Load(pathBase + "Bed_Lie_Down") as AnimationClip;
        lieDownAnimTime = lieDownAnimClip.length;

        AnimationClip riseUpAnimClip = Resources.Load(pathBase + "Bed_Rise") as AnimationClip;
        riseUpAnimTime = riseUpAnimClip.length;

        AnimationClip wakeUpAnimClip = Resources.Load(pathBase + "Bed_Wake_N") as AnimationClip;
        wakeUpAnimTime = wakeUpAnimClip.length;


        checkForNarrationOnSelection = false;
    }




    public override void Start()
    {
        base.Start();

        // Example: a 1.2 s lie-down and a 2.0 s fall-asleep mean PrepareToSleep runs 3.2 s after
        // the choice.
        hasFallenAsleepCounterMax = lieDownAnimTime + goToSleepAnimTime;

        returnInputCounterMax = wakeUpAnimTime + riseUpAnimTime;

        // Friday in the NORMAL theme uses the late wake time; Saturday, or Friday evening and late
        // evening in other themes, uses the Saturday time; any other case uses the player's alarm.
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.NORMAL && GH.currentWeekday == WeekDay.FRIDAY)
        {
            alarmClockRings = wakeUpLateTime;
        }
        else if (GH.currentWeekday == WeekDay.SATURDAY)
        {
            alarmClockRings = GH.PlayerHandlerRef.wakeUpSaturdayTime;
        }
        else
        {
            if (GH.currentWeekday == WeekDay.FRIDAY && (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING))
            {
                alarmClockRings = GH.PlayerHandlerRef.wakeUpSaturdayTime;
            }
            else
            {
                alarmClockRings = GH.PlayerHandlerRef.alarmClockRings;
            }
        }


        // Set 0.1 s below the lie-down clip length.
        textTreeCounterMax = lieDownAnimTime - 0.1f;
    }





    // BED UNIQUE SECTION
    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        // Checked before the base call, so a disabled bed choice returns false without running the
        // base entry logic.
        if(GH.InteractionChoiceRef.BedSelection.canTakeInteraction == false)
        {
            return false;
        }

        bool returnValue = base.EnteredInteractionMenu(playerGO);

        if (!returnValue)
        {
            return false;
        }

        PAH.SetDownDirection();
        
        return true;
    }


    /// <summary>
    /// Clears the per-sleep counters and flags so each use starts from the lie-down phase; it is
    /// called first in ChoiceSelection.
    /// </summary>
    public void ResetVarbiables()
    {
        timeEntered = 0;
        sleepyStatEntered = 0;
        playerWakeUpHour = 0;
        hasFallenAsleepCounter = 0;
        updateHourCounter = 0;
        hasAnimatedRiseUpSheet = false;
        returnInputCounter = 0;
        hasFallenAsleep = false;
        timeSlept = 0;
        lastHourUpdateSkipped = false;
        hasActivatedWakeUpAnim = false;
        shouldCheckTextTree = true;
        mfRecoverAmount = 0;
    }


    public override void ChoiceSelection(InteractionType type)
    {
        ResetVarbiables();


        // The morning intro is reset unless the player sleeps in NIGHT.
        if(GH.currentTimeOfDay != GameHandler.timeOfDayEnum.NIGHT)
        {
            GH.NarrationTextRef.hasReadMorningIntro = false;
        }


        blackDoorwayScriptRef.ToggleBlack(false);


        GH.InteractionChoiceRef.canOnlySleepInLR = false;

        base.ChoiceSelection(type);


        if (GH.PlayerHandlerRef.GetSad() == true)
        {
            GH.PlayerHandlerRef.SetSad(false);
        }


        PAH.SetAnimation(AnimState_Normal.BED_SLEEP, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);

        LieDownSheetAnim();


        // The room light is switched off for sleeping; LeaveVolume turns it back on only in the
        // evening and night checks.
        livingRoomScript.artificialLight.GetComponent<Light>().enabled = false;
        PI.gameObject.transform.position = enterCoord.transform.position;
        PAH.SetDownDirection();


        GH.PlayerHandlerRef.isSleeping = true;


        GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval(true);


        // Recovery skips the text tree and works out its mental fortitude amount up front.
        if (chosenIntType == InteractionType.BED_RECOVER)
        {
            shouldCheckTextTree = false;
            DoRecoverPrep();
        }
    }



    // Recover Start
    public void DoRecoverPrep()
    {
        int recoverAmount = GH.MentalFortitudeHandlerRef.sleepRecoverValue;
        int currentMFAmount = GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat();


        // Stores the gap between the recover target and the current value; for example, a target
        // of 60 and a current value of 25 give 35.
        mfRecoverAmount = recoverAmount - currentMFAmount;
        GH.AchievementHandlerRef.ForcedSleep_SetAchiev();
    }


    public void PrepareToSleep()
    {
        timeEntered = GH.currentTime;


        if (chosenIntType == InteractionType.BED_RECOVER)
        {
            amountOfSleepNeeded = mfForcedSleepHoursSlept * 3600;
        }
        else
        {
            sleepyStatEntered = GH.StatRef.GetSleepyValue();
            // sleepyStatEntered / 10 is integer division before rounding, so 57 gives 5 hours; the
            // result is then raised to at least 2 hours and one more hour is added.
            amountOfSleepNeeded = (Mathf.RoundToInt(sleepyStatEntered / 10)) * 3600;
        }

        if (amountOfSleepNeeded < 7200)
        {
            amountOfSleepNeeded = 7200;
        }

        // adds an extra hour (only ever while sleeping)
        amountOfSleepNeeded = amountOfSleepNeeded + 3600;


        // Worked example: entering at 80000 with 21600 seconds needed rounds up to 82800 and adds
        // 21600, giving 104400, which wraps past 86400 to 18000. The wrap is applied only once.
        playerWakeUpHour = (Mathf.CeilToInt(timeEntered / 3600.0f) * 3600) + amountOfSleepNeeded;


        if (playerWakeUpHour >= 86400)
        {
            playerWakeUpHour = playerWakeUpHour - 86400;
        }


        // Snaps the clock down to the hour (79200 in that example), so the hourly AddTime steps
        // land on exact hours for the equality checks in Update; timeSlept then starts at 59 minus
        // the seconds removed, here 59 - 800 = -741.
        GH.currentTime = Mathf.FloorToInt(timeEntered / 3600.0f) * 3600;
        timeSlept = 59 - (timeEntered - GH.currentTime);
    }


    public override void Update()
    {
        if (doUpdate)
        {
            base.Update();

            if (hasFallenAsleepCounter < hasFallenAsleepCounterMax)
            {
                hasFallenAsleepCounter += Time.deltaTime;
            }
            else
            {
                if (hasFallenAsleep == false)
                {
                    hasFallenAsleep = true;


                    PrepareToSleep();
                }
            }


            if (hasFallenAsleep == true)
            {
                // AddMC runs once per sleep, and never for BED_RECOVER.
                if(hasDoneAddThisSleep == false && chosenIntType != InteractionType.BED_RECOVER)
                {
                    GH.MentalFortitudeHandlerRef.AddMC(mentalFortitudeCoord);
                    hasDoneAddThisSleep = true;
                }


                updateHourCounter += Time.deltaTime;

                // Each time more than one real second passes, an hour is added and counted in
                // timeSlept, unless a wake condition has already been met.
                if (updateHourCounter > updateHourCounterMax)
                {
                    if (lastHourUpdateSkipped == false)
                    {
                        GH.AddTime(3600, false, 0, false, null, true);
                        timeSlept += 3600;
                    }


                    // The alarm is checked first, then the computed wake hour, then the Saturday
                    // ending time. For the first two, the first match only sets
                    // lastHourUpdateSkipped and the next tick calls WokeUp, while the Saturday
                    // case wakes at once.
                    if (GH.currentTime == alarmClockRings && chosenIntType != InteractionType.BED_RECOVER)
                    {
                        if (lastHourUpdateSkipped == false)
                        {
                            lastHourUpdateSkipped = true;
                        }
                        else
                        {


                            // The alarm sound plays only when the alarm time is still the player's
                            // own alarm; the late and Saturday times wake silently.
                            if (alarmClockRings == GH.PlayerHandlerRef.alarmClockRings)
                            {
                                Debug.Log("Woke from Alarm Clock");

                                GH.SoundRef.SFXRef.PlayAlarmClock();
                            }
                            else
                            {
                                Debug.Log("Woke from Oversleeping, no alarm clock sound");
                            }


                            WokeUp();
                        }
                    }
                    else if (GH.currentTime == playerWakeUpHour)
                    {
                        if (lastHourUpdateSkipped == false)
                        {
                            lastHourUpdateSkipped = true;
                        }
                        else
                        {
                            Debug.Log("WOKE UP from not being sleepy");

                            WokeUp();
                        }
                    }
                    else if(GH.currentWeekday == WeekDay.SATURDAY && GH.currentTime >= GH.EndingHandlerRef.endingStartTime)
                    {
                        if (lastHourUpdateSkipped == false)
                        {
                            lastHourUpdateSkipped = true;
                            WokeUp();
                        }
                    }
            

                    updateHourCounter = 0;
                }
            }


            // After waking, the method returns early on every frame while the mental fortitude UI
            // exists, so the wake animation waits for it to close.
            if(hasFallenAsleep == true && GH.PlayerHandlerRef.isSleeping == false)
            {
                if (GH.WrapperRef.GameHUDScript.CheckMentalFortitudeUIExists() == true)
                {
                    return;
                }


                if (hasActivatedWakeUpAnim == false)
                {
                    PAH.SetAnimation(AnimState_Normal.BED_WAKE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
                    hasActivatedWakeUpAnim = true;
                }



                returnInputCounter += Time.deltaTime;


                // Example: a 1.5 s wake clip and a 1.0 s rise clip raise the sheet after 1.5 s and
                // reach CounterReached at 2.5 s, the returnInputCounterMax set in Start.
                if(returnInputCounter > wakeUpAnimTime && hasAnimatedRiseUpSheet == false)
                {
                    RiseUpSheetAnim();
                    hasAnimatedRiseUpSheet = true;
                }


                if (returnInputCounter >= returnInputCounterMax)
                {
                    CounterReached();
                }
            }
        }
    }


    public void WokeUp()
    {
        GH.PlayerHandlerRef.isSleeping = false;
        // The wake-up minutes are added to the clock here, and LeaveVolume adds the same
        // timeIncrease to timeSlept for the stat change.
        SetTimeIncrease();
        GH.AddTime(timeIncrease, false, 0, false, null, true);
    }


    public void LieDownSheetAnim()
    {
        Animator AC = bedSheet.GetComponent<Animator>();

        // The opposite trigger is reset first so that a trigger left pending from the previous use
        // cannot fire.
        AC.ResetTrigger("LeaveBed");
        AC.SetTrigger("UseBed_N");
    }


    public void RiseUpSheetAnim()
    {
        Animator AC = bedSheet.GetComponent<Animator>();

        AC.ResetTrigger("UseBed_N");
        AC.SetTrigger("LeaveBed");
    }


    public override void CounterReached()
    {
        GH.DidFoodGetOld();
        LeaveVolume();
    }




    public override void LeaveVolume(bool wasInterrupted = false)
    {
        // The sleep stat uses the slept hours plus the wake-up minutes.
        GH.StatRef.StatChangeInteraction(InteractionType.BED_SLEEP, (timeSlept + timeIncrease));


        if (chosenIntType != InteractionType.BED_RECOVER)
        {
            // Oversleeping, marked by the alarm holding the late time, costs mental fortitude
            // except on Saturday; the overslept text is shown only between canWorkEarly and
            // canWorkLate.
            if (alarmClockRings == wakeUpLateTime && GH.currentWeekday != WeekDay.SATURDAY)
            {
                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.sleepNegativeMF, GH.MentalFortitudeHandlerRef.sleepNegativeMC, playerRef);

                if (GH.currentTime <= GH.WorkHandlerRef.canWorkLate && GH.currentTime >= GH.WorkHandlerRef.canWorkEarly)
                {
                    GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextOverslept);
                }
            }
            else
            {
                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.sleepMF, GH.MentalFortitudeHandlerRef.sleepMC, playerRef);
            }
        }
        else
        {
            // Recovery applies the stored difference with 0 as the second argument, then disables
            // the bed and computer choices.
            GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(mfRecoverAmount, 0, playerRef);
            GH.InteractionChoiceRef.BedSelection.canTakeInteraction = false;
            GH.InteractionChoiceRef.ComputerSelection.canTakeInteraction = false;
            GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();

        }


        base.LeaveVolume(wasInterrupted);


        if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
        {
            livingRoomScript.artificialLight.GetComponent<Light>().enabled = true;
        }


        GH.CheckMorningNarration();
        GH.CheckPrimaryTextNarration(true);
        GH.WrapperRef.GameHUDScript.ShowTimeOnHUD(3, true);

        PAH.SetUpDirection();

        if (GH.EndingHandlerRef.EndingChosen == false)
        {
            UpdateInteractionMenues();
        }

        hasDoneAddThisSleep = false;


        LeaveVolumeFinal();
    }



    public override void UpdateInteractionMenues()
    {
        if (GH.MentalFortitudeHandlerRef.GetIsForcedSleep() == false)
        {
            base.UpdateInteractionMenues();
        }
    }


    public override void EnterMiddle(GameObject playerGO, bool shouldPause = true, bool enteredFromMain = false)
    {
        base.EnterMiddle(playerGO, shouldPause, enteredFromMain);
        GH.CurrentRoomScript.CheckDust(true);

        PAH.SetAnimation(AnimState_Normal.BED_MIDDLE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);


        // Starts directly in the asleep state: PrepareToSleep sets the clock and the timing, then
        // the wake hour is replaced by a fixed value, and hasFallenAsleep skips the lie-down
        // phase.
        chosenIntType = InteractionType.BED_SLEEP;
        PrepareToSleep();
        playerWakeUpHour = 21600;
        hasFallenAsleep = true;
        GH.PlayerHandlerRef.isSleeping = true;
        Debug.Log(GH.currentTime / 3600);
    }

    protected override void SetTimeIncrease()
    {
        int extraTime = 0;
        if(GH.currentWeekday != WeekDay.SATURDAY && GH.currentWeekday != WeekDay.SUNDAY)
        {
            // Weekdays add extraTimePerDay times the weekday's integer value; Saturday and Sunday
            // add nothing.
            extraTime = extraTimePerDay * (int)GH.currentWeekday;
        }


        // Integer Random.Range excludes the maximum, so each roll is 0 to 29, and so is their
        // integer average; for example, 12 and 19 average 15, giving 1800 + extraTime + 900
        // seconds.
        timeIncrease = (wakeUpMinuteBase * 60) + extraTime + (((Random.Range(0, wakeUpMinuteMaxAdd) + Random.Range(0, wakeUpMinuteMaxAdd)) / 2) * 60);
    }

    public override void ResumeInteraction(bool resetTimeAfterFinish)
    {
        // Ignores resetTimeAfterFinish and only resumes updates.
        doUpdate = true;
    }

    public override void ResumeFromTextTree()
    {
        base.ResumeFromTextTree();

        PAH.SetAnimation(AnimState_Normal.BED_FALL_ASLEEP, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);


        // If forced-sleep effects are active, the sleep becomes BED_RECOVER once the text tree
        // ends, and its recover amount is computed.
        if(GH.MentalFortitudeHandlerRef.GetForcedSleepEffectsActive() == true)
        {
            chosenIntType = InteractionType.BED_RECOVER;
            DoRecoverPrep();
        }
    }


    public override void TriggerTextTreeEffect()
    {
        if(GH.currentTime < alarmClockRings)//emsures it can only trigger before the alarm clock would have made the player wake up.
        {
            base.TriggerTextTreeEffect();


            // Moves the alarm to the late time, which LeaveVolume treats as oversleeping.
            alarmClockRings = wakeUpLateTime;
        }
        else
        {
            Debug.Log("TT effect NOT triggered, time was NOT between midnight and alarmClockRings variable");
        }
    }
}
