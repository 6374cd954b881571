/*
 * Drives the living-room sofa's two interactions, watching TV and napping, as timed sequences on
 * top of LivingRoomVolume. ChoiceSelection picks the branch and sets the counters and the player
 * animation. Update advances per-frame counters that switch the TV on and off, start exit
 * animations and end in CounterReached. LeaveVolume then applies stat, mental-fortitude and clock
 * changes before handing back to the base class. Clip lengths loaded in Awake set the timing, and
 * the nap branch shares GH.PlayerHandlerRef.isSleeping with the rest of the game to mark sleep.
 */
using UnityEngine;
using myNamespace;

public class SofaVolume : LivingRoomVolume
{
    /// <summary>
    /// Bounds in seconds for the random TV viewing length picked in ChoiceSelection; Random.Range
    /// on floats can return any value from 9 to 12.
    /// </summary>
    protected float interactionTimeMin = 9f;
    protected float interactionTimeMax = 12f;

    //TV
    public GameObject TVScreenGO;
    public GameObject TVScreenLightGO;
    public Animator SofaAnimRef;
    protected Animator tvScreenLightAnim;
    protected TVScreen TVScreenScript;
    protected float useTVAnimTime;
    protected float exitTVAnimTime;
    protected bool hasStartedExitTVAnim;
    /// <summary>
    /// True while the TV is on. TurnOnTV and TurnOffTV check it, so repeated calls from Update and
    /// LeaveVolume play the switch sound and animator triggers only once.
    /// </summary>
    protected bool hasTurnedOnTV;

    //SLEEP
    protected float enterNapAnimTime;
    protected float leaveNapAnimTime;
    private float hasFallenAsleepCounter;
    private bool hasFallenAsleep;
    private float updateHourCounter;
    /// <summary>
    /// Seconds of real time the player stays asleep before WokeUp runs: 4 by default, replaced by
    /// PrepareToSleep with the long (3) or short (1.5) value.
    /// </summary>
    private float updateHourCounterMax = 4f;
    private float updateHourCounterMaxLong = 3f;
    private float updateHourCounterMaxShort = 1.5f;
    private int timeEntered;
    private int sleepyStatEntered;
    private int playerWakeUpHour;
    private int amountOfSleepNeeded;
    /// <summary>
    /// Cap on amountOfSleepNeeded, equal to two hours at 3600 per hour.
    /// </summary>
    private int amountOfSleepMax = 7200;
    private int timeSlept;

    public override void Awake()
    {
        base.Awake();

        // Each clip is loaded only to read its length. If a path does not resolve to an
        // AnimationClip, the as cast yields null and reading length throws.
        AnimationClip tvExit = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Sofa/WatchTV/WatchTV_Exit") as AnimationClip;
        exitTVAnimTime = tvExit.length;

        AnimationClip tvUse = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Sofa/WatchTV/WatchTV_Use") as AnimationClip;
        useTVAnimTime = tvUse.length;

        AnimationClip napEnter = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Sofa/Nap/SofaNap_Enter") as AnimationClip;
        enterNapAnimTime = napEnter.length;

        AnimationClip napExit = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Sofa/Nap/SofaNap_Leave") as AnimationClip;
        leaveNapAnimTime = napExit.length;

        tvScreenLightAnim = TVScreenLightGO.GetComponent<Animator>();

        TVScreenScript = TVScreenGO.GetComponent<TVScreen>();

    }

    public override void Start()
    {
        base.Start();

        // Sets the default modifier ranges so they exist before any choice is made.
        SetNormalTime();
    }

    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        // The selection flag is checked before the base call, so a disabled sofa choice stops
        // entry without running the base entry logic.
        if (GH.InteractionChoiceRef.SofaSelection.canTakeInteraction == false)
        {
            return false;
        }

        bool canUseVolume = base.EnteredInteractionMenu(playerGO);


        if (canUseVolume == false)
        {
            return false;
        }

