using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using myNamespace;

public class ShowerVolume : BathroomVolume 
{   
    // ~~~~~~~~~~~~~~~ VARIABLES ~~~~~~~~~~~~~~ //
    
    #region Variables
    // -------------- RANDOM MINUTES -------------- //
    protected float standUpDuration;                // The amount of time it takes to stand up from the shower depending on animation needed
    protected bool hasRunExitAnim;                  // Did the player get out of the shower?

    protected float quickMinuteModifierMin = 8f;
    protected float quickMinuteModifierMax = 12f;
    protected float longMinuteModifierMin = 15f;    // The lowest amount of time added on to time (0 - 59)
    protected float longMinuteModifierMax = 25f;    // The highest amount of time added on to time (0 - 59)

    protected float sitInShowerMinuteModifierMin = 20f;
    protected float sitInShowerMinuteModifierMax = 35f;

    // -------------- WATER DROPS -------------- //
    public GameObject waterSpawnCoord;              // The game object that water drops spawn around
    protected GameObject showerWaterDrop;           // A reference to the water drops spawned
    protected float spawnWaterCounter;              // A counter for when to spawn water drops
    protected float spawnWaterCounterMax;
    protected float spawnWaterCounterMaxMax = 0.4f; // Highest time for drops to spawn
    protected float spawnWaterCounterMaxMin = 0.1f; // Lowest time for drops to spawn
    protected int numberOfWaterDropsSpawned;        // The number of drops spawned (used to determine layering)
    protected bool hasTurnedWaterOn;                // Is the water on?

    public GameObject showerWaterFloorGO;           // The water animation that lays on the shower floor
    public GameObject pantsGO;                      // The player's pants
    public GameObject shirtGO;                      // The player's shirt

    // -------------- CURTAINS -------------- //
    public Animator curtainAnimRef;                 // The curtain animation controller
    private bool curtainIsOpen = true;              // Is the curtain open?

    // -------------- STAT -------------- //
    public GameObject StatCoord;                    // The game objects that stats copies spawn around
    protected float iconCounter;                    // Used to determine when to spawn an icon
    protected float iconCounterMax = 3f;            // When to spawn the icon
    protected int iconCount;                        // How many icons there are
    protected bool triggeredEvent;                  // Was there an event?

    // -------------- HOT SHOWER -------------- //
    protected bool isHotShower;                     // Will there be a hot shower event? 
    protected float hotSteamCounter;                // Used to determine when to spawn steam
    protected float hotSteamCounterMax;             // When steam should spawn
    protected float hotSteamCounterMaxMax = 1f;     // Longest time before steam spawns
    protected float hotSteamCounterMaxMin = 0.5f;   // Shortest time before steam spawns
    private bool hasActivatedBlack = false;         // Has the black been activated?
    private float activateBlackTime = 6f;           // The time when the black is triggered
    public GameObject hotSteamSpawnCoord;           // The area the steam spawns from
    protected GameObject hotSteam;                  // A reference to the steam
    protected int numberOfSteamSpawned;             // How many steams drops spawned (used to determine layering)
    protected int eventSeverityLevel;               // 0 - no event, 1 to 4 - hot shower severity

    protected bool hasChangedToSeverityAnim = false;    // Did the player animation change to a severity animation?

    // -------------- PHOBIA -------------- //
    public GameObject[] SpiderSpawnGOs;             // The spots that the spider can spawn at
    protected GameObject spiderRef;                 // A reference to the spider

    protected float sitInShowerTime = 10f;
    protected float exitAnimDuration = 4f;          // The time taken from the curtain closing to finishing the exit animation
    protected float enterAnimDuration = 4f;         // The time taken for entering the shower until it starts

    protected float quickReturnInputCounterMaxMin = 8f;
    protected float quickReturnInputCounterMaxMax = 10f;
    protected float longReturnInputCounterMaxMin = 12f;
    protected float longReturnInputCounterMaxMax = 15f; 	// The longest amount of time that the player can stay in the shower

    // -------------- ANIMATION -------------- // 
    public Animator faucetStreamAnimRef;
    public Animator faucetLidAnimRef;
    public Animator tubWaterFillAnimRef;
    public Animator tubWaterBubblesAnimRef;
    public Animator streamRippleAnimRef;
    public Animator faceRippleAnimRef;

