/*
 * Runs eating at a kitchen table, or cleaning it when the food has gone old, as a KitchenVolume.
 * Start rebuilds the table props from the food type, eaten stage and flags saved on GH.
 * ChoiceSelection then starts the animation and sound. While doUpdate is set, Update advances
 * eatFoodCounter each frame and steps GH.foodEatenStateSave through the stages at the times in
 * timesToUpdateFood, rebuilding the props at each step. Three endings reach LeaveVolume:
 * EatingDone, leaving the food when a text-tree effect set willLeaveFood, and CleaningDone.
 * LeaveVolume turns the stages reached into game time, stat and mental-fortitude changes and a
 * dirty plate, then resets the shared state.
 */
using UnityEngine;
using UnityEngine.UI;

public class KChairVolume : KitchenVolume
{    // Coordinates and positions used to place dishes, cutlery etc
    /// <summary>
    /// Anchor objects whose world positions are copied onto spawned props. The plate anchor also
    /// places the food and the flies.
    /// </summary>
    public GameObject CoordPlate;
    public GameObject CoordGlass;
    public GameObject StatCoord;

    // Reference to the chair
    public GameObject chairControllerGO;

    // Objects representing food
    public GameObject currentPlate;
    public GameObject currentFood;
    public GameObject currentDrink;

    /// <summary>
    /// Seconds elapsed in the current eating or cleaning run, compared against timesToUpdateFood or
    /// returnInputCounterMax. LeaveVolume sets it back to 0.
    /// </summary>
    public float eatFoodCounter = 0.0f;
    /// <summary>
    /// Counts the stage thresholds passed in this run. SetTimeIncrease adds one random time chunk
    /// per count and then zeroes it.
    /// </summary>
    public int sequencesCompleted = 0;


    /// <summary>
    /// Holds at most one flies instance. CreateFlies only spawns when this is null, and RemoveFlies
    /// nulls it after destroying it.
    /// </summary>
    protected GameObject fliesGO;
    /// <summary>
    /// Needs a KSinkVolume component, which LeaveVolume notifies after queuing a dirty plate.
    /// </summary>
    public GameObject sinkVol;

    // Timers used for when food should be removed from table etc
    protected bool[] hasEatenFood = new bool[5];
    /// <summary>
    /// Stage start times in seconds: NONE, LITTLE, MEDIUM, A_LOT, DONE. Start indexes this array
    /// with the saved eaten state cast to int, so that value must stay within 0–4. The array must
    /// also keep the same length as hasEatenFood.
    /// </summary>
    protected int[] timesToUpdateFood = new int[] { 0, 2, 4, 6, 8 };
    /// <summary>
    /// Cleaning length in seconds. Start copies it into returnInputCounterMax, which Update
    /// compares against when food is old.
    /// </summary>
    protected int timeToClean = 6;
    protected bool hasStartedExitAnim = false;
    /// <summary>
    /// Length of the exit-eating clip. Update adds it after the final threshold so the run ends
    /// only once that animation has had time to play.
    /// </summary>
    protected float exitAnimTime = 0.0f;

    /// <summary>
    /// Extra seconds the character stays seated after the A_LOT time when leaving food. Starting
    /// from 6, the exit animation begins at 10 s and LeaveVolume runs at 10 s plus exitAnimTime.
    /// </summary>
    private int waitBeforeLeavingTime = 4;
    /// <summary>
    /// Set by TriggerTextTreeEffect. Update consumes it at the A_LOT threshold, and
    /// LeaveFoodOnTable clears it.
    /// </summary>
    public bool willLeaveFood = false;
    /// <summary>
    /// True once the character has chosen to abandon the meal. It switches Update into the leaving
    /// branch and changes which stat, mood and cleanup steps LeaveVolume takes.
    /// </summary>
    private bool isLeavingFood = false;
    /// <summary>
    /// When set, LeaveVolume makes the player sad after leaving, unless sleep-only or forced sleep
    /// applies. It is cleared afterwards.
    /// </summary>
    private bool triggerSadnessOnLeave = false;
    /// <summary>
    /// Chooses the eat-and-think mental fortitude bonus on the next LeaveVolume, which clears it.
    /// </summary>
    private bool triggerEatAndThink = false;