        // Turns the player to face down only once entry has been accepted.
        PAH.SetDownDirection();
        return true;
    }

    public override void ChoiceSelection(InteractionType type)
    {
        base.ChoiceSelection(type);

        if (type == InteractionType.SOFA_WATCH_TV) //apartment watch tv
        {
            // During the dad-call sequence the current music is left alone. Otherwise it is paused
            // over 1 second and blocked until TurnOffTV releases it.
            if (GH.SoundRef.IsInCallDadSeq == false)
            {
                GH.SoundRef.PauseCurrentMusic(true, 1f);
                GH.SoundRef.MusicPrevented = true;
            }

            textTreeCounterMax = 3f;


            
            // Shorter TV sessions apply only when work is still possible, very-late work narration
            // remains and the theme is not REALITY. Otherwise the normal ranges are set again,
            // which replaces short ranges left by an earlier session.
            if (GH.WorkHandlerRef.CheckCanWork(true) && GH.NarrationTextRef.CheckIfAnyWorkVeryLateTextsRemain() && GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY)
            {
                SetShortTime();

            }
            else
            {
                SetNormalTime();
            }
            

            // Viewing length for this session; Update turns the TV off and starts the exit clip
            // when returnInputCounter reaches it.
            returnInputCounterMax = Random.Range(interactionTimeMin, interactionTimeMax);
            PAH.SetAnimation(AnimState_Normal.USE_TV, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
            // Cleared so the exit step in Update runs once for this session.
            hasStartedExitTVAnim = false;
        }

        else if (type == InteractionType.SOFA_NAP) //apartment sleep
        {
            // Nap state is cleared at every nap start, because hasFallenAsleep and the counters
            // stay set after the previous nap ends.
            ResetNapVarbiables();

            // For naps the return counter only runs after waking, so its limit is the length of
            // the leave clip.
            returnInputCounterMax = leaveNapAnimTime;
            PAH.SetAnimation(AnimState_Normal.USE_SOFA_NAP, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);

            // Set 0.1 s short of the enter-nap clip length.
            textTreeCounterMax = enterNapAnimTime - 0.1f;


        }


    }

    public override void Update()
    {
        base.Update();
        
        if (doUpdate)
        {
            // TV timeline on returnInputCounter: at useTVAnimTime the TV turns on, and at
            // returnInputCounterMax the exit clip starts and the TV turns off. At
            // returnInputCounterMax plus exitTVAnimTime the interaction ends. For example, with a
            // 10.5 s session and a 1 s exit clip, CounterReached fires once the counter reaches
            // 11.5.
            if (this.chosenIntType == InteractionType.SOFA_WATCH_TV)
            {
                returnInputCounter += Time.deltaTime;

                // The upper bound stops the TV from turning on once the session limit has passed,
                // which could otherwise happen when the limit is shorter than the use clip.
                if (returnInputCounter >= useTVAnimTime && hasTurnedOnTV == false && returnInputCounter < returnInputCounterMax)
                {
                    Debug.Log("turning on tv");
                    TurnOnTV();
                }

                if (returnInputCounter >= returnInputCounterMax && hasStartedExitTVAnim == false)
                {
                    hasStartedExitTVAnim = true;
                    PAH.SetAnimation(AnimState_Normal.EXIT_TV, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);

                    Debug.Log("turning off tv");
                    TurnOffTV();

                }

                if (returnInputCounter >= returnInputCounterMax + exitTVAnimTime)
                {
                    CounterReached();
                }
            }
            else if (this.chosenIntType == InteractionType.SOFA_NAP)
            {
                // The player counts as asleep only after the enter clip has had time to play;
                // hasFallenAsleep makes the switch to isSleeping happen once per nap.
                if (hasFallenAsleepCounter < enterNapAnimTime)
                {
                    hasFallenAsleepCounter += Time.deltaTime;
                }
                else
                {
                    if (hasFallenAsleep == false)
                    {
                        
                        hasFallenAsleep = true;
                        GH.PlayerHandlerRef.isSleeping = true;
                        
                    }
                 }

             

                if (GH.PlayerHandlerRef.isSleeping)
                {
                    // update over time in hours
                    updateHourCounter += Time.deltaTime;
                    // When sleep ends, return skips the rest of this frame, so the leave counter
                    // starts on the next frame.
                    if (updateHourCounter > updateHourCounterMax)
                    {
                        WokeUp();
                        updateHourCounter = 0;
                        return;
                    }
                }
                


                // After WokeUp clears isSleeping, returnInputCounter runs for the leave clip
                // length and then ends the nap.
                if (hasFallenAsleep == true && GH.PlayerHandlerRef.isSleeping == false)
                {

                    returnInputCounter += Time.deltaTime;
                    if (returnInputCounter >= returnInputCounterMax)
                    {
                        CounterReached();
                    }
                }
            }
        }

    }

    public override void CounterReached()
    {
        LeaveVolume();
    }

    public override void LeaveVolume(bool wasInterrupted = false)
    {
        // TurnOffTV does nothing if Update already switched the TV off, and covers a session left
        // before that point.
        if (this.chosenIntType == InteractionType.SOFA_WATCH_TV) //apartment watch tv
        {
            TurnOffTV();

            SetTimeIncrease();

            
            GH.StatRef.StatChangeInteraction(InteractionType.SOFA_WATCH_TV, timeIncrease);

            // In the NORMAL theme watching TV in the evening or at night gives the positive
            // amount; in other themes only daytime does.
            if (GH.ThemeHandlerRef.CurrentTheme == Theme.NORMAL)
            {
                if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING
                    || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING
                    || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                {
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.watchTVPositiveMF, GH.MentalFortitudeHandlerRef.watchTVPositiveMC, playerRef, 0, true);

                    GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextLateNightTV);

                }
                else
                {
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.watchTVMF, GH.MentalFortitudeHandlerRef.watchTVMC, playerRef, 0, true);
                }
            }
            else
            {
                if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING
                    || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING
                    || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                {
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.watchTVMF, GH.MentalFortitudeHandlerRef.watchTVMC, playerRef, 0, true);
                    GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextLateNightTV);
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                {
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.watchTVPosRMDayMF, GH.MentalFortitudeHandlerRef.watchTVPosRMDayMC, playerRef, 0, true);
                    GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextDayTV_RM);
                }
                else
                {
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.watchTVMF, GH.MentalFortitudeHandlerRef.watchTVMC, playerRef, 0, true);
                }
            }
            
 
            base.LeaveVolume(wasInterrupted);
            GH.NarrationTextRef.PlayMFIntro_Exhausted();
            // Advances the clock by the TV duration produced by SetTimeIncrease above.
            GH.AddTime(timeIncrease, true, 3f, true);

            PAH.SetUpDirection();

            if (GH.EndingHandlerRef.EndingChosen == false)
            {
                UpdateInteractionMenues();
            }

            LeaveVolumeFinal();
        }

        else if (this.chosenIntType == InteractionType.SOFA_NAP) //apartment sleep
        {
            // Nap stats use timeSlept plus the timeIncrease set in WokeUp. The clock gets 0 here
            // because WokeUp already added that time.
            GH.StatRef.StatChangeInteraction(InteractionType.SOFA_NAP, this.timeSlept + this.timeIncrease);
            GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.napSofaMF, GH.MentalFortitudeHandlerRef.napSofaMC, playerRef, 0, true);
            
            base.LeaveVolume(wasInterrupted);
            GH.NarrationTextRef.PlayMFIntro_Exhausted();
            GH.AddTime(0, true, 3f, true);

            PAH.SetUpDirection();

            if (GH.EndingHandlerRef.EndingChosen == false)
            {
                UpdateInteractionMenues();
            }

            LeaveVolumeFinal();
        }

        
    }

    public override void UpdateInteractionMenues()
    {
        // Menus are left untouched while a forced sleep is active.
        if (GH.MentalFortitudeHandlerRef.GetIsForcedSleep() == false)
        {
            base.UpdateInteractionMenues();
        }
    }

    public void TurnOnTV()
    {
        if (hasTurnedOnTV == false)
        {
            PlayTurnTVOnOff();
            // TV music starts only outside the dad-call sequence; the screen light and screen
            // sprite switch on in every case.
            if (GH.SoundRef.IsInCallDadSeq == false)
            {
                PlayTVMusic();
            }

            tvScreenLightAnim.SetTrigger("On");
            TVScreenScript.tvIsOn = true;
            TVScreenScript.ChangeSprite();
            hasTurnedOnTV = true;
        }
    }

    public void TurnOffTV()
    {
        if (hasTurnedOnTV == true)
        {
            PlayTurnTVOnOff();
            if (GH.SoundRef.IsInCallDadSeq == false)
            {
                StopTVMusic();
                // Releases the music block set in ChoiceSelection and resumes apartment music over
                // 1 second.
                GH.SoundRef.MusicPrevented = false;
                GH.SoundRef.PlayMusic(Musics.APARTMENT, true, 1f);
            }
            
            tvScreenLightAnim.SetTrigger("Off");
            TVScreenScript.tvIsOn = false;
            TVScreenScript.RemoveSprite();
            hasTurnedOnTV = false;
        }
    }

    public void MovedSofaItems()
    {
        SofaAnimRef.SetTrigger("Moved");
    }

    public void NormalSofaItems()
    {
        SofaAnimRef.SetTrigger("Normal");
    }

    /// <summary>
    /// Derives how long the player must sleep from half the sleepy stat, and snaps the clock down
    /// to the hour. A sleepy value of 80 halves to 40, integer division by 10 gives 4 before
    /// rounding, and 4 * 3600 = 14400 is capped to 7200. A value of 15 halves to 7 and gives 0, so
    /// amountOfSleepNeeded becomes 0 and the slower 3 s wake counter is used.
    /// </summary>
    public void PrepareToSleep()
    {
        timeEntered = GH.currentTime;
        sleepyStatEntered = GH.StatRef.GetSleepyValue() / 2;
        amountOfSleepNeeded = Mathf.RoundToInt(sleepyStatEntered / 10) * 3600;
        if (amountOfSleepNeeded > amountOfSleepMax)
        {
            amountOfSleepNeeded = amountOfSleepMax;
        }
        if (amountOfSleepNeeded < 3600)
        {
            updateHourCounterMax = updateHourCounterMaxLong;
            amountOfSleepNeeded = 0;
        }
        else
        {
            updateHourCounterMax = updateHourCounterMaxShort;
            // The clock drops to the start of its hour; for example, 36020 becomes 36000 and
            // timeSlept is 59 - 20 = 39.
            GH.currentTime = Mathf.FloorToInt(timeEntered / 3600f) * 3600;
            timeSlept = 59 - (timeEntered - GH.currentTime);
            
        }

        // Wraps back by 86400 when the floored value reaches a full day.
        playerWakeUpHour = Mathf.FloorToInt(timeEntered / 3600f) * 3600;
        if (playerWakeUpHour >= 86400)
        {
            playerWakeUpHour -= 86400;
        }
    }

    public void WokeUp()
    {
        GH.PlayerHandlerRef.isSleeping = false;
        // Random.Range on ints excludes the upper bound, so 2400 to 3540 seconds (40 to 59
        // minutes) are added.
        timeIncrease = 60 * Random.Range(40, 60); // min & sec
        GH.AddTime(timeIncrease, false, 0, false);
        PAH.SetAnimation(AnimState_Normal.EXIT_SOFA_NAP, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
    }

    public override void SetNormalTime()
    {
        // Normal TV sessions use 1 to 2 hours and 4 to 58 minutes.
        hourModifierMax = 2f;
        hourModifierMin = 1f;
        minuteModifierMax = 58f;
        minuteModifierMin = 4f;
    }
    public void SetShortTime()
    {
        // Short TV sessions use no hours and 33 to 43 minutes.
        hourModifierMax = 0f;
        hourModifierMin = 0f;
        minuteModifierMax = 43f;
        minuteModifierMin = 33f;
    }

    public void ResetNapVarbiables()
    {
        timeEntered = 0;
        sleepyStatEntered = 0;
        playerWakeUpHour = 0;
        hasFallenAsleepCounter = 0;
        updateHourCounter = 0;
        returnInputCounter = 0;
        hasFallenAsleep = false;
        timeSlept = 0;
    }

    public override void ResumeFromTextTree()
    {
        base.ResumeFromTextTree();
        // Once the text tree closes, the nap continues with the fall-asleep clip.
        PAH.SetAnimation(AnimState_Normal.FALL_ASLEEP_SOFA_NAP, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
    }

    public void PlayTVMusic()
    {
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            // In REALITY the TV music plays at a lower pitch; StopTVMusic puts the pitch back to
            // 1.
            GH.SoundRef.SFXRef.tvStringMusicAmb.pitch = 0.7f;
        }
        
        // Playback starts at a random point in the first 20 seconds of the clip.
        GH.SoundRef.SFXRef.tvStringMusicAmb.time = Random.Range(0f, 20f);
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.tvStringMusicAmb, GH.SoundRef.SFXRef.tvStringMusicVolume, 0);
    }

    public void StopTVMusic()
    {
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.tvStringMusicAmb);
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            GH.SoundRef.SFXRef.tvStringMusicAmb.pitch = 1f;
        }
        
    }

    public void PlayTurnTVOnOff()
    {
        GH.SoundRef.SFXRef.PlayTVOnOff();
    }

}
