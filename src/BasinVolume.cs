/*
 * Runs the sink interactions: washing hands, brushing teeth, a chance-rolled pill event in the
 * REALITY theme, and an overdose action. ChoiceSelection calls a Start method that reads animation
 * clip lengths, sets the time modifiers and a random duration in returnInputCounterMax, plays
 * sounds and sets the player animation. Update then advances returnInputCounter each frame and
 * drives the faucet and basin water animators along that timeline, spawning drop prefabs at random
 * intervals while the water runs. When the timeline ends, CounterReached calls LeaveVolume, which
 * applies stats, time and mental fortitude and resets the per-use state.
 */
using UnityEngine;
using myNamespace;

public class BasinVolume : BathroomVolume
{
    /// <summary>
    /// Set once brushing reaches its idle window; reset in CounterReached and LeaveVolume.
    /// </summary>
    bool hasStartedIdleSound = false;

    /// <summary>
    /// Clip lengths in seconds, read by the Start methods; Update compares returnInputCounter
    /// against them to place the water and exit steps.
    /// </summary>
    protected float exitAnimDuration;
    protected float enterAnimDuration;
    /// <summary>
    /// Keeps the exit animation from being restarted on every frame once the counter has passed its
    /// maximum.
    /// </summary>
    protected bool hasRunExitAnim = false;

    /// <summary>
    /// Random.Range with floats can return either end, so a wash lasts 5 to 8 seconds of counter
    /// time before the exit starts.
    /// </summary>
    protected float washHandsInputCounterMin = 5;
    protected float washHandsInputCounterMax = 8;

    /// <summary>
    /// Used outside REALITY; the severe range below is used in REALITY.
    /// </summary>
    protected float brushTeethNormalInputCounterMin = 7;
    protected float brushTeethNormalInputCounterMax = 9;

    protected float brushTeethSevereInputCounterMin = 10;
    protected float brushTeethSevereInputCounterMax = 12;

    /// <summary>
    /// Seconds after returnInputCounterMax at which brushing turns the water off again.
    /// </summary>
    float turnWaterOffBrushTeethExitAnimTime = 2;

    public GameObject waterSpawnCoord;
    protected GameObject basinWaterDrop;
    public Animator faucetAnimRef;

    /// <summary>
    /// Seconds since the last drop, compared against spawnWaterCounterMax, which is re-rolled
    /// between spawnWaterCounterMaxMin and spawnWaterCounterMaxMax after each drop. Since
    /// spawnWaterCounterMax starts at 0, the first frame with the water on spawns a drop at once.
    /// </summary>
    protected float spawnWaterCounter = 0;
    protected float spawnWaterCounterMaxMax = 0.3f;
    protected float spawnWaterCounterMaxMin = 0.1f;
    protected float spawnWaterCounterMax;

    /// <summary>
    /// Sets the sorting order of each new drop; reset in LeaveVolume.
    /// </summary>
    protected int numberOfWaterDropsSpawned = 0;

    /// <summary>
    /// True while the faucet is on; drop spawning and both turn-off steps check it.
    /// </summary>
    protected bool hasTurnedWaterOn = false;

    public GameObject basinWaterGO;

    /// <summary>
    /// Pill and overdose run a plain timed animation instead of the basin timeline, and LeaveVolume
    /// reads these flags to choose its stat and ending handling.
    /// </summary>
    bool isTakingPill = false;
    bool isTakingOverdose = false;


    // Use this for initialization
    public override void Start ()
    {
        base.Start();

        textTreeCounterMax = 3;
        // Loaded here and instantiated by CreateWaterDrop.
        basinWaterDrop = Resources.Load("Prefabs/Fluids/BasinDrop") as GameObject;
    }
    


    // BATHROOM UNIQUE SECTION
    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        // Checked before the base call, so a disabled basin choice returns false without running
        // the base entry logic.
        if (!GH.InteractionChoiceRef.BasinSelection.canTakeInteraction)
        {
            return false;
        }