    /// <summary>
    /// Caches the exit clip length once, because Update needs it on every frame of the ending.
    /// </summary>
    public override void Awake()
    {
        // Runs first so the inherited setup is done before this class adjusts its own timing.
        base.Awake();
    
        AnimationClip tempClip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Eat/Eat_Exit") as AnimationClip;
        // Only the clip's length is kept. The clip itself is not used here.
        exitAnimTime = tempClip.length;

        // set the time for the text tree animation to start
        textTreeCounterMax = 3.5f;
    }

    /// <summary>
    /// Restores the table from saved GH state, so a meal in progress or a spoiled one shows up
    /// correctly when the room loads.
    /// </summary>
    public override void Start()
    {
        base.Start();
        // If food has not been spoiled, start food on the correct eaten stage
        if (!GH.GetFoodIsOld())
        {
            // Resumes at the saved stage's start time. For example, a saved state with integer
            // value 2 sets the counter to 4. Because hasEatenFood starts all false, thresholds 0–2
            // are passed again on the first running frame. That re-places the props and adds three
            // to sequencesCompleted.
            eatFoodCounter = timesToUpdateFood[((int)GH.foodEatenStateSave)];
        }
        else
        {
            // Spoiled food runs the cleaning timer instead, which has to start from zero.
            eatFoodCounter = 0.0f;
        }

        if (GH.foodOnTable)
        {
            // Props are only rebuilt when GH reports food on the table. Otherwise the table stays
            // empty.
            PlaceFoodOnTable();
            if (GH.GetFoodIsOld()){
                // Spoiled food gets flies, and the interaction length is set to the cleaning time.
                CreateFlies();
                returnInputCounterMax = timeToClean;
            }
        }
    }


