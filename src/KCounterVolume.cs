/*
 * Drives a kitchen counter that runs a timed food-preparation sequence and a cleaning job for old
 * food, along with the sounds, clock time and stats that follow from them. After a choice in
 * ChoiceSelection, Update adds frame time to returnInputCounter. At each threshold in
 * timeToPlaceItems it calls PlaceCounterItems, which dispatches by meal type to a Place*Items
 * method; that method empties listOfItems and rebuilds the whole prop set for the stage through
 * CreateItem. When the DONE stage and the carry time have passed, or the cleaning time is reached,
 * CounterReached resets the stage state and calls LeaveVolume. LeaveVolume rolls the time cost in
 * SetTimeIncrease, applies stats, adds time and refreshes the interaction menus. The stage and
 * meal type live on GH as foodPrepStateSave and typeOfFoodSave, so Start can rebuild a half-made
 * meal, and CreateItem reads the type from there rather than from its caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using myNamespace;

/// <summary>
/// doUpdate, returnInputCounter, returnInputCounterMax, GH, PAH, playerRef, gotSpider,
/// chosenIntType and the pathTo* folder prefixes are used here without being declared here, so they
/// are inherited from KitchenVolume or its ancestors.
/// </summary>
public class KCounterVolume : KitchenVolume
{
	#region Variables
	#region List of items 
	/// <summary>
	/// Props currently standing on the counter, added by CreateItem and destroyed by EmptyItemList.
	/// The 20 is only the starting capacity, not a limit.
	/// </summary>
	public List<GameObject> listOfItems = new List<GameObject>(20);
	#endregion

	// time related variables when creating food
	protected bool[] hasPlacedItems = new bool[5];
	/// <summary>
	/// Stage thresholds in seconds, indexed like hasPlacedItems: 0 is PREPARE through 4 is DONE, in
	/// Update's order. After Awake or EnteredInteractionMenu it refers to the same array as
	/// timeToPlaceItemsBaseVal, so writing its elements would change the defaults as well.
	/// EnterMiddle points it at a separate array.
	/// </summary>
	protected int[] timeToPlaceItems;
	/// <summary>
	/// Default thresholds give a new stage every 2 seconds, with DONE firing once
	/// returnInputCounter passes 8.
	/// </summary>
	protected int[] timeToPlaceItemsBaseVal = {0, 2, 4, 6, 8};
	/// <summary>
	/// Extra seconds after the DONE threshold before CounterReached. With the defaults the meal
	/// completes once the counter passes 8 + 5.5 = 13.5.
	/// </summary>
	private float carryAnimTime = 5.5f;
	/// <summary>
	/// Counts stages passed since the last SetTimeIncrease. Each one adds one random time chunk
	/// there, and SetTimeIncrease sets it back to zero after rolling.
	/// </summary>
	public int sequencesCompleted = 0;

    #region Coordinates for food and such
    // coordinates
    public GameObject CoordPlate;
    /// <summary>
    /// These anchor objects are only read for their world positions. They are the spawn points for
    /// props and for the flies, and CoordTable is where the player is moved after a finished meal.
    /// </summary>
    public GameObject CoordTop;
    public GameObject CoordRight;
    public GameObject CoordBot;
    public GameObject CoordBotLeft;
    public GameObject CoordPan;
    public GameObject CoordPot;
    public GameObject CoordTable;

    /// <summary>
    /// Must carry a KDropPlateVolume component, because CheckForDropPlate hands the player to it
    /// when the plate-drop roll succeeds.
    /// </summary>
    public GameObject DropPlateVol;
    #endregion

    // bool for if it has created all items (has created the whole meal)
    protected bool finishedFood = false;
    /// <summary>
    /// finishedFood is set by the DONE case of every Place*Items method, and finishedCleaning by
    /// Update's cleaning branch. LeaveVolume reads both to pick its ending and clears them at its
    /// end.
    /// </summary>
    protected bool finishedCleaning = false;

    /// <summary>
    /// Seconds of counting needed to clean old food. Start copies it into returnInputCounterMax.
    /// </summary>
    protected int timeToClean = 6;

    /// <summary>
    /// The single flies object shown over old food, or null when there is none.
    /// </summary>
    protected GameObject fliesGO;
	#endregion

	#region Virtual functions

	public override void Awake()
	{
		base.Awake();
		// Assigns the array reference rather than a copy, so the thresholds start at the defaults.
		timeToPlaceItems = timeToPlaceItemsBaseVal;
        textTreeCounterMax = 4f;
	}

	public override void Start()
	{
		base.Start();
        returnInputCounter = 0;
        // Resumes a meal saved mid-preparation. The counter jumps to that stage's threshold, using
        // the enum's integer value as the array index, and that stage's props are rebuilt.
        if (GH.foodPrepStateSave != GameHandler.foodPrepState.NONE)
        {
            // hasPlacedItems stays all false here. If Update counts on from this value, every
            // stage whose threshold lies below it passes its check again, in order, within one
            // frame. Each pass empties and rebuilds the props, so the latest stage is what
            // remains.
            returnInputCounter = timeToPlaceItems[(int)GH.foodPrepStateSave];
            PlaceCounterItems(GH.typeOfFoodSave, GH.foodPrepStateSave);
            // Old food turns the visit into cleaning: counting restarts at zero, flies appear, and
            // Update's cleaning branch finishes after timeToClean seconds.
            if (GH.GetFoodIsOld())
            {
                returnInputCounter = 0;
                CreateFlies();
                returnInputCounterMax = timeToClean;
            }
        }
	}

	public override void Update()
	{
		base.Update();
		if (doUpdate)
		{
			// Seconds since the last frame. The stage thresholds are compared against this running
			// total.
			returnInputCounter += Time.deltaTime;
            if (GH.GetFoodIsOld() == false)
            {
                // The five checks run one after another in the same frame. A long frame that
                // crosses several thresholds therefore plays each of those stages in order, and
                // the last PlaceCounterItems call decides what is shown. Threshold 0 with a strict
                // comparison means PREPARE fires on the first frame that adds any time.
                if (returnInputCounter > timeToPlaceItems[0] && hasPlacedItems[0] == false)
                {
                    PlaceCounterItems(GH.typeOfFoodSave, GameHandler.foodPrepState.PREPARE);
                    sequencesCompleted++;
                    // The saved stage is what Start uses to resume. DONE is never saved in this
                    // method, so a completed meal is not rebuilt.
                    GH.foodPrepStateSave = GameHandler.foodPrepState.PREPARE;
                    hasPlacedItems[0] = true;
                    UpdateAmbiences();
                }
                if (returnInputCounter > timeToPlaceItems[1] && hasPlacedItems[1] == false)
                {
                    PlaceCounterItems(GH.typeOfFoodSave, GameHandler.foodPrepState.EARLY);
                    sequencesCompleted++;
                    GH.foodPrepStateSave = GameHandler.foodPrepState.EARLY;
                    hasPlacedItems[1] = true;
                    UpdateAmbiences();
                }
                if (returnInputCounter > timeToPlaceItems[2] && hasPlacedItems[2] == false)
                {
                    PlaceCounterItems(GH.typeOfFoodSave, GameHandler.foodPrepState.MID);
                    sequencesCompleted++;
                    GH.foodPrepStateSave = GameHandler.foodPrepState.MID;
                    hasPlacedItems[2] = true;
                    UpdateAmbiences();
                }
                if (returnInputCounter > timeToPlaceItems[3] && hasPlacedItems[3] == false)
                {
                    PlaceCounterItems(GH.typeOfFoodSave, GameHandler.foodPrepState.LATE);
                    sequencesCompleted++;
                    GH.foodPrepStateSave = GameHandler.foodPrepState.LATE;
                    hasPlacedItems[3] = true;
                    UpdateAmbiences();
                }
                if (returnInputCounter > timeToPlaceItems[4] && hasPlacedItems[4] == false)
                {
                    PlaceCounterItems(GH.typeOfFoodSave, GameHandler.foodPrepState.DONE);
                    sequencesCompleted++;
                    hasPlacedItems[4] = true;

                    // Switches the player to the carrying pose for the carryAnimTime wait that
                    // follows.
                    PAH.SetAnimation(AnimState_Normal.CARRY_FOOD, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
                    UpdateAmbiences();

                    // The plate drop is only rolled during real play, not when the volume was
                    // entered from the main menu.
                    if (enteredFromMainMenu == false)
                    {
                        CheckForDropPlate();
                    }
                }
                // Checked on every frame after DONE. After a successful plate drop this is false
                // because ResetFoodVariables zeroed the counter, and doUpdate then stops later
                // frames from counting.
                if (returnInputCounter > timeToPlaceItems[4] + carryAnimTime)
                {
                    CounterReached();
                }
            }

            // cleaning
            else
            {
                // Cleaning has no stages. It waits for returnInputCounterMax, set from timeToClean
                // in Start, and then clears the props through the NONE case.
                if(returnInputCounter >= returnInputCounterMax)
                {
                    PlaceCounterItems(GH.typeOfFoodSave, GameHandler.foodPrepState.NONE);
                    finishedCleaning = true;
                    CounterReached();
                }
            }
		}
	}
	#endregion

	#region Functions

    /// <summary>
    /// Starts the loop that fits the meal type and stage, and only when that loop is not already
    /// playing, so repeated calls do not restart a sound. leftVolume forces every loop off.
    /// </summary>
    public void UpdateAmbiences(bool leftVolume = false)
    {
        // create food ambience
        if (GH.GetFoodIsOld() == false)
        {
            if (GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST || GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
            {
                if (GH.SoundRef.SFXRef.prepareSandwichAmb.isPlaying == false)
                {
                    GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.prepareSandwichAmb, GH.SoundRef.SFXRef.prepareSandwichVolume);
                    Debug.Log("Playing sandwich");
                }
            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER || GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
            {
                // Dinner and lunch use the cooking loop from EARLY until LATE is placed. Traced
                // with the default timings: PREPARE plays the plain dinner loop, EARLY and MID the
                // cooking loop, LATE switches back, and DONE stops everything.
                if (hasPlacedItems[1] == true && hasPlacedItems[3] == false)
                {
                    if (GH.SoundRef.SFXRef.prepareDinnerCookAmb.isPlaying == false)
                    {
                        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.prepareDinnerAmb);
                        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.prepareDinnerCookAmb, GH.SoundRef.SFXRef.prepareDinnerCookVolume);
                    }
                }
                else
                {
                    if (GH.SoundRef.SFXRef.prepareDinnerAmb.isPlaying == false)
                    {
                        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.prepareDinnerCookAmb);
                        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.prepareDinnerAmb, GH.SoundRef.SFXRef.prepareDinnerVolume);
                    }
                }
            }
        }
        // clean ambience
        else
        {
            if (GH.SoundRef.SFXRef.cleanCounterOrTableAmb.isPlaying == false)
            {
                GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.cleanCounterOrTableAmb, GH.SoundRef.SFXRef.cleanCounterOrTableVolume);
            }
        }

        // force-stop if you leave the volume or create food
        if (leftVolume == true || hasPlacedItems[4] == true)
        {
            // This runs after the block above, so a call made at or after DONE may start a loop
            // and then stop it within the same call.
            StopPrepareAmbiences();
        }
    }

    /// <summary>
    /// Stops every loop this class starts, including the cleaning loop.
    /// </summary>
    protected void StopPrepareAmbiences()
    {
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.prepareDinnerAmb);
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.prepareDinnerCookAmb);
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.prepareSandwichAmb);
        GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.cleanCounterOrTableAmb);
    }

    // are we preparing breakfast or lunch type of food?
    public void PlaceCounterItems(GameHandler.typeOfFood typeOfFood, GameHandler.foodPrepState foodState)
    {

        // The type is written back to GH before dispatch because CreateItem picks its prefab
        // folder from GH.typeOfFoodSave, not from an argument. NONE and unknown values only log,
        // so nothing is cleared or placed.
        switch (typeOfFood)
        {
            case GameHandler.typeOfFood.BREAKFAST:
                GH.typeOfFoodSave = GameHandler.typeOfFood.BREAKFAST;
                PlaceBreakfastItems(foodState);
                break;

            case GameHandler.typeOfFood.LUNCH:
                GH.typeOfFoodSave = GameHandler.typeOfFood.LUNCH;
                PlaceLunchItems(foodState);
                break;

            case GameHandler.typeOfFood.DINNER:
                GH.typeOfFoodSave = GameHandler.typeOfFood.DINNER;
                PlaceDinnerItems(foodState);
                break;

            case GameHandler.typeOfFood.SNACK:
                GH.typeOfFoodSave = GameHandler.typeOfFood.SNACK;
                PlaceSnackItems(foodState);

                break;

            case GameHandler.typeOfFood.NONE:
            default:
                Debug.Log("NO TYPE OF FOOD RECEIVED IN PlaceCounterItems");
                break;
        }
    }

	/// <summary>
	/// Each stage empties the counter and rebuilds its whole set rather than adding to the previous
	/// one, so any stage can be shown directly, as Start and EnterMiddle do. Later stages repeat
	/// the earlier props and add more, and several share CoordPlate and so sit at the same point.
	/// </summary>
	public void PlaceBreakfastItems(GameHandler.foodPrepState foodState)
	{
		switch (foodState)
		{
		case GameHandler.foodPrepState.NONE:
			EmptyItemList();
			break;
		case GameHandler.foodPrepState.PREPARE:
			EmptyItemList();
			GameObject plate = CreateItem("Plate");
			plate.transform.position = CoordPlate.transform.position;
			
			GameObject milkGlass = CreateItem("MilkGlass");
			milkGlass.transform.position = CoordRight.transform.position;
			
			break;
		case GameHandler.foodPrepState.EARLY:
			EmptyItemList();
			plate = CreateItem("Plate");
			plate.transform.position = CoordPlate.transform.position;
			
			milkGlass = CreateItem("MilkGlass");
			milkGlass.transform.position = CoordRight.transform.position;
			
			GameObject leftOverFood = CreateItem("WholeBread");
			leftOverFood.transform.position = CoordPlate.transform.position;
			
			GameObject leftOverFood1 = CreateItem("ButterBox");
			leftOverFood1.transform.position = CoordTop.transform.position;
			
			GameObject leftOverFood2 = CreateItem("CaviarTube");
			leftOverFood2.transform.position = CoordBot.transform.position;
			
			
			break;
		case GameHandler.foodPrepState.MID:
			EmptyItemList();
			plate = CreateItem("Plate");
			plate.transform.position = CoordPlate.transform.position;
			
			milkGlass = CreateItem("MilkGlass");
			milkGlass.transform.position = CoordRight.transform.position;
			
			leftOverFood = CreateItem("WholeBread");
			leftOverFood.transform.position = CoordPlate.transform.position;
			
			leftOverFood1 = CreateItem("ButterBox");
			leftOverFood1.transform.position = CoordTop.transform.position;
			
			leftOverFood2 = CreateItem("CaviarTube");
			leftOverFood2.transform.position = CoordBot.transform.position;
			
			GameObject leftOverFood3 = CreateItem("WholeButter");
			leftOverFood3.transform.position = CoordPlate.transform.position;
			
			break;
		case GameHandler.foodPrepState.LATE:
			EmptyItemList();
			plate = CreateItem("Plate");
			plate.transform.position = CoordPlate.transform.position;
			
			milkGlass = CreateItem("MilkGlass");
			milkGlass.transform.position = CoordRight.transform.position;
			
			leftOverFood = CreateItem("WholeBread");
			leftOverFood.transform.position = CoordPlate.transform.position;
			
			leftOverFood1 = CreateItem("ButterBox");
			leftOverFood1.transform.position = CoordTop.transform.position;
			
			leftOverFood2 = CreateItem("CaviarTube");
			leftOverFood2.transform.position = CoordBot.transform.position;
			
			leftOverFood3 = CreateItem("WholeButter");
			leftOverFood3.transform.position = CoordPlate.transform.position;
			
			GameObject leftOverFood4 = CreateItem("WholeCaviar");
			leftOverFood4.transform.position = CoordPlate.transform.position;
			
			break;
		case GameHandler.foodPrepState.DONE:
			// DONE leaves the counter empty and marks the meal finished for LeaveVolume.
			finishedFood = true;
			EmptyItemList();
			break;
		}
	}
	
	/// <summary>
	/// Only NONE and DONE act here. The middle stages leave listOfItems as it was, so a lunch shows
	/// no new props while it is being prepared.
	/// </summary>
	public void PlaceLunchItems(GameHandler.foodPrepState foodState)
	{
		switch (foodState)
		{
		case GameHandler.foodPrepState.NONE:
			EmptyItemList();
			break;
		case GameHandler.foodPrepState.PREPARE:
			break;
		case GameHandler.foodPrepState.EARLY:
			break;
		case GameHandler.foodPrepState.MID:
			break;
		case GameHandler.foodPrepState.LATE:
			break;
		case GameHandler.foodPrepState.DONE:
			finishedFood = true;
			EmptyItemList();
			break;
		}
	}
	
	public void PlaceDinnerItems(GameHandler.foodPrepState foodState)
	{
		switch (foodState)
		{
		case GameHandler.foodPrepState.NONE:
			EmptyItemList();
			break;
		case GameHandler.foodPrepState.PREPARE:
			EmptyItemList();
			
			GameObject cutboard = CreateItem("Cutboard");
			cutboard.transform.position = CoordPlate.transform.position;
			
			GameObject meatUncut = CreateItem("MeatUncut");
			meatUncut.transform.position = CoordPlate.transform.position;

			
			GameObject knife = CreateItem("BigKnife");
			knife.transform.position = CoordTop.transform.position;
			// Rotate turns about the z axis relative to the prefab's own rotation, so each angle
			// adds to whatever rotation the prefab already carries.
			knife.transform.Rotate(new Vector3(0, 0, -20));
			
			GameObject pepperUncut = CreateItem("PepperUncut");
			pepperUncut.transform.position = CoordRight.transform.position;
			
			GameObject frypanOffset = CreateItem("FryingPan");
			frypanOffset.transform.position = CoordPan.transform.position;
			frypanOffset.transform.Rotate(new Vector3(0, 0, 220));
			
			GameObject butterOnFrypanOffset = CreateItem("ButterOnPan");
			butterOnFrypanOffset.transform.position = CoordPan.transform.position;
			butterOnFrypanOffset.transform.Rotate(new Vector3(0, 0, 220));
			
			GameObject potOffset = CreateItem("Pot");
			potOffset.transform.position = CoordPot.transform.position;
			potOffset.transform.Rotate(new Vector3(0, 0, -75));
			
			GameObject potWater = CreateItem("PotWater");
			potWater.transform.position = CoordPot.transform.position;
			potWater.transform.Rotate(new Vector3(0, 0, -75));
			
			break;
		case GameHandler.foodPrepState.EARLY:
			EmptyItemList();
			
			cutboard = CreateItem("Cutboard");
			cutboard.transform.position = CoordPlate.transform.position;
			
			pepperUncut = CreateItem("PepperUncut");
			pepperUncut.transform.position = CoordPlate.transform.position;
			
			knife = CreateItem("BigKnife");
			knife.transform.position = CoordTop.transform.position;
			knife.transform.Rotate(new Vector3(0, 0, -24));
			
			frypanOffset = CreateItem("FryingPan");
			frypanOffset.transform.position = CoordPan.transform.position;
			frypanOffset.transform.Rotate(new Vector3(0, 0, 210));
			
			butterOnFrypanOffset = CreateItem("ButterOnPan");
			butterOnFrypanOffset.transform.position = CoordPan.transform.position;
			butterOnFrypanOffset.transform.Rotate(new Vector3(0, 0, 210));
			
			// The ButterOnPan prefab must have an Animator, just as PotWater must have an Animator
			// and a BoilingWater component further down.
			butterOnFrypanOffset.GetComponent<Animator>().SetTrigger("Warm");
			
			GameObject meatOnFrypanOffset = CreateItem("MeatOnPan");
			meatOnFrypanOffset.transform.position = CoordPan.transform.position;
			meatOnFrypanOffset.transform.Rotate(new Vector3(0, 0, 210));
			
			potOffset = CreateItem("Pot");
			potOffset.transform.position = CoordPot.transform.position;
			potOffset.transform.Rotate(new Vector3(0, 0, -80));
			
			GameObject pastaTight = CreateItem("PastaTight");
			pastaTight.transform.position = CoordPot.transform.position;
			pastaTight.transform.Rotate(new Vector3(0, 0, -80));
			
			potWater = CreateItem("PotWater");
			potWater.transform.position = CoordPot.transform.position;
			potWater.transform.Rotate(new Vector3(0, 0, -80));
			
			potWater.GetComponent<Animator>().SetTrigger("Idle");
			
			// Steam is switched on at EARLY and MID only. LATE creates the pot water without the
			// trigger or the steam.
			potWater.GetComponent<BoilingWater>().shouldSteam = true;
			break;
		case GameHandler.foodPrepState.MID:
			EmptyItemList();
			// From MID on, the cutting board gives way to the plate and glass. LATE swaps in the
			// filled plate and drops the meat and pasta.
			GameObject plate = CreateItem("DinnerPlate");
			plate.transform.position = CoordPlate.transform.position;
			
			GameObject glass = CreateItem("Glass");
			glass.transform.position = CoordRight.transform.position;
			glass.transform.Rotate(new Vector3(0, 0, 45));
			
			frypanOffset = CreateItem("FryingPan");
			frypanOffset.transform.position = CoordPan.transform.position;
			frypanOffset.transform.Rotate(new Vector3(0, 0, 190));
			
			butterOnFrypanOffset = CreateItem("ButterOnPan");
			butterOnFrypanOffset.transform.position = CoordPan.transform.position;
			butterOnFrypanOffset.transform.Rotate(new Vector3(0, 0, 190));
			
			butterOnFrypanOffset.GetComponent<Animator>().SetTrigger("Warm");
			
			GameObject meatOffset = CreateItem("FriedMeatOnPan");
			meatOffset.transform.position = CoordPan.transform.position;
			meatOffset.transform.Rotate(new Vector3(0, 0, 190));
			
			potOffset = CreateItem("Pot");
			potOffset.transform.position = CoordPot.transform.position;
			potOffset.transform.Rotate(new Vector3(0, 0, -90));
			
			pastaTight = CreateItem("PastaLoose");
			pastaTight.transform.position = CoordPot.transform.position;
			pastaTight.transform.Rotate(new Vector3(0, 0, -90));
			
			potWater = CreateItem("PotWater");
			potWater.transform.position = CoordPot.transform.position;
			potWater.transform.Rotate(new Vector3(0, 0, -90));
			
			potWater.GetComponent<Animator>().SetTrigger("Idle");
			
			potWater.GetComponent<BoilingWater>().shouldSteam = true;
			break;
		case GameHandler.foodPrepState.LATE:
			EmptyItemList();
			
			plate = CreateItem("PlateFull");
			plate.transform.position = CoordPlate.transform.position;
			
			glass = CreateItem("Glass");
			glass.transform.position = CoordRight.transform.position;
			glass.transform.Rotate(new Vector3(0, 0, 45));
			
			frypanOffset = CreateItem("FryingPan");
			frypanOffset.transform.position = CoordPan.transform.position;
			frypanOffset.transform.Rotate(new Vector3(0, 0, 170));
			
			potOffset = CreateItem("Pot");
			potOffset.transform.position = CoordPot.transform.position;
			potOffset.transform.Rotate(new Vector3(0, 0, -70));
			
			potWater = CreateItem("PotWater");
			potWater.transform.position = CoordPot.transform.position;
			potWater.transform.Rotate(new Vector3(0, 0, -70));
			
			break;
		case GameHandler.foodPrepState.DONE:
			finishedFood = true;
			EmptyItemList();
			break;
		}
	}

    /// <summary>
    /// Follows the same rebuild-per-stage pattern as breakfast. It starts with half bread and the
    /// butter box at CoordBotLeft, and later stages add spreads and cheese.
    /// </summary>
    public void PlaceSnackItems(GameHandler.foodPrepState foodState)
    {
        switch (foodState)
        {
            case GameHandler.foodPrepState.NONE:
                EmptyItemList();
                break;
            case GameHandler.foodPrepState.PREPARE:
                EmptyItemList();
                GameObject plate = CreateItem("Plate");
                plate.transform.position = CoordPlate.transform.position;

                GameObject milkGlass = CreateItem("MilkGlass");
                milkGlass.transform.position = CoordRight.transform.position;

                GameObject leftOverFoodNew = CreateItem("HalfBread");
                leftOverFoodNew.transform.position = CoordPlate.transform.position;

                GameObject butterBoxHalf = CreateItem("ButterBox");
                butterBoxHalf.transform.position = CoordBotLeft.transform.position;
                break;

            case GameHandler.foodPrepState.EARLY:
                EmptyItemList();
                plate = CreateItem("Plate");
                plate.transform.position = CoordPlate.transform.position;

                milkGlass = CreateItem("MilkGlass");
                milkGlass.transform.position = CoordRight.transform.position;

                leftOverFoodNew = CreateItem("HalfBread");
                leftOverFoodNew.transform.position = CoordPlate.transform.position;

                GameObject leftOverFoodHalf1 = CreateItem("HalfButter");
                leftOverFoodHalf1.transform.position = CoordPlate.transform.position;

                butterBoxHalf = CreateItem("ButterBox");
                butterBoxHalf.transform.position = CoordBotLeft.transform.position;

                GameObject leftOverFoodHalf3 = CreateItem("MarmeladeJar");
                leftOverFoodHalf3.transform.position = CoordBot.transform.position;

                GameObject leftOverFoodHalf4 = CreateItem("Cheese");
                leftOverFoodHalf4.transform.position = CoordTop.transform.position;


                break;
            case GameHandler.foodPrepState.MID:
                EmptyItemList();
                plate = CreateItem("Plate");
                plate.transform.position = CoordPlate.transform.position;

                milkGlass = CreateItem("MilkGlass");
                milkGlass.transform.position = CoordRight.transform.position;

                leftOverFoodNew = CreateItem("HalfBread");
                leftOverFoodNew.transform.position = CoordPlate.transform.position;

                leftOverFoodHalf1 = CreateItem("HalfButter");
                leftOverFoodHalf1.transform.position = CoordPlate.transform.position;

                GameObject leftOverFoodHalf2 = CreateItem("Marmelade");
                leftOverFoodHalf2.transform.position = CoordPlate.transform.position;

                butterBoxHalf = CreateItem("ButterBox");
                butterBoxHalf.transform.position = CoordBotLeft.transform.position;

                leftOverFoodHalf3 = CreateItem("MarmeladeJar");
                leftOverFoodHalf3.transform.position = CoordBot.transform.position;

                leftOverFoodHalf4 = CreateItem("Cheese");
                leftOverFoodHalf4.transform.position = CoordTop.transform.position;
                break;

            case GameHandler.foodPrepState.LATE:
                EmptyItemList();
                plate = CreateItem("Plate");
                plate.transform.position = CoordPlate.transform.position;

                milkGlass = CreateItem("MilkGlass");
                milkGlass.transform.position = CoordRight.transform.position;

                leftOverFoodNew = CreateItem("HalfBread");
                leftOverFoodNew.transform.position = CoordPlate.transform.position;

                leftOverFoodHalf1 = CreateItem("HalfButter");
                leftOverFoodHalf1.transform.position = CoordPlate.transform.position;

                leftOverFoodHalf2 = CreateItem("Marmelade");
                leftOverFoodHalf2.transform.position = CoordPlate.transform.position;

                GameObject leftOverFoodHalf5 = CreateItem("CheesePiece");
                leftOverFoodHalf5.transform.position = CoordPlate.transform.position;

                leftOverFoodHalf3 = CreateItem("MarmeladeJar");
                leftOverFoodHalf3.transform.position = CoordBot.transform.position;

                leftOverFoodHalf4 = CreateItem("Cheese");
                leftOverFoodHalf4.transform.position = CoordTop.transform.position;

                GameObject cheeseSlicer = CreateItem("CheeseSlicer");
                cheeseSlicer.transform.position = CoordTop.transform.position;

                break;
            case GameHandler.foodPrepState.DONE:
                finishedFood = true;
                EmptyItemList();
                break;
        }
    }

	/// <summary>
	/// GH.typeOfFoodSave must be one of the four meal types. For any other value volumeBox stays
	/// null and the name assignment below throws. The prefab is loaded from Resources as folder
	/// prefix plus itemName, so itemName must match an asset in that folder.
	/// </summary>
	public GameObject CreateItem(string itemName)
	{
		GameObject volumeBox = null;
		if(GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST)
		{
			volumeBox = Instantiate(Resources.Load(pathToBreakfast + itemName)) as GameObject;
		}
		else if(GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
		{
			volumeBox = Instantiate(Resources.Load(pathToLunch + itemName)) as GameObject;
		}
		else if(GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER)
		{
			volumeBox = Instantiate(Resources.Load(pathToDinner + itemName)) as GameObject;
		}
        else if (GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
        {
            volumeBox = Instantiate(Resources.Load(pathToSnack + itemName)) as GameObject;
        }
        // Recorded here so that EmptyItemList destroys it when the next stage is built.
        listOfItems.Add(volumeBox);

		// Renaming drops the "(Clone)" suffix that Unity appends to instantiated objects.
		volumeBox.name = itemName;

		// Assigning transform.parent keeps the world position, so callers then place the object in
		// world space from the anchors.
		volumeBox.transform.parent = this.gameObject.transform;

		return volumeBox;
	}

	public void EmptyItemList()
	{
		// Walks a copy, because removing from listOfItems while iterating it directly would throw.
		// Unity removes destroyed objects only after the current Update loop, but they are already
		// out of the list.
		foreach(GameObject item in listOfItems.ToArray())
		{
			listOfItems.Remove(item);
			GameObject.Destroy(item);
		}
	}

	public override bool EnteredInteractionMenu(GameObject playerGO)
	{
        // Refuses entry while the counter choice is blocked, without calling the base method at
        // all.
        if(GH.InteractionChoiceRef.CounterSelection.canTakeInteraction == false)
        {
            return false;
        }
        bool enteredRange = base.EnteredInteractionMenu(playerGO);

        if(enteredRange == false)
        {
            return false;
        }

		// Restores the default thresholds, undoing any array set by EnterMiddle. The array is
		// shared again, not copied.
		timeToPlaceItems = timeToPlaceItemsBaseVal;

        PAH.SetRightDirection();

        return true;
	}

	public override void ChoiceSelection(InteractionType type)
	{
        if(GH.EventChanceRef.GetCanGetSpider() == true)
        {
            gotSpider = GH.EventChanceRef.RollEventChance(EventDepressionType.NONE, EventLonelinessType.NONE, EventPhobiaType.SPAWN_SPIDER);
        }
        // Set before the base call, so the base selection sees whether narration should be
        // checked. A spider turn skips that check.
        checkForNarrationOnSelection = !gotSpider;

        base.ChoiceSelection(type);

        #region Animation calls
        // animation state calls
        if (GH.GetFoodIsOld() == false)
        {
            PAH.SetAnimation(AnimState_Normal.USE_COUNTER, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
        }
        else
        {
            PAH.SetAnimation(AnimState_Normal.CLEAN_COUNTER, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
        }

        #endregion

		// CONTINUE keeps the saved meal type and only passes the matching index to
		// PAH.SetTypeOfFoodIndex: 1 for breakfast, 2 for snack, 0 for anything else. The other
		// three choices also set the meal type themselves.
		if (chosenIntType == InteractionType.CONTINUE)
		{

            shouldCheckTextTree = false;
            if (GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST)
            {
                PAH.SetTypeOfFoodIndex(1);
            }
            else if(GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
            {
                PAH.SetTypeOfFoodIndex(2);
            }
            else
            {
                PAH.SetTypeOfFoodIndex(0);
            }
		}
		else if (chosenIntType == InteractionType.COUNTER_PREPARE_HALF_SANDWICH) // V 1.1 for sandwich half food portion
		{
            GH.typeOfFoodSave = GameHandler.typeOfFood.SNACK;
            PAH.SetTypeOfFoodIndex(2);
		}
        else if (chosenIntType == InteractionType.COUNTER_PREPARE_SANDWICH) // V 1.1 for sandwich whole food portion
        {
            GH.typeOfFoodSave = GameHandler.typeOfFood.BREAKFAST;
            PAH.SetTypeOfFoodIndex(1);
        }
		else if (chosenIntType == InteractionType.COUNTER_PREPARE_MEAL)
		{
			GH.typeOfFoodSave = GameHandler.typeOfFood.DINNER;
			PAH.SetTypeOfFoodIndex(0);
		}

        // Called after the meal type is settled so that the matching loop starts.
        UpdateAmbiences();

        if(gotSpider == true)
        {
            shouldCheckTextTree = false;
            // Started by name. Text tree checks stay off, and SpiderSpawnDelay activates the
            // spider volume a little later.
            StartCoroutine("SpiderSpawnDelay");
        }
	}

    IEnumerator SpiderSpawnDelay()
    {
        // The float overload of Random.Range includes both ends, so the wait falls anywhere from
        // 1.0 to 3.0 seconds.
        float randTime = Random.Range(1.0f, 3.0f);
        
        yield return new WaitForSeconds(randTime);

        GH.CurrentRoomScript.SpiderVolumeRef.ActivateVolume();

        yield return null;
    }

    protected override void SetTimeIncrease()
    {
        // different time increases depending on type of food created
        if (GH.GetFoodIsOld() == false)
        {
            // Fills the hour and minute ranges for the current meal or for cleaning. Every hour
            // range is 0 to 0, so only minutes count. For an unlisted meal type the ranges keep
            // their previous values.
            if (GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST)
            {
                hourModifierMax = 0;
                hourModifierMin = 0;

                // Sandwich portions cost 1 to 2 minutes per stage, so five stages give 5 to 10
                // minutes, which is 300 to 600 seconds.
                minuteModifierMax = 2;
                minuteModifierMin = 1;
            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH)
            {
                hourModifierMax = 0;
                hourModifierMin = 0;

                minuteModifierMax = 7;
                minuteModifierMin = 5;
            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER)
            {
                hourModifierMax = 0;
                hourModifierMin = 0;

                minuteModifierMax = 7;
                minuteModifierMin = 5;
            }
            else if (GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
            {
                hourModifierMax = 0;
                hourModifierMin = 0;

                minuteModifierMax = 2;
                minuteModifierMin = 1;
            }
        }
        else
        {
            // Cleaning counts as a single chunk, however many stages were counted: 15 to 25
            // minutes, which is 900 to 1500 seconds.
            sequencesCompleted = 1;
            hourModifierMax = 0;
            hourModifierMin = 0;

            minuteModifierMax = 25;
            minuteModifierMin = 15;
        }

        // One random chunk per completed stage. Random.Range with int arguments excludes the
        // maximum, hence the +1. For a full dinner (5 stages, 5 to 7 minutes each) that is 25 to
        // 35 minutes, or 1500 to 2100 seconds. timeIncrease starts from zero, and
        // sequencesCompleted goes back to zero after the roll.
        timeIncrease = 0;
        for (int i = 1; i <= sequencesCompleted; i++)
        {
            timeIncrease += ((3600 * Mathf.FloorToInt(Random.Range(hourModifierMin, hourModifierMax + 1))) +
            (60 * Mathf.FloorToInt(Random.Range(minuteModifierMin, minuteModifierMax + 1))));
        }
        sequencesCompleted = 0;
    }

    public void CheckForDropPlate()
    {
        // drop the plate, only when dinner is being created
        if (GH.EventChanceRef.canDropPlate == true && GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER && GH.GetFoodIsOld() == false && GH.SoundRef.IsInCallDadSeq == false)
        {

            // Only a dinner made during normal play with fresh food rolls here, and only while
            // canDropPlate holds. Clearing canDropPlate below stops further rolls.
            bool gotRandomPlateDrop = GH.EventChanceRef.RollEventChance(EventDepressionType.DROP_PLATE, EventLonelinessType.NONE, EventPhobiaType.NONE);

            if (gotRandomPlateDrop == true)
            {
                // Cleared first so the counter, the saved stage and the placed flags no longer
                // show a meal in progress.
                ResetFoodVariables();

                GH.EventChanceRef.canDropPlate = false;
                GH.plateIsDropped = true;
                // Rolled while typeOfFoodSave is still DINNER, since it becomes NONE a few lines
                // later. It consumes sequencesCompleted for the stages already passed, for example
                // 5 after a meal run from PREPARE to DONE.
                SetTimeIncrease();

                GH.AddTime(timeIncrease, false, 3, false, null, true);
                GH.StatRef.StatChangeInteraction(InteractionType.COUNTER_PREPARE_MEAL, timeIncrease);

                // Stops Update's counting, so this meal does not go on to CounterReached or to the
                // table.
                doUpdate = false;
                GH.typeOfFoodSave = GameHandler.typeOfFood.NONE;
                UpdateAmbiences(true);

                DropPlateVol.GetComponent<KDropPlateVolume>().StartDropPlateSequence(playerRef);
                
            }
            else
            {
                return;
            }
            
        }
    }

    /// <summary>
    /// Leaves sequencesCompleted alone, because SetTimeIncrease resets it after rolling.
    /// </summary>
    public void ResetFoodVariables()
    {
        returnInputCounter = 0;
        GH.foodPrepStateSave = GameHandler.foodPrepState.NONE;

        for (int i = 0; i < hasPlacedItems.Length; i++)
        {
            hasPlacedItems[i] = false;
        }
    }

    // what happens when food is done and we leave the volume
    public override void CounterReached()
	{
        // variable resets
        ResetFoodVariables();

        // Runs after the reset, so foodPrepStateSave is already NONE when LeaveVolume runs. A
        // fresh meal is placed on the table through the chair volume, which must carry
        // KChairVolume. Food that was cleaned only loses its flies.
        if (GH.GetFoodIsOld() == false)
        {
            GH.foodOnTable = true;
            GH.foodEatenStateSave = GameHandler.foodEatenState.NONE;
            kitchenScript.ChairVolume.GetComponent<KChairVolume>().PlaceFoodOnTable();
        }
        else
        {
            RemoveFlies();
        }

        LeaveVolume();
	}

	public override void LeaveVolume(bool wasInterrupted = false)
	{
        // Rolled first, before any branch reads timeIncrease and before the meal type is cleared
        // further down. It also resets sequencesCompleted.
        SetTimeIncrease();

        // Stats and mental fortitude are applied only for an uninterrupted visit not entered from
        // the main menu, chosen by meal type. Lunch uses the meal values.
        if (wasInterrupted == false)
        {
            if (GH.GetFoodIsOld() == false)
            {
                if (GH.typeOfFoodSave == GameHandler.typeOfFood.SNACK)
                {
                    if (enteredFromMainMenu == false)
                    {
                        GH.StatRef.StatChangeInteraction(InteractionType.COUNTER_PREPARE_HALF_SANDWICH, timeIncrease);
                        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.prepHalfSandwichMF, GH.MentalFortitudeHandlerRef.prepHalfSandwichMC, playerRef, 0, true);
                    }
                }
                else if (GH.typeOfFoodSave == GameHandler.typeOfFood.BREAKFAST)
                {
                    if (enteredFromMainMenu == false)
                    {
                        GH.StatRef.StatChangeInteraction(InteractionType.COUNTER_PREPARE_SANDWICH, timeIncrease);
                        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.prepSandwichMF, GH.MentalFortitudeHandlerRef.prepSandwichMC, playerRef, 0, true);
                    }
                }
                else if (GH.typeOfFoodSave == GameHandler.typeOfFood.LUNCH || GH.typeOfFoodSave == GameHandler.typeOfFood.DINNER)
                {
                    if (enteredFromMainMenu == false)
                    {
                        GH.StatRef.StatChangeInteraction(InteractionType.COUNTER_PREPARE_MEAL, timeIncrease);
                        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.prepMealMF, GH.MentalFortitudeHandlerRef.prepMealMC, playerRef, 0, true);
                    }
                }
            }
            else
            {
                if (enteredFromMainMenu == false)
                {
                    GH.StatRef.StatChangeInteraction(InteractionType.COUNTER_CLEAN, timeIncrease);
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.cleanCounterMF, GH.MentalFortitudeHandlerRef.cleanCounterMC, playerRef, 0, true);
                }
            }
        }

        

        if (wasInterrupted == true)
		{
            GH.PlayerHandlerRef.canCook = true;
			finishedFood = false;
			finishedCleaning = false;
            // An interrupted visit keeps cooking allowed. If the saved stage is DONE or NONE, it
            // stores LATE instead, so a later Start would rebuild the LATE props.
            if (GH.foodPrepStateSave == GameHandler.foodPrepState.DONE || GH.foodPrepStateSave == GameHandler.foodPrepState.NONE)
            {
                GH.foodPrepStateSave = GameHandler.foodPrepState.LATE;
            }
		}

        UpdateAmbiences(true);

        PAH.SetLeftDirection();

        if (wasInterrupted == false)
        {
            // foodCreatedTime is -1 while AddTime runs and is set to the current clock afterwards.
            GH.foodCreatedTime = -1;
            if (enteredFromMainMenu == true)
            {
                GH.AddTime(timeIncrease, false, 3, false, null, true);
            }
            else if(gotSpider == true)
            {
                GH.AddTime(timeIncrease, false, 3, false, null, true);
            }
            else
            {                
                // Only a normal uninterrupted visit, with no spider and no main-menu entry, plays
                // this narration and passes true as AddTime's second and fourth arguments.
                GH.NarrationTextRef.PlayMFIntro_Starved();
                GH.AddTime(timeIncrease, true, 3, true, null, true);     
            }
            GH.foodCreatedTime = GH.currentTime;
        }
        else
        {
            GH.AddTime(timeIncrease, false, 3, false, null, true);
        }
		

		base.LeaveVolume(wasInterrupted);

        // finishedFood still holds the DONE result here unless the interrupted branch cleared it.
        // The player is then moved to the table anchor and turned upward.
        if (finishedFood)
        {
            GH.PlayerHandlerRef.canCook = false;
			GH.foodPrepStateSave = GameHandler.foodPrepState.NONE;

			playerRef.transform.position = CoordTable.transform.position;

			PAH.SetUpDirection();
		}
		else if (finishedCleaning)
		{
            // Finished cleaning clears the old-food state and the meal type, so the next visit
            // starts fresh preparation.
            GH.SetFoodIsOld(false);
			GH.typeOfFoodSave = GameHandler.typeOfFood.NONE;
			GH.CurrentRoomScript.StopFliesAmb();
		}

        if (GH.EndingHandlerRef.EndingChosen == false)
        {
            UpdateInteractionMenues();
        }

        // Cleared only after UpdateInteractionMenues, which reads both flags.
        finishedFood = false;
        finishedCleaning = false;
        gotSpider = false;

        LeaveVolumeFinal();
	}

    public override void UpdateInteractionMenues()
    {
        // force sleeping
        if (GH.MentalFortitudeHandlerRef.GetIsForcedSleep() == false)
        {
            // Nothing is refreshed while sleep is forced. At most one counter-specific refresh
            // runs, in this priority: finished meal, finished cleaning, then interruption. The
            // base refresh follows unless the player is scared or sad.
            if (finishedFood)
            {
                GH.InteractionChoiceRef.CheckPrepareFood();
                GH.InteractionChoiceRef.CheckDishes();
                GH.InteractionChoiceRef.CheckEat();
            }
            else if (finishedCleaning)
            {
                GH.InteractionChoiceRef.UpdateCounter();
            }
            else if (wasInterruptedSave)
            {
                GH.InteractionChoiceRef.SetPrepareFoodInterrupted();
            }

            if (GH.PlayerHandlerRef.GetScared() == false && GH.PlayerHandlerRef.GetSad() == false)
            {
                base.UpdateInteractionMenues();
            }
        }
    }

    public void CreateFlies()
    {
        // Creates at most one flies object. It is parented to the current room, not to the
        // counter, so EmptyItemList never removes it; only RemoveFlies does.
        if (fliesGO == null)
        {
            fliesGO = Instantiate(Resources.Load("Prefabs/RoomAssets/Kitchen/Props/CounterFlies")) as GameObject;
            fliesGO.transform.SetParent(GH.CurrentRoom.transform, true);
            fliesGO.transform.position = CoordPlate.transform.position;
        }
    }

    public void RemoveFlies()
    {
        // Nulls the field so a later CreateFlies can make a new one. Does nothing when there are
        // no flies.
        if (fliesGO != null)
        {
            Destroy(fliesGO);
            fliesGO = null;
        }
    }

    // for starting game (DEV tool at this point - could be used for saving and loading food early game later - all variables set)
    public override void EnterMiddle(GameObject playerGO, bool shouldPause = true, bool enteredFromMain = false)
    {
        base.EnterMiddle(playerGO, shouldPause, enteredFromMain);

        // simple direction call
        PAH.SetAnimation(AnimState_Normal.USE_COUNTER, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);

        chosenIntType = InteractionType.COUNTER_PREPARE_MEAL;
        // Stages 0 up to index are marked as placed so Update does not replay them.
        int index = 2; // set this to what state you want

        for (int i = 0; i <= index; i++)
        {
            hasPlacedItems[i] = true;
        }

        // Read before the array is replaced, so with the default thresholds the counter starts at
        // 4.
        returnInputCounter = timeToPlaceItems[index];
        // With stages 0 to 2 already marked, LATE fires once the counter passes 20 and DONE once
        // it passes 27. Starting from 4, that is 16 and 23 seconds later, and CounterReached
        // follows once the counter passes 32.5. EnteredInteractionMenu restores the defaults.
        timeToPlaceItems = new int[] {
                                        0,
                                        0,
                                        0,
                                        20,
                                        27
                                    };

        GH.typeOfFoodSave = GameHandler.typeOfFood.DINNER;
        // The cast uses index as the foodPrepState value, the same enum-to-index mapping that
        // Start relies on.
        PlaceCounterItems(GH.typeOfFoodSave, (GameHandler.foodPrepState)index);

        hasPlacedItems[1] = true;
        // With hasPlacedItems[1] set and hasPlacedItems[3] not, the dinner gets the cooking loop.
        UpdateAmbiences();

    }
	#endregion
}