        bool returnValue = base.EnteredInteractionMenu(playerGO);

        if (!returnValue)
        {
            return false;
        }

        // The player is turned to face down only after a successful base entry.
        PAH.SetDownDirection();

        return true;
    }



    public override void ChoiceSelection(InteractionType type)
    {
        base.ChoiceSelection(type);

        GH.WrapperRef.GameHUDScript.TurnOffInteractionText(MyNamespace.interactionTextArray[2]);

        // Branches on chosenIntType, read after the base call, not on the type argument.
        if (chosenIntType == InteractionType.B_SINK_WASH_HANDS)
        {
            StartWashingHands();
        }
        else if (chosenIntType == InteractionType.B_SINK_BRUSH_TEETH)
        {
            if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
            {
                // In REALITY, a successful roll replaces brushing with the pill event, and the
                // text tree check is turned off for it, as it is for the overdose below.
                if (GH.EventChanceRef.RollEventChance(EventDepressionType.TAKE_PILL, EventLonelinessType.NONE, EventPhobiaType.NONE))
                {
                    shouldCheckTextTree = false;
                    StartTakingPill();
                }
                else
                {
                    StartBrushingTeeth();
                }
            }
            else
            {
                StartBrushingTeeth();
            }
        }
        else if (chosenIntType == InteractionType.B_BE_BASIN)
        {
            shouldCheckTextTree = false;
            StartTakingOverdose();
        }
    }



    public void StartWashingHands()
    {
		// Only the clip lengths are used; they set when the water turns on and how long Update
		// waits after returnInputCounterMax.
		AnimationClip enterAnimClip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Basin/WashHands/WashHands_Use") as AnimationClip;
		AnimationClip exitAnimClip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Basin/WashHands/WashHands_Exit") as AnimationClip;

		enterAnimDuration = enterAnimClip.length;
        exitAnimDuration = exitAnimClip.length;

        // No hours and 1 to 5 minutes; these are set before SetTimeIncrease is called in
        // LeaveVolume.
        hourModifierMax = 0;
        hourModifierMin = 0;


        minuteModifierMax = 5;
        minuteModifierMin = 1;

        returnInputCounterMax = Random.Range(washHandsInputCounterMin, washHandsInputCounterMax);


        // The water sounds start here, while the faucet animators switch on only once the enter
        // animation has finished in Update.
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.washHandsStart, GH.SoundRef.SFXRef.washHandsStartVolume);
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.washHandsLoop, GH.SoundRef.SFXRef.washHandsLoopVolume, 1.8f);


        PAH.SetAnimation(AnimState_Normal.USE_WASH_HANDS, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
    }




    public void StartBrushingTeeth()
    {
		AnimationClip enterAnimClip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Basin/BrushTeeth/BrushTeeth_Enter") as AnimationClip;
		AnimationClip exitAnimClip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Basin/BrushTeeth/BrushTeeth_Exit") as AnimationClip;

		enterAnimDuration = enterAnimClip.length;
        exitAnimDuration = exitAnimClip.length;


        GH.SoundRef.SFXRef.PlayBrushTeethPickUp();


        // Other themes use 1 to 5 minutes, a 7 to 9 second counter and idle state 0; REALITY uses
        // 7 to 10 minutes, 10 to 12 seconds and idle state 1.
        if (GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY) // NON-REALITY THEMES
        {
            hourModifierMax = 0;
            hourModifierMin = 0;


            minuteModifierMax = 5;
            minuteModifierMin = 1;


            returnInputCounterMax = Random.Range(brushTeethNormalInputCounterMin, brushTeethNormalInputCounterMax);


            PAH.SetBrushTeethIdleState(0);
        }
        else // REALITY
        {
            hourModifierMax = 0;
            hourModifierMin = 0;


            minuteModifierMax = 10;
            minuteModifierMin = 7;


            returnInputCounterMax = Random.Range(brushTeethSevereInputCounterMin, brushTeethSevereInputCounterMax);


            PAH.SetBrushTeethIdleState(1);
        }

        PAH.SetAnimation(AnimState_Normal.USE_BRUSH_TEETH, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
    }




    public void StartTakingPill()
    {
        hourModifierMax = 0;
        hourModifierMin = 0;

        minuteModifierMax = 2;
        minuteModifierMin = 1;

        // The depression stat event is applied here, when the pill starts, not in LeaveVolume.
        GH.StatRef.StatChangeDepEvent(EventDepressionType.TAKE_PILL, EventSeverityLevel.NONE);


        AnimationClip AC = Resources.Load("Prefabs/Player_And_Handlers/Animations/Reality" + "/" + "RM_TakePill") as AnimationClip;
        // The counter limit is the clip length, so Update leaves as soon as the pill animation has
        // played.
        returnInputCounterMax = AC.length;
        isTakingPill = true;

        PAH.SetAnimation(AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.RM_TAKE_PILL);


        GH.SoundRef.SFXRef.PlayTakePills();
    }



    public void StartTakingOverdose()
    {
        // No time modifiers are set, since the overdose branch of LeaveVolume adds no time.
        AnimationClip AC = Resources.Load("Prefabs/Player_And_Handlers/Animations/Reality" + "/" + "RM_TakeOverdose_BE") as AnimationClip;
        returnInputCounterMax = AC.length;

        PAH.SetAnimation(AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.RM_TAKE_OVERDOSE_BE);
        isTakingOverdose = true;


        GH.SoundRef.SFXRef.PlayBE_TakeOverdose();
    }


    public override void Update()
    {
        if (doUpdate)
        {
            base.Update();


            returnInputCounter += Time.deltaTime;

            // Pill and overdose skip the faucet timeline and only wait for the counter.
            if (isTakingPill || isTakingOverdose)
            {
                if (returnInputCounter >= returnInputCounterMax)
                {
                    CounterReached();
                }
            }
            else if(chosenIntType == InteractionType.B_SINK_WASH_HANDS)
            {
                // Water turns on once, between the end of the enter animation and
                // returnInputCounterMax; if enterAnimDuration exceeded the rolled maximum it would
                // not turn on, and the turn-off step below would be skipped as well.
                if (returnInputCounter >= enterAnimDuration && returnInputCounter <= returnInputCounterMax && hasTurnedWaterOn == false)
                {
                    basinWaterGO.GetComponent<Animator>().SetTrigger("TurnOn");
                    faucetAnimRef.SetTrigger("On");

                    hasTurnedWaterOn = true;
                }

                if (returnInputCounter > returnInputCounterMax)
                {
                    if (hasTurnedWaterOn == true)
                    {
                        basinWaterGO.GetComponent<Animator>().SetTrigger("TurnOff");
                        faucetAnimRef.SetTrigger("Off");

                        hasTurnedWaterOn = false;

                        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.washHandsLoop);
                        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.washHandsStop, GH.SoundRef.SFXRef.washHandsStopVolume);
                    }

                    if (hasRunExitAnim == false)
                    {
                        PAH.SetAnimation(AnimState_Normal.EXIT_WASH_HANDS, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);

                        hasRunExitAnim = true;
                    }
                }

                // Example: enter 1.5 s, maximum 6.2 s, exit 1.0 s gives water on at 1.5 s, the
                // exit animation and water off after 6.2 s, and CounterReached at 7.2 s.
                if (returnInputCounter >= returnInputCounterMax + exitAnimDuration)
                {
                    CounterReached();
                }
            }
            else if(chosenIntType == InteractionType.B_SINK_BRUSH_TEETH)
            {
                // Only marks the flag; this block plays no sound.
                if(returnInputCounter >= enterAnimDuration && returnInputCounter <= returnInputCounterMax && hasStartedIdleSound == false)
                {
                    hasStartedIdleSound = true;
                }

                // Brushing turns the water on only after the counter passes its maximum, as the
                // exit animation starts, which is the reverse of washing hands.
                if(returnInputCounter > returnInputCounterMax && hasRunExitAnim == false)
                {
                    if(hasTurnedWaterOn == false)
                    {
                        basinWaterGO.GetComponent<Animator>().SetTrigger("TurnOn");
                        faucetAnimRef.SetTrigger("On");

                        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.washHandsStart, GH.SoundRef.SFXRef.washHandsStartVolume);
                        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.washHandsLoop, GH.SoundRef.SFXRef.washHandsLoopVolume, 1.8f);

                        hasTurnedWaterOn = true;
                    }

                    if(hasRunExitAnim == false)
                    {
                        PAH.SetAnimation(AnimState_Normal.EXIT_BRUSH_TEETH, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);

                        hasRunExitAnim = true;
                    }
                }

                // If exitAnimDuration is under 2 seconds, the step below leaves first, and
                // LeaveVolume turns the water off instead.
                if(returnInputCounter >= returnInputCounterMax + turnWaterOffBrushTeethExitAnimTime && hasTurnedWaterOn == true) // this is so the water turns off while the player is pulling the toothbrush out of their mouth
                {
                    basinWaterGO.GetComponent<Animator>().SetTrigger("TurnOff");
                    faucetAnimRef.SetTrigger("Off");

                    GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.washHandsLoop);
                    GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.washHandsStop, GH.SoundRef.SFXRef.washHandsStopVolume);

                    hasTurnedWaterOn = false;
                }

                if(returnInputCounter >= returnInputCounterMax + exitAnimDuration) // this is so the player can finish their exit animation before being forced out (this will likely only be true once, to force the player out)
                {
                    CounterReached();
                }
            }
        }


        // This block sits outside the doUpdate check, so drops keep spawning whenever the water is
        // on, even while updates are paused.
        if(hasTurnedWaterOn == true)
        {
            spawnWaterCounter += Time.deltaTime;


            if(spawnWaterCounter >= spawnWaterCounterMax)
            {
                CreateWaterDrop();
                spawnWaterCounter = 0;

                spawnWaterCounterMax = Random.Range(spawnWaterCounterMaxMin, spawnWaterCounterMaxMax);
            }
        }
    }


    public override void CounterReached()
    {
        // These flags are reset here, and again in LeaveVolume, so the next use of the sink starts its
        // sequence from the beginning.
        hasRunExitAnim = false;
        hasStartedIdleSound = false;
        LeaveVolume();
    }




    public override void LeaveVolume(bool wasInterrupted = false)
    {
        // While the current ending is BE_ALT_END, the method does nothing, so the flags and the
        // water stay as they are.
        if(GH.EndingHandlerRef.CurrentEnding != EndingTypes.BE_ALT_END)
        {
            // The overdose branch adds no time and applies no interaction stats; it unlocks the
            // bathtub bad-ending choice and refreshes the menu, and it does not call
            // LeaveVolumeFinal.
            if (isTakingOverdose)
            {
                base.LeaveVolume(wasInterrupted);
                PAH.SetDownDirection();
                isTakingOverdose = false;

                GH.InteractionChoiceRef.BadEndingActivateBathtub();
                GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
            }
            else
            {
                // Must run before the stat change and AddTime below, which both use timeIncrease,
                // and after a Start method has set the hour and minute modifiers.
                SetTimeIncrease();


                if (chosenIntType == InteractionType.B_SINK_WASH_HANDS)
                {
                    GH.StatRef.StatChangeInteraction(InteractionType.B_SINK_WASH_HANDS, timeIncrease);
                }
                else if (chosenIntType == InteractionType.B_SINK_BRUSH_TEETH)
                {
                    // The pill path keeps chosenIntType as brushing teeth, so isTakingPill selects
                    // the stat entry.
                    if (isTakingPill)
                    {
                        GH.StatRef.StatChangeInteraction(InteractionType.B_SINK_TAKE_PROZAC, timeIncrease);
                    }
                    else
                    {
                        GH.StatRef.StatChangeInteraction(InteractionType.B_SINK_BRUSH_TEETH, timeIncrease);
                    }
                }


                base.LeaveVolume(wasInterrupted);
                GH.AddTime(timeIncrease, true, 3, true, null, true);
                PAH.SetDownDirection();


                // Per-use state is reset, and the water is forced off in case LeaveVolume runs
                // before Update's own turn-off step.
                numberOfWaterDropsSpawned = 0;
                hasRunExitAnim = false;
                hasStartedIdleSound = false;
                if (hasTurnedWaterOn == true)
                {
                    basinWaterGO.GetComponent<Animator>().SetTrigger("TurnOff");
                    faucetAnimRef.SetTrigger("Off");
                    GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.washHandsLoop);
                    hasTurnedWaterOn = false;
                }


                if (GH.EndingHandlerRef.EndingChosen == false)
                {
                    UpdateInteractionMenues();
                }
                if (chosenIntType == InteractionType.B_SINK_BRUSH_TEETH && isTakingPill == false)
                {
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.brushTeethMF, GH.MentalFortitudeHandlerRef.brushTeethMC, playerRef, 0);
                }
                else if (isTakingPill)
                {
                    // The pill cost grows with the pill count: takePillsBaseMF plus takePillsMF
                    // times numOfPillsTaken; for example, a base of 5, 2 per pill and 3 pills give
                    // 11.
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.takePillsBaseMF + (GH.MentalFortitudeHandlerRef.takePillsMF * GH.EventChanceRef.numOfPillsTaken), GH.MentalFortitudeHandlerRef.takePillsMC, playerRef, 0);
                    GH.NarrationTextRef.PlayRM_EventPills();

                }


                // Cleared only after the mental fortitude branch, which reads it.
                isTakingPill = false;


                LeaveVolumeFinal();
            }
        }
    }




    public override void UpdateInteractionMenues()
    {
        // Skipped entirely while forced sleep is active; otherwise the wash-hands choice is
        // checked before the base refresh.
        if(GH.MentalFortitudeHandlerRef.GetIsForcedSleep() == false)
        {
            GH.InteractionChoiceRef.CheckWashHands();
            base.UpdateInteractionMenues();
        }
    }



    public void CreateWaterDrop()
    {
        // Integer Random.Range excludes its maximum, so the tilt is a whole degree from -20 to 19,
        // while the float x offset lies within plus or minus 0.1.
        float randomRot = Random.Range(-20, 20);
        float randomXPos = Random.Range(-0.1f, 0.1f);


        numberOfWaterDropsSpawned = numberOfWaterDropsSpawned + 1;


        GameObject createdDrop = Instantiate(basinWaterDrop) as GameObject;
        // The drop is parented to the basin, then placed in world space at the spawn point shifted
        // by the x offset.
        createdDrop.transform.SetParent(this.gameObject.transform, false);
        createdDrop.transform.position = new Vector3(waterSpawnCoord.transform.position.x + randomXPos, waterSpawnCoord.transform.position.y, waterSpawnCoord.transform.position.z);
        // spawnPos holds only the offset for x but the world y and z.
        createdDrop.GetComponent<BaseFluid>().spawnPos = new Vector3(randomXPos, waterSpawnCoord.transform.position.y, waterSpawnCoord.transform.position.z);

        createdDrop.transform.localEulerAngles = new Vector3(0, 0, randomRot);
        // Each drop gets a higher sorting order than the one before it, so newer drops draw on top
        // until LeaveVolume resets the count.
        createdDrop.GetComponent<SpriteRenderer>().sortingOrder = numberOfWaterDropsSpawned;
        createdDrop.GetComponent<BaseFluid>().sortingOrderModifier = numberOfWaterDropsSpawned;
    }
}