    /// <summary>
    /// Drives stage progression and ends the run once the matching time is reached. Timing only
    /// advances while the inherited doUpdate flag is set.
    /// </summary>
    public override void Update()
    {
        base.Update();
        // Counts the time it takes until food has moved to next "stage" 
        // e.g. if player has eaten a little timer about to count to medium

        if (doUpdate)
        {
            // Real frame time is accumulated, so the stage times are in seconds.
            eatFoodCounter += Time.deltaTime;

            // If food has not been spoiled
            if (!GH.GetFoodIsOld())
            {
                // Stage 0 only counts and records NONE. The props placed at Start or on selection
                // are left as they are.
                if (eatFoodCounter > timesToUpdateFood[0])
                {
                    if (!hasEatenFood[0])
                    {
                        sequencesCompleted++;
                        GH.foodEatenStateSave = GameHandler.foodEatenState.NONE;
                        hasEatenFood[0] = true;
                    }   
                }

                // Each stage check fires once per run through its hasEatenFood flag, even though
                // the counter stays above the threshold on later frames.
                if (eatFoodCounter > timesToUpdateFood[1])
                {
                    if (!hasEatenFood[1])
                    {
                        sequencesCompleted++;
                        GH.foodEatenStateSave = GameHandler.foodEatenState.LITTLE;
                        PlaceFoodOnTable();
                        hasEatenFood[1] = true;
                    }
                }


                if (eatFoodCounter > timesToUpdateFood[2])
                {
                    if (!hasEatenFood[2])
                    {
                        sequencesCompleted++;
                        GH.foodEatenStateSave = GameHandler.foodEatenState.MEDIUM;
                        PlaceFoodOnTable();
                        hasEatenFood[2] = true;
                    } 
                }


                // When food is left behind by player
                if (willLeaveFood)
                {
                    // This check sits before the regular block so that LeaveFoodOnTable can set
                    // isLeavingFood in the same frame. That skips the A_LOT stage and switches to
                    // the leaving branch below.
                    if(eatFoodCounter > timesToUpdateFood[3])
                    {
                        if (!hasEatenFood[3])
                        {
                            // hasEatenFood[3] is not set here. Re-entry is prevented instead
                            // because LeaveFoodOnTable clears willLeaveFood.
                            LeaveFoodOnTable();
                        }                                            
                    }
                }

                // Handles regular eating animation
                if (!isLeavingFood)
                {
                    if (eatFoodCounter > timesToUpdateFood[3])
                    {
                        if (!hasEatenFood[3])
                        {
                            sequencesCompleted++;
                            GH.foodEatenStateSave = GameHandler.foodEatenState.A_LOT;
                            PlaceFoodOnTable();
                            hasEatenFood[3] = true;
                        }                
                    }

       
                    // Past the DONE time, the finished props are shown and the exit animation
                    // starts, and the eating sound stops.
                    if (eatFoodCounter > timesToUpdateFood[4])
                    {
                        if (!hasEatenFood[4])
                        {
                            sequencesCompleted++;
                            GH.foodEatenStateSave = GameHandler.foodEatenState.DONE;
                            PlaceFoodOnTable();
                            hasEatenFood[4] = true;
                            PAH.SetAnimation(myNamespace.AnimState_Normal.EXIT_TABLE);
                            StopEatingSFX();
                        } 
                    }

                    // With an exit clip of, say, 1.5 s, EatingDone runs at 9.5 s.
                    if (eatFoodCounter > (timesToUpdateFood[4] + exitAnimTime))
                    {
                            EatingDone();
                    }
                }
                else // Character leaves food on table
                {
                    // Leaving path: the exit animation starts 4 s after the A_LOT time. The stage
                    // counts toward time but does not change the saved eaten state.
                    if (eatFoodCounter > (waitBeforeLeavingTime + timesToUpdateFood[3]))
                    {
                        if (!hasEatenFood[4])
                        {
                            sequencesCompleted++;
                            hasEatenFood[4] = true;
                            PAH.SetAnimation(myNamespace.AnimState_Normal.EXIT_TABLE);
                        }
                    }


                    if (eatFoodCounter > (waitBeforeLeavingTime + timesToUpdateFood[3] + exitAnimTime))
                    {
                        // LeaveVolume is called directly, not EatingDone, so the props and
                        // GH.foodOnTable stay as they are. LeaveVolume then marks the food as old.
                        LeaveVolume();
                    }
                }
            }
            // If food is old and player is cleaning table
             else
            {
                // Cleaning ends once the counter reaches the cleaning time set by Start, or the
                // inherited value otherwise.
                if (eatFoodCounter >= returnInputCounterMax)
                {
                    CleaningDone();
                }
            }
        }
    }


    /// <summary>
    /// Normal end of a meal. The food and stage state are reset before LeaveVolume, so the next
    /// visit starts with an empty table.
    /// </summary>
    public void EatingDone()
    {
        eatFoodCounter = timesToUpdateFood[0];
        GH.foodEatenStateSave = GameHandler.foodEatenState.NONE;
        RemoveFoodFromTable();
        GH.foodOnTable = false;

        // Clears every stage guard so a later meal passes through all thresholds again.
        for (int i = 0; i < hasEatenFood.Length; i++)
        {
            hasEatenFood[i] = false;
        }

        LeaveVolume();
    }

    /// <summary>
    /// End of cleaning. It resets the same state as EatingDone, also removes the flies and sets
    /// canCook back to true before leaving.
    /// </summary>
    public void CleaningDone()
    {
        GH.foodOnTable = false;

        for (int i = 0; i < hasEatenFood.Length; i++)
        {
            hasEatenFood[i] = false;
        }

        GH.foodEatenStateSave = GameHandler.foodEatenState.NONE;
        eatFoodCounter = timesToUpdateFood[0];
        RemoveFoodFromTable();
        RemoveFlies();
        GH.PlayerHandlerRef.canCook = true;
        LeaveVolume();
    }


    /// <summary>
    /// Destroys the three prop objects and nulls their fields, so each Place method rebuilds from
    /// an empty table.
    /// </summary>
    public void RemoveFoodFromTable()
    {
        Destroy(currentPlate);
        Destroy(currentDrink);
        Destroy(currentFood);
        currentPlate = null;
        currentDrink = null;
        currentFood = null;
    }