    // -------------- BLACK OUT TRANSFORMATION -------------- // 
    public Transform blackOutCoord;
    #endregion
    // ~~~~~~~~~~~~~~~~ ORCHESTRATION ~~~~~~~~~~~~~~~ //
    #region orchestration

    // ~~~~~ INITIALIZATION ~~~~~ //
    public override void Start () 
    {
        base.Start ();

        showerWaterDrop = Resources.Load ("Prefabs/Fluids/ShowerDrop") as GameObject;
        hotSteam = Resources.Load ("Prefabs/Events/Loneliness/HotShower/HotSteam") as GameObject;

        // Shower time increases come only from the minute modifiers, and the hour modifiers stay
        // at zero.
        hourModifierMax = 0;
        hourModifierMin = 0;

        textTreeCounterMax = 6.5f;

        // The stand-up clip length sets how early the severity 4 exit animation starts before the
        // exit phase.
        AnimationClip clip = Resources.Load ("Prefabs/Player_And_Handlers/Animations/Event/StandUpShower") as AnimationClip;   
        standUpDuration = clip.length;
    }

    // ~~~~~ UPDATE ~~~~~ //
    public override void Update () 
    {
        base.Update ();

        if (doUpdate) 
        {
            returnInputCounter += Time.deltaTime;               // Update when the player wants to leave        

            // Close the curtain for exiting
            if (!enteredFromMainMenu)
            {
                // The curtain closes 2 seconds after entering (enterAnimDuration 4 minus 2). The
                // upper bound keeps it from closing again once the exit phase has begun and
                // reopened it.
                if (returnInputCounter >= (enterAnimDuration - 2) && curtainIsOpen && returnInputCounter < returnInputCounterMax)
                {
                    curtainIsOpen = false;
                    curtainAnimRef.SetTrigger ("CloseAnim");
                    GH.SoundRef.SFXRef.PlaySFX (GH.SoundRef.SFXRef.Shower_Col.SFXCollection [3], GH.SoundRef.SFXRef.showerCurtainVolume, 0.2f);
                }
            }

            // Find out when to turn the water on
            if (returnInputCounter >= enterAnimDuration && returnInputCounter <= returnInputCounterMax && !hasTurnedWaterOn)
            {                  
                showerWaterFloorGO.GetComponent<Animator> ().SetTrigger ("TurnOn");
                hasTurnedWaterOn = true;

                if (eventSeverityLevel == 4 && GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
                {
                    GH.NarrationTextRef.PlayRM_EventShower();
                }
            }

            // Find out when to start blackout
            if (eventSeverityLevel == 3 && returnInputCounter >= activateBlackTime && !hasActivatedBlack)
            {
                hasActivatedBlack = true;
            }

            // Do the leaving animation
            if (eventSeverityLevel == 4 && !hasRunExitAnim && returnInputCounter >= (returnInputCounterMax - standUpDuration))
            {
                PAH.SetAnimation (AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.STAND_UP_LEAVE_SHOWER);
                hasRunExitAnim = true;
            }
            // Stop the water and do exit animation
            if (returnInputCounter > returnInputCounterMax)
            {
                if (hasTurnedWaterOn)
                {                    
                    showerWaterFloorGO.GetComponent<Animator> ().SetTrigger ("TurnOff");
                    hasTurnedWaterOn = false;

                    GH.SoundRef.SFXRef.StopSFX (GH.SoundRef.SFXRef.showerLoopAmb);
                    GH.SoundRef.SFXRef.PlaySFX (GH.SoundRef.SFXRef.showerEnd, GH.SoundRef.SFXRef.showerEndVolume, 0);
                }

                // Do the leaving animation once
                if (!hasRunExitAnim)
                {
                    // Severity 0 and 1 use the normal exit, and 2 and 3 use the sad exit. Severity
                    // 4 has already set its own exit animation above.
                    if (eventSeverityLevel < 2)
                    {
                        PAH.SetAnimation (AnimState_Normal.EXIT_SHOWER, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
                    }
                    else if (eventSeverityLevel < 4)
                    {
                        PAH.SetAnimation (AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.SAD_LEAVE_SHOWER);                    
                    }

                    hasRunExitAnim = true;
                }
            }

            // Open the curtain for exiting
            if (returnInputCounter >= (returnInputCounterMax + 1f) && !curtainIsOpen)
            {
                curtainIsOpen = true;
                curtainAnimRef.SetTrigger ("OpenAnim");
                GH.SoundRef.SFXRef.PlaySFX (GH.SoundRef.SFXRef.showerCurtain, GH.SoundRef.SFXRef.showerCurtainVolume, 0.2f);
            }

            // When counter is reached, end
            if (returnInputCounter >= (returnInputCounterMax + exitAnimDuration))
            {
                CounterReached ();
            } 
        }

        // The actions that can only happen if the water is on
        if (hasTurnedWaterOn)
        {
            spawnWaterCounter += Time.deltaTime;           

            // Creates water drops
            if (spawnWaterCounter >= spawnWaterCounterMax)
            {
                CreateWaterDrop ();
                spawnWaterCounter = 0;
                spawnWaterCounterMax = Random.Range (spawnWaterCounterMaxMin, spawnWaterCounterMaxMax);
            }

            // Create steam drops
            if (isHotShower)
            {
                hotSteamCounter += Time.deltaTime;

                // As with the drops, the first steam spawns at once, then every 0.5 to 1 second.
                if (hotSteamCounter >= hotSteamCounterMax)
                {
                    CreateSteam ();
                    hotSteamCounter = 0;
                    hotSteamCounterMax = Random.Range (hotSteamCounterMaxMin, hotSteamCounterMaxMax);
                }
            }
        }
    }
    #endregion
    // ~~~~~~~~~~~~~~~ FUNCTIONALITY ~~~~~~~~~~~~~~ //
    #region Functionality
    // For spawning the drops property
    public void CreateWaterDrop () 
    {
        // The integer overload of Random.Range excludes its upper bound, so the tilt is -10 to 79
        // degrees.
        int spawnRotation = Random.Range (-10, 80);
        float spawnPositionModifier = Random.Range (-0.3f, 0.3f);
        numberOfWaterDropsSpawned++;

        GameObject drop = (GameObject)Instantiate (showerWaterDrop);
        drop.transform.SetParent (gameObject.transform, false);
        drop.transform.position = new Vector3 (waterSpawnCoord.transform.position.x + spawnPositionModifier, waterSpawnCoord.transform.position.y, waterSpawnCoord.transform.position.z);
        // Only the x offset is stored here as relative, while y and z are the spawn point's world
        // values.
        drop.GetComponent<BaseFluid> ().spawnPos = new Vector3 (spawnPositionModifier, waterSpawnCoord.transform.position.y, waterSpawnCoord.transform.position.z);
        drop.transform.localEulerAngles = new Vector3 (0, 0, spawnRotation);
        // Each new drop gets a higher sorting order than the last, so later drops draw on top. The
        // count is reset to 0 in LeaveVolume.
        drop.GetComponent<SpriteRenderer> ().sortingOrder = numberOfWaterDropsSpawned;
        drop.GetComponent<BaseFluid> ().sortingOrderModifier = numberOfWaterDropsSpawned;
    }
    // -------------- INTERACTIONS TIME -------------- //
    // When interaction options are being presented
    public override bool EnteredInteractionMenu (GameObject playerGO) 
    {
        // Showering is offered only while the bathtub selection allows interaction. Otherwise the
        // base menu is never entered.
        if (GH.InteractionChoiceRef.BathtubSelection.canTakeInteraction)
        {
            bool goodToGo = base.EnteredInteractionMenu (playerGO);

            if (goodToGo)
            {
                GH.InteractionChoiceRef.CheckShower (false);
                PAH.SetRightDirection ();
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
    // When the player has selected a choice
    public override void ChoiceSelection (InteractionType type) 
    {
        checkForNarrationOnSelection = false;

        // For fine bathroom actions
        if (type != InteractionType.B_BE_BATHTUB)
        {
            base.ChoiceSelection (type);

            GH.WrapperRef.GameHUDScript.TurnOffInteractionText (MyNamespace.interactionTextArray [2], false, false);

            // Plays the start shower sfx followed by the loop
            GH.SoundRef.SFXRef.PlaySFX (GH.SoundRef.SFXRef.showerStart, GH.SoundRef.SFXRef.showerStartVolume, 3f);
            GH.SoundRef.SFXRef.PlaySFX (GH.SoundRef.SFXRef.showerLoopAmb, GH.SoundRef.SFXRef.showerLoopVolume, 4f);

            pantsGO.SetActive (true);
            shirtGO.SetActive (true);
            GH.SoundRef.SFXRef.PlayTakeOffClothes(); 

            // Pick how long they will spend before leaving / determines if quick or long
            if (chosenIntType == InteractionType.BATHTUB_QUICK_SHOWER)
            {
                GH.InteractionChoiceRef.UsedQuickShower (true);

                // Quick-shower timing and animation are set only when no event is flagged. The
                // long path below sets its own values and its animation through CheckForEvent.
                if (!triggeredEvent)
                {
                    returnInputCounterMax = Random.Range (quickReturnInputCounterMaxMin, quickReturnInputCounterMaxMax);
                    minuteModifierMax = quickMinuteModifierMax;
                    minuteModifierMin = quickMinuteModifierMin;

                    PAH.SetAnimation (AnimState_Normal.USE_SHOWER, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
                }
            }

            // Determine if there is an event for this shower
            if (chosenIntType == InteractionType.BATHTUB_LONG_SHOWER)
            {
                returnInputCounterMax = Random.Range (longReturnInputCounterMaxMin, longReturnInputCounterMaxMax);
                minuteModifierMax = longMinuteModifierMax;
                minuteModifierMin = longMinuteModifierMin;
                GH.InteractionChoiceRef.UsedLongShower (true);

                CheckForEvent ();
            }

            // Severity 3 and 4 skip the narration shown when the choice is made.
            if (triggeredEvent)
            {
                if (eventSeverityLevel < 3)
                {
                    GH.CheckNarrationOnSelection (type);
                }
            }
            else
            {
                GH.CheckNarrationOnSelection (type);
            }
        }

        // For going to the ending
        else
        {
            Debug.Log ("BAD END BATHTUB STARTED");
            base.ChoiceSelection (type);

            // Stopping doUpdate halts the shower timeline in Update, so the ending handler drives
            // the sequence from here.
            doUpdate = false;
            shouldCheckTextTree = false;
            GH.EndingHandlerRef.StartBathtubSequence (this);
        }
    }
    // Depending on the day, check if an event is supposed to trigger or not
    public void CheckForEvent () 
    {
        // Check for spider event
        if (GH.EventChanceRef.shouldGetShowerSpider)
        {
            triggeredEvent = true;
            GH.EventChanceRef.shouldGetShowerSpider = false;
            StartCoroutine ("SpiderSpawnDelay");
        }

        // Check for shower event
        int whichEvent = 0;                                                     // 0 - no event, 1 to 4 - severity of the hot shower event

        if (GH.ThemeHandlerRef.CurrentTheme == Theme.NORMAL)
        {
            if (GH.currentWeekday == WeekDay.SUNDAY || GH.currentWeekday == 0)
            {
                whichEvent = 0;
            }
            else if (GH.currentWeekday == WeekDay.TUESDAY || GH.currentWeekday == WeekDay.WEDNESDAY)     // SEV 1
            {               
                whichEvent = 1;
            }
            else if (GH.currentWeekday == WeekDay.THURSDAY || GH.currentWeekday == WeekDay.FRIDAY || GH.currentWeekday == WeekDay.SATURDAY)
            {              
                whichEvent = 2;
            }
        }
        else if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            if (GH.currentWeekday == WeekDay.SUNDAY || GH.currentWeekday == 0 || GH.currentWeekday == WeekDay.TUESDAY)     // SEV 2
            {                
                whichEvent = 2;
            }
            else if (GH.currentWeekday == WeekDay.WEDNESDAY)       // SEV 3
            {
                whichEvent = 3;
            }
            else if (GH.currentWeekday == WeekDay.THURSDAY || GH.currentWeekday == WeekDay.FRIDAY || GH.currentWeekday == WeekDay.SATURDAY)      // SEV 4
            {
                whichEvent = 4;
            }
        }


        // Any severity from 1 to 4 marks the stay as an event and turns on steam. That replaces
        // the regular stat and mental strength changes in LeaveVolume.
        if (whichEvent >= 1)
        {
            triggeredEvent = true;
            isHotShower = true;
        } 

        // Determine which event
        if (whichEvent == 0)
        {
            PAH.SetAnimation (AnimState_Normal.USE_SHOWER, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
        }
        else if (whichEvent == 1)
        {
            eventSeverityLevel = 1;
            PAH.SetAnimation (AnimState_Normal.USE_SHOWER, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
        }
        else if (whichEvent == 2)
        {
            eventSeverityLevel = 2;
            PAH.SetAnimation (AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.HOT_SHOWER_SEV_TWO);
            hasChangedToSeverityAnim = true;
        }
        else if (whichEvent == 3)
        {
            eventSeverityLevel = 3;
            PAH.SetAnimation (AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.HOT_SHOWER_SEV_TWO);
            hasChangedToSeverityAnim = true;

            // Severity 3 turns off the text tree for this stay.
            shouldCheckTextTree = false;
        }
        else if (whichEvent == 4)
        {
            // Severity 4 lengthens the stay by 3 seconds plus sitInShowerTime (10), so a long
            // shower of 12 to 15 seconds becomes 25 to 28 seconds before the exit phase.
            returnInputCounterMax += (3f + sitInShowerTime);        // stand up duration + wait duration
            eventSeverityLevel = 4;
            PAH.SetAnimation (AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.HOT_SHOWER_SEV_THREE);
            hasChangedToSeverityAnim = true;

            minuteModifierMin = sitInShowerMinuteModifierMin;
            minuteModifierMax = sitInShowerMinuteModifierMax;
        }
    }
    // Wait a little extra time to spawn the spider
    IEnumerator SpiderSpawnDelay () 
    {
        float randTime = Random.Range (2f, 4f);      
        yield return new WaitForSeconds (randTime);

        CreateSpider ();
        yield return null;
    }
    // -------------- LEAVING -------------- //
    public override void CounterReached () 
    {
        // This resets the flag so the next shower can play its exit animation again.
        hasRunExitAnim = false;
        LeaveVolume ();
    }
    // When the player leaves the room
    public override void LeaveVolume (bool wasInterrupted = false) 
    {
        // This must run first, because timeIncrease feeds both the stat change and AddTime below.
        SetTimeIncrease ();

        // Change the stats
        if (!triggeredEvent)
        {
            if (chosenIntType == InteractionType.BATHTUB_LONG_SHOWER)
            {
                GH.StatRef.StatChangeInteraction (InteractionType.BATHTUB_LONG_SHOWER, timeIncrease);
            }
            else
            {
                GH.StatRef.StatChangeInteraction (InteractionType.BATHTUB_QUICK_SHOWER, timeIncrease);
            }
        }

        if (isHotShower)
        {
            if (eventSeverityLevel == 1)
            {
                GH.StatRef.StatChangeLoneEvent (EventLonelinessType.HOT_SHOWER, EventSeverityLevel.ONE);
            }
            else if (eventSeverityLevel == 2)
            {
                GH.StatRef.StatChangeLoneEvent (EventLonelinessType.HOT_SHOWER, EventSeverityLevel.TWO);
            }
            else if (eventSeverityLevel == 3)
            {
                GH.StatRef.StatChangeLoneEvent (EventLonelinessType.HOT_SHOWER, EventSeverityLevel.THREE);
                // This resets the blackout flag so the next severity 3 shower can set it again.
                hasActivatedBlack = false;
            }
            else if (eventSeverityLevel >= 4)
            {
                GH.StatRef.StatChangeLoneEvent (EventLonelinessType.HOT_SHOWER, EventSeverityLevel.FOUR);
            }
        }

        if (!enteredFromMainMenu)
        {
            // Change MF
            if (!triggeredEvent)
            {
                if (chosenIntType == InteractionType.BATHTUB_LONG_SHOWER)
                {
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude (GH.MentalFortitudeHandlerRef.longShowerMF, GH.MentalFortitudeHandlerRef.longShowerMC, playerRef, 0, true);
                    GH.WrapperRef.GameHUDScript.SetMentalFortitudeText (GH.MentalFortitudeHandlerRef.mfTextShowerLong);
                }
                else if (chosenIntType == InteractionType.BATHTUB_QUICK_SHOWER)
                {
                    GH.MentalFortitudeHandlerRef.ChangeMentalFortitude (GH.MentalFortitudeHandlerRef.shortShowerMF, GH.MentalFortitudeHandlerRef.shortShowerMC, playerRef, 0, true);
                    GH.WrapperRef.GameHUDScript.SetMentalFortitudeText (GH.MentalFortitudeHandlerRef.mfTextShowerShort);
                }
            }
            else if (eventSeverityLevel == 1)
            {
                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude (GH.MentalFortitudeHandlerRef.sevOneShowerMF, GH.MentalFortitudeHandlerRef.sevOneShowerMC, playerRef, 0, true);
                GH.WrapperRef.GameHUDScript.SetMentalFortitudeText (GH.MentalFortitudeHandlerRef.mfTextShowerSevOne);
            }
            else if (eventSeverityLevel == 2)
            {
                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude (GH.MentalFortitudeHandlerRef.sevTwoShowerMF, GH.MentalFortitudeHandlerRef.sevTwoShowerMC, playerRef, 0, true);
                GH.WrapperRef.GameHUDScript.SetMentalFortitudeText (GH.MentalFortitudeHandlerRef.mfTextShowerSevTwo);
            }
            else if (eventSeverityLevel == 3)
            {
                // Severity 3 changes no mental strength here. It only sets a flag on the player
                // handler.
                GH.PlayerHandlerRef.addShowerSevThreeMF = true;
            }
            else if (eventSeverityLevel >= 4)
            {
                GH.MentalFortitudeHandlerRef.ChangeMentalFortitude (GH.MentalFortitudeHandlerRef.sevFourShowerMF, GH.MentalFortitudeHandlerRef.sevFourShowerMC, playerRef, 0, true);
                GH.WrapperRef.GameHUDScript.SetMentalFortitudeText (GH.MentalFortitudeHandlerRef.mfTextShowerSevFour);
            }
        }

        // Add time
        if (enteredFromMainMenu)
        {
            GH.AddTime (timeIncrease, false, 3f, false, null, true);
        }
        else
        {
            // Play a mirror intro
            if (GH.currentWeekday != WeekDay.SATURDAY)
            {
                GH.NarrationTextRef.PlayMFIntro_Dirty ();
            }

            // Severity 3 adds time with different flags than other in-game showers, the same as a
            // stay entered from the main menu.
            if (eventSeverityLevel == 3)
            {
                GH.AddTime (timeIncrease, false, 3f, false, null, true);
            }
            else
            {
                GH.AddTime (timeIncrease, true, 3f, true, null, true);
            }                     
        }

        // Reset
        PAH.SetLeftDirection ();
        numberOfSteamSpawned = 0;
        numberOfWaterDropsSpawned = 0;
        hasRunExitAnim = false;
        if (hasTurnedWaterOn)
        {
            showerWaterFloorGO.GetComponent<Animator> ().SetTrigger ("TurnOff");
            hasTurnedWaterOn = false;
            GH.SoundRef.SFXRef.StopSFX (GH.SoundRef.SFXRef.showerLoopAmb);
        }
        pantsGO.SetActive (false);
        shirtGO.SetActive (false);
        GH.SoundRef.SFXRef.PlayTakeOnClothes ();

        // Determine the text to play
        if (!GH.EndingHandlerRef.EndingChosen)
        {
            // Severity 3 ends in the sad state instead of refreshing the interaction menus.
            if (eventSeverityLevel == 3)
            { 
                GH.PlayerHandlerRef.SetSad (true, true, true, false, true, true);
            }
            else if (eventSeverityLevel == 4)
            {
                // Severity 4 in Reality plays this narration both when the water turns on and here
                // on leaving. In Fantasy it plays only here.
                GH.NarrationTextRef.PlayRM_EventShower ();
                UpdateInteractionMenues ();                
            }
            else
            {
                UpdateInteractionMenues ();
            }
        }
        else if (eventSeverityLevel == 3 && GH.EndingHandlerRef.EndingChosen)
        {           
            GH.CameraRef.HideBlackOut (true);
        }

        isHotShower = false;
        eventSeverityLevel = 0;

        if (spiderRef)
        {
            spiderRef.GetComponent<SpiderBase> ().LeaveRoom (false);
            spiderRef = null;
        }

        // The event flag is cleared before base.LeaveVolume so the next stay starts without an
        // event.
        triggeredEvent = false;
        base.LeaveVolume (wasInterrupted);
        LeaveVolumeFinal ();
    }
    // Update interaction menu
    public override void UpdateInteractionMenues () 
    {
        // Menus are not refreshed while sleep is forced.
        if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep())
        {
            GH.InteractionChoiceRef.CheckShower (true);

            base.UpdateInteractionMenues ();
        }
    }
    // For text tree idle
    public override void EnterTextTreeIdle () 
    {

    }
    // Resume from text tree
    public override void ResumeFromTextTree () 
    {
        // Update resumes the shower timeline after the text tree closes.
        doUpdate = true;
    }
    #endregion
    // ~~~~~~~~~~~~~~~ LONELINESS EVENT FUNCTIONS ~~~~~~~~~~~~~~ //
    #region Loneliness Event functions
    // Creates the steam that reaches the sink
    public void CreateSteam () 
    {
        float yMod = 1.3f;
        float xMod = 2f;

        GameObject steam = (GameObject)Instantiate (hotSteam);
        steam.transform.SetParent (transform, false);
        steam.GetComponent<ShowerSteam> ().spawnCoordinate = hotSteamSpawnCoord.transform.position;

        // The x offset is within ±yMod (1.3) and the y offset is within ±xMod (2), as the
        // variables stand.
        Vector3 randomPosition = new Vector3 (Random.Range (-yMod, yMod), Random.Range (-xMod, xMod), 0f);
        steam.transform.position = hotSteamSpawnCoord.transform.position - randomPosition;

        // This uses the count before incrementing, so the first steam is order 0 and each later
        // one draws above the previous one.
        steam.GetComponent<SpriteRenderer> ().sortingOrder = numberOfSteamSpawned;
        numberOfSteamSpawned++;
    }

    #region Sad Event Stuff
    // Enter the middle of the mirror as a sad event
    public override void EnterMiddle (GameObject playerGO, bool shouldPause = true, bool enteredFromMain = false) 
    {        
        base.EnterMiddle (playerGO, shouldPause, enteredFromMain);

        // The sad-event entry skips the enter timeline. The curtain closes at once, and
        // curtainIsOpen is set false so Update does not close it again.
        PAH.SetAnimation (AnimState_Normal.SHOWER_MIDDLE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
        curtainAnimRef.SetTrigger ("CloseAnim");
        curtainIsOpen = false;

        // Set variables for the sad event
        chosenIntType = InteractionType.BATHTUB_LONG_SHOWER; // Sets it to the general type (the variation is within the individual function calls - icon)
        returnInputCounter = 0;
        // This sets a fixed 20-second stay. The exit starts at 20 seconds and the stay ends at 24,
        // after exitAnimDuration.
        returnInputCounterMax = 20f;
        minuteModifierMax = quickMinuteModifierMax;
        minuteModifierMin = quickMinuteModifierMin;
        hourModifierMax = 0;
        hourModifierMin = 0;

        pantsGO.SetActive (true);
        shirtGO.SetActive (true);

        showerWaterFloorGO.GetComponent<Animator> ().SetTrigger ("TurnOn"); 
        hasTurnedWaterOn = true;

        // Steam is enabled so it spawns for the sad event. No event flag is set, so
        // hasTurnedWaterOn drives the spawning.
        isHotShower = true;               
        GH.SoundRef.SFXRef.PlaySFX (GH.SoundRef.SFXRef.showerLoopAmb, GH.SoundRef.SFXRef.showerLoopVolume, 0);        
    }    
    #endregion
    #endregion
    // ~~~~~~~~~~~~~~~ PHOBIA EVENT FUNCTIONS ~~~~~~~~~~~~~ //
    #region Phobia Event functions
    public void CreateSpider () 
    {
        // Only one spider exists per stay. LeaveVolume clears spiderRef so the next stay can spawn
        // another.
        if (spiderRef == null)
        {
            spiderRef = Instantiate (Resources.Load ("Prefabs/Events/Phobia/PassingSpider")) as GameObject;
            spiderRef.transform.SetParent (transform);

            SpiderBase spider = spiderRef.GetComponent<SpiderBase> ();
            spider.roomGO = GH.CurrentRoom;
            spider.playerGO = playerRef;

            // The integer Random.Range excludes the array length, so the index is always valid.
            // The array must not be empty.
            int whichSpawn = Random.Range (0, SpiderSpawnGOs.Length);
            spiderRef.transform.position = SpiderSpawnGOs [whichSpawn].transform.position;

            // The spawn point is removed so the spider's exit coordinates never include the spot
            // it appeared at. List.Remove drops only the first match, so a duplicated entry would
            // still remain.
            List<GameObject> list = new List<GameObject> (SpiderSpawnGOs);
            list.Remove (SpiderSpawnGOs [whichSpawn]);
            GameObject[] arrayOfSpawnCoords = list.ToArray ();

            spider.arrayOfSpawnCoords = arrayOfSpawnCoords;
            spider.ChangeState (SpiderBase.SpiderStates.LEAVE_ROOM);
        }
    }
    #endregion
}