    /// <summary>
    /// Rebuilds props for the saved food type. Any other type value places nothing and keeps the
    /// current props.
    /// </summary>
    public void PlaceFoodOnTable()
    {
        if (GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST)
        {
            PlaceBreakfastOnTable();
        }
        else if (GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
        {
            PlaceLunchOnTable();
        }
        else if (GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER)
        {
            PlaceDinnerOnTable();
        }
        else if (GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
        {
            PlaceSnackOnTable();
        }
    }


    /// <summary>
    /// Plate and milk glass are always placed. A sandwich model is chosen for NONE through A_LOT,
    /// so DONE leaves just the plate and glass.
    /// </summary>
    public void PlaceBreakfastOnTable()
    {
        RemoveFoodFromTable();
        currentPlate = CreateItem("Plate");
        currentPlate.transform.position = CoordPlate.transform.position;

        currentDrink = CreateItem("MilkGlass");
        currentDrink.transform.position = CoordGlass.transform.position;

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.NONE)
        {
            currentFood = CreateItem("WholeSandwich_1");
            currentFood.transform.position = CoordPlate.transform.position;
        }   

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.LITTLE)
        {
            currentFood = CreateItem("WholeSandwich_2");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.MEDIUM)
        {
            currentFood = CreateItem("WholeSandwich_3");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.A_LOT)
        {
            currentFood = CreateItem("WholeSandwich_4");
            currentFood.transform.position = CoordPlate.transform.position;
        }
    }


    /// <summary>
    /// Lunch only clears the table, so no lunch props are shown at any stage.
    /// </summary>
    public void PlaceLunchOnTable()
    {
        RemoveFoodFromTable();
    }

    /// <summary>
    /// Dinner places no separate plate object. Each stage has its own food model at the plate
    /// anchor, and DONE shows the emptied plate model.
    /// </summary>
    public void PlaceDinnerOnTable()
    {
        RemoveFoodFromTable();
        currentDrink = CreateItem("Glass");
        currentDrink.transform.position = CoordGlass.transform.position;
        // Tilts the glass 45 degrees about Z after positioning it.
        currentDrink.transform.Rotate(new Vector3(0.0f, 0.0f, 45.0f));

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.NONE)
        {
            currentFood = CreateItem("DinnerServed");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.LITTLE)
        {
            currentFood = CreateItem("Dinner_Eat_1");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.MEDIUM)
        {
            currentFood = CreateItem("Dinner_Eat_2");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.A_LOT)
        {
            currentFood = CreateItem("Dinner_Eat_3");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.DONE)
        {
            currentFood = CreateItem("DinnerPlate");
            currentFood.transform.position = CoordPlate.transform.position;
        }
    }

    /// <summary>
    /// Same layout as breakfast but with half-sandwich models. DONE again leaves only the plate and
    /// glass.
    /// </summary>
    public void PlaceSnackOnTable()
    {
        RemoveFoodFromTable();
        currentPlate = CreateItem("Plate");
        currentPlate.transform.position = CoordPlate.transform.position;
        currentDrink = CreateItem("MilkGlass");
        currentDrink.transform.position = CoordGlass.transform.position;

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.NONE)
        {
            currentFood = CreateItem("HalfSandwich_1");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.LITTLE)
        {
            currentFood = CreateItem("HalfSandwich_2");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.MEDIUM)
        {
            currentFood = CreateItem("HalfSandwich_3");
            currentFood.transform.position = CoordPlate.transform.position;
        }

        if (GH.foodEatenStateSave == GameHandler.foodEatenState.A_LOT)
        {
            currentFood = CreateItem("HalfSandwich_4");
            currentFood.transform.position = CoordPlate.transform.position;
        }
    }




    /// <summary>
    /// Loads the prefab at the path prefix for the current food type plus itemName, and
    /// instantiates it. Renaming it to itemName drops Unity's clone suffix. Parenting it under this
    /// volume keeps the props with the table.
    /// </summary>
    public GameObject CreateItem(string itemName)
    {
        GameObject tempGO = null;
        if (GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST)
        {
            tempGO = Instantiate(Resources.Load(pathToBreakfast + itemName)) as GameObject;
        }
        else if (GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
        {
            tempGO = Instantiate(Resources.Load(pathToLunch + itemName)) as GameObject;
        }
        else if (GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER)
        {
            tempGO = Instantiate(Resources.Load(pathToDinner + itemName)) as GameObject;
        }
        else if (GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
        {
            tempGO = Instantiate(Resources.Load(pathToSnack + itemName)) as GameObject;
        }
        tempGO.name = itemName;
        tempGO.transform.parent = gameObject.transform;
        return tempGO;
    }


    /// <summary>
    /// Only opens the menu when the table selection allows an interaction. On success it also turns
    /// the player to face up.
    /// </summary>
    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        if (GH.InteractionChoiceRef.TableSelection.canTakeInteraction)
        {
            bool returnBool = base.EnteredInteractionMenu(playerGO);
            if (returnBool)
            {
                PAH.SetUpDirection();
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    // When the player enters a valid interaction (Eat food), set player-animation and start food-timer
    public override void ChoiceSelection(myNamespace.InteractionType type)
    {
        // Fresh food starts eating: chair movement, the use-table animation and the eating loop.
        // Spoiled food starts the cleaning animation and its ambience instead.
        base.ChoiceSelection(type);

        if (!GH.GetFoodIsOld())
        {
            chairControllerGO.GetComponent<FoodChairMoveVol>().PlayerUsedChair();
            PAH.SetAnimation(myNamespace.AnimState_Normal.USE_TABLE);
            PlayEatingSFX();
        }
        else {
            PAH.SetAnimation(myNamespace.AnimState_Normal.CLEAN_TABLE);
            PlayCleanTableAmb();
        }

        GH.WrapperRef.GameHUDScript.TurnOffInteractionText(MyNamespace.interactionTextArray[4]);
    }

    // Increase the time with an amount relating to the type of food eaten, and the amount of times food has been eaten
    protected override void SetTimeIncrease()
    {
        // Picks minute ranges per food type, or a larger fixed range for cleaning. It then draws
        // one random amount per completed stage and sums them into timeIncrease in seconds.
        if (!GH.GetFoodIsOld())
        {
            if (GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST)
            {
                hourModifierMax = 0.0f;
                hourModifierMin = 0.0f;
                minuteModifierMax = 3.0f;
                minuteModifierMin = 1.0f;
               
            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
            {
                hourModifierMax = 0.0f;
                hourModifierMin = 0.0f;
                minuteModifierMax = 7.0f;
                minuteModifierMin = 3.0f;
            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER)
            {
                hourModifierMax = 0.0f;
                hourModifierMin = 0.0f;
                minuteModifierMax = 5.0f;
                minuteModifierMin = 3.0f;
            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
            {
                hourModifierMax = 0.0f;
                hourModifierMin = 0.0f;
                minuteModifierMax = 3.0f;
                minuteModifierMin = 1.0f;
            }
        }
        else
        {
            // Cleaning always counts as a single sequence, whatever the counter reached.
            sequencesCompleted = 1;
            hourModifierMax = 0.0f;
            hourModifierMin = 0.0f;
            minuteModifierMax = 15.0f;
            minuteModifierMin = 10.0f;
        }
       

        // Increases the base time (1 hour = 3600) with the hours or minutes calculated 
        timeIncrease = 0;
        // The +1.0 lets flooring reach the max. For a finished breakfast with five stages, each
        // pass adds about 60–180 s, roughly 5–15 minutes in total. The hour term is effectively
        // zero with these settings.
        for (int i = 1; i <= sequencesCompleted; i++)
        {
            timeIncrease += (3600 * Mathf.FloorToInt(Random.Range(hourModifierMin, hourModifierMax + 1.0f))) +
                (60 * Mathf.FloorToInt(Random.Range(minuteModifierMin, minuteModifierMax + 1.0f)));
        }

        // Zeroed so the next run counts its stages from scratch.
        sequencesCompleted = 0;
    }


    // Change statcurve depending on type of food + time spent eating
    public override void LeaveVolume(bool wasInterrupted = false)
    {
        // Time must be computed first, because the stat changes below take timeIncrease as input.
        SetTimeIncrease();
        GH.foodCreatedTime = -1;

        // Eating and leaving food go through the meal branch, and only cleaning spoiled food goes
        // to the else branch.
        if (!GH.GetFoodIsOld() || isLeavingFood)
        {
            bool foodIsFromStarved = false;
            if (GH.StatRef.GetIsStarved())
            {
                // The starved bonus applies only when the meal is actually eaten, not when it is
                // abandoned.
                if (!isLeavingFood)
                {
                    foodIsFromStarved = true;
                }
            }

            

            // Character gets more Sad when eating during Thursday - Saturday in Reality mode
            if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
            {
                if (GH.currentWeekday == myNamespace.WeekDay.THURSDAY || GH.currentWeekday == myNamespace.WeekDay.FRIDAY
                    || GH.currentWeekday == myNamespace.WeekDay.SATURDAY)
                {
                    // In the Reality theme, Thursday to Saturday cancels the starved bonus, so the
                    // day-specific penalty below is used instead.
                    foodIsFromStarved = false;
                }
            }

            // Change statcurve depending on type of food
            if (GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
            {
                GH.StatRef.StatChangeInteraction(myNamespace.InteractionType.TABLE_EAT_HALF_SANDWICH, timeIncrease);

            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST)
            {
                GH.StatRef.StatChangeInteraction(myNamespace.InteractionType.TABLE_EAT_SANDWICH, timeIncrease);
            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH || GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER)
            {
                GH.StatRef.StatChangeInteraction(myNamespace.InteractionType.TABLE_EAT_MEAL, timeIncrease);
            }

            // Skip changing stats while S/E(E/I) FULL SAD is active
            if (!GH.PlayerHandlerRef.addEatSadMF)
            {
                if (foodIsFromStarved)
                {
                    // Starved eating takes precedence over eat-and-think and the weekday
                    // modifiers.
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.eatPositiveMF, GH.MentalFortitudeHandlerRef.eatPositiveMC, playerRef);
                    GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextEatWhenStarved);
                }
                else
                {
                    if (!isLeavingFood)
                    {
                        if (triggerEatAndThink)
                        {
                            GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.eatMF + GH.MentalFortitudeHandlerRef.eatAndThink_Mod_MF, GH.MentalFortitudeHandlerRef.eatMC, playerRef);
                            GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextEatAndThink);
                            triggerEatAndThink = false;
                        }
                        else if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
                        {
                            if (GH.currentWeekday == myNamespace.WeekDay.THURSDAY || GH.currentWeekday == myNamespace.WeekDay.FRIDAY
                                        || GH.currentWeekday == myNamespace.WeekDay.SATURDAY)
                            {
                                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.eatMF + GH.MentalFortitudeHandlerRef.eatNegModMF_RM, 
                                    GH.MentalFortitudeHandlerRef.eatMC + GH.MentalFortitudeHandlerRef.eatNegModMC_RM, playerRef);
                            }
                            else
                            {
                                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.eatMF, GH.MentalFortitudeHandlerRef.eatMC, playerRef);
                                                        
                            } 
                        }
                        else
                        {
                            GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.eatMF, GH.MentalFortitudeHandlerRef.eatMC, playerRef);
                        }
                    }
                    else
                    {
                        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.eatNegativeMF, GH.MentalFortitudeHandlerRef.eatNegativeMC, playerRef);
                        GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextLostAppetite);
                    }
                }
            }
        }
        else
        {
            GH.StatRef.StatChangeInteraction(myNamespace.InteractionType.TABLE_CLEAN, timeIncrease);
            GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.cleanTableMF, GH.MentalFortitudeHandlerRef.cleanTableMC, playerRef);
        }

        // Runs the base leave logic before the direction reset and the dirty-plate and time
        // handling below.
        base.LeaveVolume(wasInterrupted);
        PAH.SetRightDirection();

        // A dirty plate is queued after eating or cleaning, but not when food is left, and only
        // while the stack is below its maximum. Lunch and dinner use the large plate, and the
        // other types use the small one.
        if (!isLeavingFood && GH.listOfDirtyPlates.Count < GH.maxDishStacks)
        {
            if (GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER || GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
            {
                GH.listOfDirtyPlates.Add(Resources.Load("Prefabs/RoomAssets/Kitchen/Props/DirtyLargePlate") as GameObject);
            }
            else
            {
                GH.listOfDirtyPlates.Add(Resources.Load("Prefabs/RoomAssets/Kitchen/Props/DirtySmallPlate") as GameObject);
            }
            
            // Tells the sink to show the plate just added to the list.
            sinkVol.GetComponent<KSinkVolume>().AddLastDirtyDish();
        }


        GH.NarrationTextRef.PlayMFIntro_Starved();

        // Adds time to the stat-timer and GH-timer
        if (!GH.PlayerHandlerRef.addEatSadMF)
        {
            // The two calls differ only in the second and fourth arguments, chosen by addEatSadMF.
            GH.AddTime((int)(timeIncrease), true, 3.0f, true, null, true);
        }
        else
        {
            GH.AddTime((int)(timeIncrease), false, 3.0f, false, null, true);
        }

        // Stops whichever loop this run started. The food type is cleared only when the food did
        // not stay behind.
        if (!isLeavingFood)
        {
            if (GH.GetFoodIsOld())
            {
                StopCleanTableAmb();
                GH.CurrentRoomScript.StopFliesAmb();
            }
            else {
                StopEatingSFX();
            }

            GH.typeOfFoodSave = GameHandler.typeOfFood.NONE;
        }

        // Left food becomes old, so the next table interaction is cleaning. The menus are
        // refreshed unless an ending has been chosen.
        if (isLeavingFood)
        {
            GH.foodIsOld = true;
            if (!GH.EndingHandlerRef.EndingChosen)
            {
                GH.InteractionChoiceRef.CheckAndSetCleanTable();
                GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
            }

            if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
            {
                if (!triggerSadnessOnLeave && !GH.PlayerHandlerRef.addEatSadMF)
                {
                    // In Reality, the appetite narration plays only when no sadness effect is
                    // pending or active.
                    GH.NarrationTextRef.PlayRM_EventAppetite();
                }
            }
        }

        if (!GH.EndingHandlerRef.EndingChosen)
        {
            UpdateInteractionMenues();
        }

        // These flags are reset only after every check above has read them.
        willLeaveFood = false;
        isLeavingFood = false;
        eatFoodCounter = 0.0f;

        if (triggerSadnessOnLeave)
        {

            // Sadness is skipped while the player may only sleep in the living room or sleep is
            // forced.
            if (!GH.InteractionChoiceRef.canOnlySleepInLR && !GH.MentalFortitudeHandlerRef.GetIsForcedSleep())
            {
                GH.PlayerHandlerRef.SetSad(true, true, false, false, true, true);
            }

            triggerSadnessOnLeave = false;
        }

        // Called last, after all shared state has been reset.
        LeaveVolumeFinal();
    }


    /// <summary>
    /// Refreshes the kitchen choices after cleaning, or after eating without leaving food. Under
    /// forced sleep nothing is refreshed, the base menus included.
    /// </summary>
    public override void UpdateInteractionMenues()
    {
        if(GH.MentalFortitudeHandlerRef.GetIsForcedSleep() == false){
            if (chosenIntType == myNamespace.InteractionType.TABLE_CLEAN)
            {
                GH.InteractionChoiceRef.CheckEat();
                GH.InteractionChoiceRef.CheckPrepareFood();
                GH.InteractionChoiceRef.CheckDishes();
            }
            else
            {
                if (!isLeavingFood)
                {
                    GH.InteractionChoiceRef.CheckEat();
                    GH.InteractionChoiceRef.CheckPrepareFood();
                    GH.InteractionChoiceRef.CheckDishes();
                }
            }

            base.UpdateInteractionMenues();
        }
    }

    /// <summary>
    /// Silences eating while the text-tree idle plays. ResumeFromTextTree restarts it.
    /// </summary>
    public override void EnterTextTreeIdle()
    {
        base.EnterTextTreeIdle();
        StopEatingSFX();
    }

    public override void ResumeFromTextTree()
    {
        base.ResumeFromTextTree();
        PlayEatingSFX();
        GH.CheckWorkNarration(chosenIntType);
    }


    /// <summary>
    /// Reality on Thursday queues sadness and sets addEatSadMF. Any Reality day except Saturday
    /// makes the character leave the food. Other themes queue the eat-and-think bonus.
    /// </summary>
    public override void TriggerTextTreeEffect()
    {
        base.TriggerTextTreeEffect();

        if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
        {
            if (GH.currentWeekday == myNamespace.WeekDay.THURSDAY)
            {
                triggerSadnessOnLeave = true;
                GH.PlayerHandlerRef.addEatSadMF = true;
            }

            if (GH.currentWeekday != myNamespace.WeekDay.SATURDAY)
            {
                willLeaveFood = true;
            }
        }
        else
        {
            triggerEatAndThink = true;
        }
    }

    /// <summary>
    /// Switches Update into the leaving branch. The idle animation holds the character at the table
    /// until the exit time.
    /// </summary>
    public void LeaveFoodOnTable()
    {
        willLeaveFood = false;
        isLeavingFood = true;
        StopEatingSFX();
        PAH.SetAnimation(myNamespace.AnimState_Normal.TEXT_TREE_IDLE);
    }

    /// <summary>
    /// Lunch and dinner share the dinner loop, and every other type uses the sandwich loop.
    /// StopEatingSFX mirrors this choice, so it relies on the food type not changing in between.
    /// </summary>
    public void PlayEatingSFX()
    {
        if (GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER || GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
        {
            PlayEatDinner();
        }
        else
        {
            PlayEatSandwich();
        }
    }

    public void StopEatingSFX()
    {
        if (GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER || GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
        {
            StopEatDinner();
        }
        else
        {
            StopEatSandwich();
        }
    }

    public void PlayEatSandwich()
    {
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.eatSandwichAmb, GH.SoundRef.SFXRef.eatSandwichVolume, 1.5f);
    }

    public void StopEatSandwich()
    {
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.eatSandwichAmb);
    }

    public void PlayEatDinner()
    {
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.eatDinnerAmb, GH.SoundRef.SFXRef.eatDinnerVolume, 1.5f);
    }

    public void StopEatDinner()
    {
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.eatDinnerAmb);
    }

    public void PlayCleanTableAmb()
    {
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.cleanCounterOrTableAmb, GH.SoundRef.SFXRef.cleanCounterOrTableVolume, 0.0f);
    }

    public void StopCleanTableAmb()
    {
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.cleanCounterOrTableAmb);
    }

    /// <summary>
    /// Spawns at most one flies object, parented to the current room while keeping its world
    /// position, and placed at the plate anchor.
    /// </summary>
    public void CreateFlies()
    {
        if (fliesGO == null)
        {
            fliesGO = Instantiate(Resources.Load("Prefabs/RoomAssets/Kitchen/Props/TableFlies")) as GameObject;
            fliesGO.transform.SetParent(GH.CurrentRoom.transform, true);
            fliesGO.transform.position = CoordPlate.transform.position;
        }
    }

    /// <summary>
    /// Clearing the field lets CreateFlies spawn again later.
    /// </summary>
    public void RemoveFlies()
    {
        if (fliesGO != null)
        {
            Destroy(fliesGO);
            fliesGO = null;
        }
    }

    /// <summary>
    /// Read-only view of whether the current run is abandoning the food.
    /// </summary>
    public bool IsLeavingFood { get { return isLeavingFood; } }
}
