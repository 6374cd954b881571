/*
 * Runs the kitchen window view: on Start it reads weather and time of day from the game handler,
 * starts matching ambience, randomly shows people objects, tries to play a window narration that
 * may force certain people on or off, and loads the matching additive scene plus a character
 * reflection under this object. While canExit is set, Update counts viewing time, keeps retrying
 * narration, shows a leave prompt after a delay and, on interact or escape input, calls ExitWindow
 * once. ExitWindow stops the ambience, advances game time by an amount scaled from the seconds
 * spent, refreshes interaction menus and hands control back to the kitchen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using myNamespace;

public class KitchenWindowHolder : MonoBehaviour
{
    /// <summary>
    /// Shared game handler supplying weather, time of day, weekday, theme, sound, camera, HUD and
    /// narration; every method here dereferences it, so it must be assigned before Start runs.
    /// </summary>
    public GameHandler GH;
    /// <summary>
    /// If SceneGO is already set before the coroutine runs, CreateScene loads nothing and spawns no
    /// reflection; otherwise both fields are filled by CreateScene.
    /// </summary>
    public GameObject SceneGO, CharacterReflectionGO;
    /// <summary>
    /// Nothing in this class sets this to true; until something else does, Update neither counts
    /// time, retries narration nor accepts the exit input. Update sets it back to false when the
    /// player leaves.
    /// </summary>
    public bool canExit = false;

    /// <summary>
    /// Never changed here, so the reflection is created whenever CreateScene loads a scene.
    /// </summary>
    bool showReflection = true;
    /// <summary>
    /// Set by ExitWindow before it does its work so a second call returns at once.
    /// </summary>
    bool goingToKitchen = false;
    /// <summary>
    /// True once a window narration has been played during this visit; it stops the per-frame
    /// retries in Update and tells ExitWindow to tag that narration for removal.
    /// </summary>
    bool didCreateNH = false;

    /// <summary>
    /// Seconds counted while the wrapper's kwPromptCanActivate flag is set; compared with the 7
    /// second leavePromptCounterMax.
    /// </summary>
    float leavePromptCounter = 0;
    float leavePromptCounterMax = 7;

    private GameObject CharacterReflectionPrefabRef;

    /// <summary>
    /// CheckForNarration indexes these arrays directly: the clear morning, day and evening arrays
    /// and the rain morning array need at least three entries, the clear night array two, and the
    /// other rain arrays one.
    /// </summary>
    public GameObject[] ClearMorningPeople_Array;
    public GameObject[] ClearDayPeople_Array;
    public GameObject[] ClearEveningPeople_Array;
    public GameObject[] ClearNightPeople_Array;

    /// <summary>
    /// In the non-reality path of CheckForNarration these rain arrays serve any weather other than
    /// CALM_CLEAR, while SetActivePeople only fills them when the weather is RAIN.
    /// </summary>
    public GameObject[] RainMorningPeople_Array;
    public GameObject[] RainDayPeople_Array;
    public GameObject[] RainEveningPeople_Array;
    public GameObject[] RainNightPeople_Array;

    private void Awake()
    {
        // Loaded in Awake so the prefab is ready by the time the CreateScene coroutine
        // instantiates it.
        CharacterReflectionPrefabRef = Resources.Load("Prefabs/KitchenWindow/CharacterReflection") as GameObject;
    }

    /// <summary>
    /// Filled by AddTime from the time band and used only there to bound the random minute draws.
    /// </summary>
    float minuteModifierMax;
    float minuteModifierMin;
    /// <summary>
    /// Seconds spent at the window while canExit is true; AddTime turns it into game minutes and
    /// resets it.
    /// </summary>
    float timeSpent = 0;

    /// <summary>
    /// Cached in Start and read later by CreateScene, ExitWindow and the non-reality branch of
    /// CheckForNarration.
    /// </summary>
    GameHandler.timeOfDayEnum currentTimeOfDay;
    Weathers currentWeather;

    private void Start()
    {
        Debug.Log("KITCHEN WINDOW CREATED");

        // These must be cached before SetActivePeople, because the CheckForNarration calls it
        // makes read the cached values.
        currentTimeOfDay = GH.currentTimeOfDay;
        currentWeather = GH.GetWeather();

        // Clear weather plays day ambience only for morning, day and evening, and other weathers
        // play none; ExitWindow repeats exactly these conditions when it stops the sound.
        if(currentWeather == Weathers.CALM_CLEAR)
        {
            if(currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING
                || currentTimeOfDay == GameHandler.timeOfDayEnum.DAY
                || currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
            {
                GH.SoundRef.PlayAmbience(Ambiences.KW_DAY, true);
            }
        }
        else if(currentWeather == Weathers.RAIN)
        {
            GH.SoundRef.PlayAmbience(Ambiences.KW_RAIN, true);
        }


        // Random people go first so that any narration picked inside SetActivePeople can then
        // force particular people on or off over the random result.
        SetActivePeople();

        // Started by name; the coroutine spreads the scene load over later frames while Start
        // carries on without waiting.
        StartCoroutine("CreateScene");

        // This only runs when SetActivePeople's own narration attempt failed or no weather and
        // time case matched there.
        if (!didCreateNH)
        {
            //Test for new narration
            didCreateNH = CheckForNarration();
        }

        // Enables key-driven camera movement limited by two min/max pairs; ExitWindow switches it
        // off again.
        GH.CameraRef.ToggleMoveWithKeys(true, new float[2] { -2.75f, 2.75f }, new float[2] { -1.5f, 1.5f });
    }

    /// <summary>
    /// Picks an additive scene from the cached weather and time, waits for it to load, finds its
    /// root object by name, merges it into the Game scene and parents it under this object, then
    /// adds the reflection.
    /// </summary>
    IEnumerator CreateScene()
    {
        if(SceneGO == null)
        {
            // Stays a default Scene value if no weather and time case below matches.
            UnityEngine.SceneManagement.Scene KW_Scene = new Scene();
            AsyncOperation sync;

            switch (currentWeather)
            {
                case Weathers.CALM_CLEAR:
                    if (currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                    {
                        sync = SceneManager.LoadSceneAsync("KW_Morning_Clear", LoadSceneMode.Additive);
                        // Yielding on the operation resumes only after loading finishes, so
                        // GetSceneByName and GameObject.Find can see the new objects.
                        yield return sync;
                        KW_Scene = SceneManager.GetSceneByName("KW_Morning_Clear");
                        // The root object names differ from the scene names, so each case pairs
                        // its own scene name with its own object name.
                        SceneGO = GameObject.Find("KW_Morning_Scene");
                    }
                    else if (currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                    {
                        sync = SceneManager.LoadSceneAsync("KW_Day_Clear", LoadSceneMode.Additive);
                        yield return sync;
                        KW_Scene = SceneManager.GetSceneByName("KW_Day_Clear");
                        SceneGO = GameObject.Find("KW_Day_Scene");
                    }
                    else if (currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                    {
                        sync = SceneManager.LoadSceneAsync("KW_Evening_Clear", LoadSceneMode.Additive);
                        yield return sync;
                        KW_Scene = SceneManager.GetSceneByName("KW_Evening_Clear");
                        SceneGO = GameObject.Find("KW_Evening_Scene");
                    }
                    else if(currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING || currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                    {
                        sync = SceneManager.LoadSceneAsync("KW_Night_Clear", LoadSceneMode.Additive);
                        yield return sync;
                        KW_Scene = SceneManager.GetSceneByName("KW_Night_Clear");
                        SceneGO = GameObject.Find("KW_Night_Scene");
                    }
                    break;

                case Weathers.RAIN:
                    // Rain has only two scenes: one shared by morning, day and evening, and one
                    // for late evening and night.
                    if (currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING || currentTimeOfDay == GameHandler.timeOfDayEnum.DAY || currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                    {
                        sync = SceneManager.LoadSceneAsync("KW_Day_Rain", LoadSceneMode.Additive);
                        yield return sync;
                        KW_Scene = SceneManager.GetSceneByName("KW_Day_Rain");
                        SceneGO = GameObject.Find("KW_DayRain_Scene");
                    }
                    else if (currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING || currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                    {
                        sync = SceneManager.LoadSceneAsync("KW_Night_Rain", LoadSceneMode.Additive);
                        yield return sync;
                        KW_Scene = SceneManager.GetSceneByName("KW_Night_Rain");
                        SceneGO = GameObject.Find("KW_NightRain_Scene");
                    }
                    break;

                default:
                    Debug.Log("Could not find the current Weather when creating Window Scene");
                    break;
            }

            // Moves the loaded scene's objects into the scene named Game, so they live on with the
            // main game scene rather than in a separate one.
            SceneManager.MergeScenes(KW_Scene, SceneManager.GetSceneByName("Game"));

            // The window scene is placed at the world origin before being parented, so it keeps
            // that world position under this object.
            SceneGO.transform.position = new Vector3(0, 0, 0);
            SceneGO.transform.SetParent(this.transform);

            if (showReflection)
            {
                CharacterReflectionGO = Instantiate(CharacterReflectionPrefabRef);
                CharacterReflectionGO.GetComponent<CharacterReflection>().GH = GH;
                // The world position is set before SetParent, which keeps it, while the 0.87 scale
                // is set after parenting and is therefore relative to this object.
                CharacterReflectionGO.transform.position = new Vector3(-0.51f, -0.63f, 0);
                CharacterReflectionGO.transform.SetParent(this.transform);
                CharacterReflectionGO.transform.localScale = new Vector3(0.87f, 0.87f, 1);
            }

        }
        // Final yield so the coroutine also ends on a frame boundary when SceneGO was preassigned
        // and nothing was loaded.
        yield return null;
    }

    private void Update()
    {
        // Only time spent while leaving is allowed counts toward AddTime.
        if (canExit) { timeSpent += Time.deltaTime; }

        // Narration already on screen (e.g. from the selection) keeps the view's own waiting
        // until it has gone.
        if (canExit && !didCreateNH) { didCreateNH = CheckForNarration(); }

        if (canExit)
        {
            // Either axis above 0.2 counts as a press, so a partly pushed analog input also
            // leaves.
            if (Input.GetAxis("Interact") > 0.2f || Input.GetAxis("EscapeButton") > 0.2f)
            {
                // Clearing the flag stops the leave prompt timer below, so the prompt cannot
                // appear after the player has already left.
                if (GH.WrapperRef.kwPromptCanActivate)
                {
                    GH.WrapperRef.kwPromptCanActivate = false;
                }

                GH.WrapperRef.GameHUDScript.HideKWLeavePrompt();
                // Cleared before ExitWindow so a button still held on the next frame does not
                // trigger another exit.
                canExit = false;
                ExitWindow();
            }
        }

        // While the wrapper allows the prompt, this counts up to leavePromptCounterMax seconds
        // before showing the leave prompt.
        if (GH.WrapperRef.kwPromptCanActivate)
        {
            leavePromptCounter += Time.deltaTime;

            if(leavePromptCounter >= leavePromptCounterMax)
            {
                // If a narrative is on screen at the 7 second mark, the wait restarts from zero,
                // so the prompt appears at the first 7 second mark that finds no narrative
                // showing, for example at 14 seconds.
                if (GH.WrapperRef.GameHUDScript.isShowingNarrative)
                {
                    leavePromptCounter = 0;
                }

                else
                {
                    GH.WrapperRef.GameHUDScript.ShowKWLeavePrompt();
                    // Clearing the flag makes the prompt show only once; the counter itself is
                    // left as it is.
                    GH.WrapperRef.kwPromptCanActivate = false;
                }
            }
        }
    }

    /// <summary>
    /// Leaves the window view; runs its body only once per instance because of goingToKitchen.
    /// </summary>
    void ExitWindow()
    {
        if (!goingToKitchen)
        {
            Debug.Log("EXITING WINDOW");

            GH.CameraRef.ToggleMoveWithKeys(false);

            // These conditions mirror Start, so only the ambience that was started is stopped.
            if (currentWeather == Weathers.CALM_CLEAR)
            {
                if (currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING
                    || currentTimeOfDay == GameHandler.timeOfDayEnum.DAY
                    || currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                {
                    GH.SoundRef.StopAmbience(Ambiences.KW_DAY, true);
                }
            }
            else if (currentWeather == Weathers.RAIN)
            {
                GH.SoundRef.StopAmbience(Ambiences.KW_RAIN, true);
            }

            // Set before the time jump and menu updates so any re-entry during them skips the
            // whole body.
            goingToKitchen = true;

            //ADD TIME
            AddTime();

            //Update Interactions, unless an ending has been chosen
            if (!GH.EndingHandlerRef.EndingChosen)
            {
                UpdateInteractionMenues();
            }

            //Tag KW Narration for removal
            if (didCreateNH)
            {
                // Marks the window narration created during this visit for removal once the view
                // is left.
                GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval(true);
            }

            //Return to the kitchen
            GH.ReturnToKitchenFromWindow();
        }

    }

    /// <summary>
    /// Rebuilds which interactions the player can pick; public so other code can request the same
    /// refresh.
    /// </summary>
    public void UpdateInteractionMenues()
    {
        //Set up the UI menues available for selection/input
        GH.InteractionChoiceRef.SetPossibleInteractions();
        GH.PlayerHandlerRef.SetCanUseToilet(true);
        // The HUD refresh comes after the possible interactions are set, so it reads the updated
        // set.
        GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
    }


    /// <summary>
    /// Randomly activates the people list for the current weather and time, then tries a narration
    /// that may force specific people on or off. Unlike Start, it reads weather and time from GH
    /// directly.
    /// </summary>
    void SetActivePeople()
    {
        switch (GH.GetWeather())
        {
            case Weathers.CALM_CLEAR:
                if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                {
                    // Each person in this list appears with a 40 percent chance.
                    ActivatePeopleRandomly(ClearMorningPeople_Array, 0.4f);
                    // The narration result is stored so Start and Update know whether a text has
                    // already been played.
                    didCreateNH = CheckForNarration();
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                {
                    ActivatePeopleRandomly(ClearDayPeople_Array, 0.4f);
                    didCreateNH = CheckForNarration();
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                {
                    ActivatePeopleRandomly(ClearEveningPeople_Array, 0.4f);
                    didCreateNH = CheckForNarration();
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                {
                    // Night lists use a lower 30 percent chance, as do the rain day and evening
                    // lists below.
                    ActivatePeopleRandomly(ClearNightPeople_Array, 0.3f);
                    didCreateNH = CheckForNarration();
                }
                break;
            case Weathers.RAIN:
                if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                {
                    // Rain mornings use the 40 percent chance like the clear day lists; the other
                    // rain lists use 30 percent.
                    ActivatePeopleRandomly(RainMorningPeople_Array, 0.4f);
                    didCreateNH = CheckForNarration();
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                {
                    ActivatePeopleRandomly(RainDayPeople_Array, 0.3f);
                    didCreateNH = CheckForNarration();
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                {
                    ActivatePeopleRandomly(RainEveningPeople_Array, 0.3f);
                    didCreateNH = CheckForNarration();
                }
                else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                {
                    ActivatePeopleRandomly(RainNightPeople_Array, 0.3f);
                    didCreateNH = CheckForNarration();
                }
                break;
            default:
                // Weathers other than the two handled leave every list as it is and try no
                // narration here.
                Debug.Log("Could not find the current Weather when creating Window Scene");
                break;
        }
    }

    /// <summary>
    /// Turns each entry on independently with the given chance and guarantees at least one visible
    /// person when the list is not empty. It never turns anyone off, and an empty list does
    /// nothing.
    /// </summary>
    void ActivatePeopleRandomly(GameObject[] peopleArray, float chance)
    {
        bool hasActivated = false;

        for(int i = 0; i < peopleArray.Length; i++)
        {
            // The float Random.Range includes both ends, so a chance of 1 activates everyone and a
            // chance of 0 activates an entry only on an exact 0 draw.
            float rangeResult = Random.Range(0.0f, 1.0f);
            if(rangeResult <= chance)
            {
                peopleArray[i].SetActive(true);
                hasActivated = true;

            }
        }

        // With three people at 0.4, all three miss with probability 0.6 × 0.6 × 0.6 = 0.216, so
        // roughly one visit in five falls back here and shows exactly one person.
        if(!hasActivated && peopleArray.Length > 0)
        {
            // The integer Random.Range excludes its upper bound, so the index is always within the
            // list.
            peopleArray[Random.Range(0, peopleArray.Length)].SetActive(true);
        }
    }

    /// <summary>
    /// Converts the real seconds spent at the window into a random game time jump, then resets the
    /// counter.
    /// </summary>
    void AddTime()
    {
        // Bands are half-open: exactly 15 seconds falls in the 11 to 18 minute band, and 150
        // seconds or more uses 91 to 110 minutes.
        if(timeSpent < 15)
        {
            minuteModifierMin = 3f;
            minuteModifierMax = 8f;
        }
        else if (timeSpent < 40)
        {
            minuteModifierMin = 11f;
            minuteModifierMax = 18f;
        }
        else if (timeSpent < 70)
        {
            minuteModifierMin = 23f;
            minuteModifierMax = 35f;
        }
        else if (timeSpent < 100)
        {
            minuteModifierMin = 39f;
            minuteModifierMax = 52f;
        }
        else if (timeSpent < 120)
        {
            minuteModifierMin = 55f;
            minuteModifierMax = 75f;
        }
        else if (timeSpent < 150)
        {
            minuteModifierMin = 77f;
            minuteModifierMax = 90f;
        }
        else
        {
            minuteModifierMin = 91f;
            minuteModifierMax = 110f;
        }

        // Averaging two draws makes the middle of the band more likely than its ends; for example
        // with 30 seconds spent, draws of 12.4 and 17.0 average 14.7, floor to 14 minutes and give
        // 840.
        int timeBeforeJump = 60 * Mathf.FloorToInt((Random.Range(minuteModifierMin, minuteModifierMax) + Random.Range(minuteModifierMin, minuteModifierMax)) / 2);
        // Reset so the next visit starts counting from zero.
        timeSpent = 0;

        GH.AddTime(timeBeforeJump, false, 3f, false, null, true);
    }

    /// <summary>
    /// Tries to play one kitchen window narration and, if one plays, sets the people that fit it;
    /// returns true only when a text was played. It returns false at once when the narration
    /// handler does not allow window text.
    /// </summary>
    public bool CheckForNarration()
    {
        bool createdNarration = false;

        if (GH.NarrationTextRef.canPlayKitchenWindowText)
        {
            // In the reality theme only the reality text is tried; if it does not play, the method
            // ends with false without trying the other window texts.
            if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
            {
                createdNarration = GH.NarrationTextRef.PlayRealityKitchenWindow();


                // Fixed people are added on top of the random ones by weekday, weather and time;
                // only Monday, Tuesday, Wednesday and Friday add any, and late evening matches no
                // time case here.
                if (createdNarration)
                {
                    //Spawn people
                    #region Spawning People - Reality
                    //   *--------------------------------* REALITY *--------------------------------*
                    if (GH.currentWeekday == WeekDay.MONDAY)
                    {
                        if (GH.GetWeather() == Weathers.RAIN)
                        {
                            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                            {
                                RainMorningPeople_Array[1].SetActive(true);
                                RainMorningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                            {
                                RainDayPeople_Array[0].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                            {
                                RainEveningPeople_Array[0].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                            {
                                RainNightPeople_Array[0].SetActive(true);
                            }
                        }
                        else if (GH.GetWeather() == Weathers.CALM_CLEAR)
                        {
                            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                            {
                                ClearMorningPeople_Array[1].SetActive(true);
                                ClearMorningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                            {
                                ClearDayPeople_Array[1].SetActive(true);
                                ClearDayPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                            {
                                ClearEveningPeople_Array[1].SetActive(true);
                                ClearEveningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                            {
                                ClearNightPeople_Array[0].SetActive(true);
                                ClearNightPeople_Array[1].SetActive(true);
                            }
                        }
                    }
                    else if (GH.currentWeekday == WeekDay.TUESDAY)
                    {
                        if (GH.GetWeather() == Weathers.RAIN)
                        {
                            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                            {
                                RainMorningPeople_Array[0].SetActive(true);
                                RainMorningPeople_Array[1].SetActive(true);
                                RainMorningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                            {
                                RainDayPeople_Array[0].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                            {
                                RainEveningPeople_Array[0].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                            {
                                RainNightPeople_Array[0].SetActive(true);
                            }
                        }
                        else if (GH.GetWeather() == Weathers.CALM_CLEAR)
                        {
                            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                            {
                                ClearMorningPeople_Array[0].SetActive(true);
                                ClearMorningPeople_Array[1].SetActive(true);
                                ClearMorningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                            {
                                ClearDayPeople_Array[0].SetActive(true);
                                ClearDayPeople_Array[1].SetActive(true);
                                ClearDayPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                            {
                                ClearEveningPeople_Array[0].SetActive(true);
                                ClearEveningPeople_Array[1].SetActive(true);
                                ClearEveningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                            {
                                ClearNightPeople_Array[0].SetActive(true);
                                ClearNightPeople_Array[1].SetActive(true);
                            }
                        }
                    }
                    else if (GH.currentWeekday == WeekDay.WEDNESDAY)
                    {
                        if (GH.GetWeather() == Weathers.RAIN)
                        {
                            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                            {
                                RainMorningPeople_Array[1].SetActive(true);
                                RainMorningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                            {
                                RainDayPeople_Array[0].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                            {
                                RainEveningPeople_Array[0].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                            {
                                RainNightPeople_Array[0].SetActive(true);
                            }
                        }
                        else if (GH.GetWeather() == Weathers.CALM_CLEAR)
                        {
                            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                            {
                                ClearMorningPeople_Array[1].SetActive(true);
                                ClearMorningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                            {
                                ClearDayPeople_Array[1].SetActive(true);
                                ClearDayPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                            {
                                ClearEveningPeople_Array[1].SetActive(true);
                                ClearEveningPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                            {
                                ClearNightPeople_Array[0].SetActive(true);
                                ClearNightPeople_Array[1].SetActive(true);
                            }
                        }
                    }
                    else if (GH.currentWeekday == WeekDay.FRIDAY)
                    {
                        if (GH.GetWeather() == Weathers.RAIN)
                        {
                            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                            {
                                RainMorningPeople_Array[0].SetActive(true);
                                RainMorningPeople_Array[1].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                            {
                                RainDayPeople_Array[0].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                            {
                                RainEveningPeople_Array[0].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                            {
                                RainNightPeople_Array[0].SetActive(true);
                            }
                        }
                        else if (GH.GetWeather() == Weathers.CALM_CLEAR)
                        {
                            if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                            {
                                ClearMorningPeople_Array[0].SetActive(true);
                                ClearMorningPeople_Array[1].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                            {
                                ClearDayPeople_Array[0].SetActive(true);
                                ClearDayPeople_Array[1].SetActive(true);
                                ClearDayPeople_Array[2].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                            {
                                ClearEveningPeople_Array[0].SetActive(true);
                                ClearEveningPeople_Array[1].SetActive(true);
                            }
                            else if (GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
                            {
                                ClearNightPeople_Array[0].SetActive(true);
                                ClearNightPeople_Array[1].SetActive(true);
                            }
                        }
                    }
                    #endregion
                    //Return, as a new text was played
                    return true;
                }

            }
            else if(GH.currentWeekday != WeekDay.SATURDAY)
            {
                //   *--------------------------------* MORNINGS *--------------------------------*
                if (currentTimeOfDay == GameHandler.timeOfDayEnum.MORNING)
                {
                    // Reached when the theme is not REALITY and the day is not Saturday. Each time
                    // and weather block tries texts in a fixed order, and the first one that plays
                    // sets its people and returns, so earlier texts take priority over later ones.
                    if (currentWeather == Weathers.CALM_CLEAR)
                    {
                        createdNarration = GH.NarrationTextRef.PlayWindowPink(0);

                        if (createdNarration)
                        {
                            ClearMorningPeople_Array[2].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowRed(0);

                        if (createdNarration)
                        {
                            ClearMorningPeople_Array[1].SetActive(true);
                            return true;
                        }

                        // The general morning text shows all three morning people.
                        createdNarration = GH.NarrationTextRef.PlayWindowMorning(0);

                        if (createdNarration)
                        {
                            ClearMorningPeople_Array[0].SetActive(true);
                            ClearMorningPeople_Array[1].SetActive(true);
                            ClearMorningPeople_Array[2].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowPink(1);

                        if (createdNarration)
                        {
                            ClearMorningPeople_Array[2].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowMorning(1);

                        if (createdNarration)
                        {
                            // This text empties the street, switching off any people the random
                            // pass turned on.
                            ClearMorningPeople_Array[0].SetActive(false);
                            ClearMorningPeople_Array[1].SetActive(false);
                            ClearMorningPeople_Array[2].SetActive(false);
                            return true;
                        }
                    }
                    else
                    {
                        // This branch handles every weather other than CALM_CLEAR, not only rain.
                        createdNarration = GH.NarrationTextRef.PlayWindowRed(1);

                        if (createdNarration)
                        {
                            RainMorningPeople_Array[1].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowPink(0);

                        if (createdNarration)
                        {
                            RainMorningPeople_Array[2].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowMorning(0);

                        if (createdNarration)
                        {
                            RainMorningPeople_Array[0].SetActive(true);
                            RainMorningPeople_Array[1].SetActive(true);
                            RainMorningPeople_Array[2].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowPink(1);

                        if (createdNarration)
                        {
                            RainMorningPeople_Array[2].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowMorning(1);

                        if (createdNarration)
                        {
                            RainMorningPeople_Array[0].SetActive(false);
                            RainMorningPeople_Array[1].SetActive(false);
                            RainMorningPeople_Array[2].SetActive(false);
                            return true;
                        }

                        // The rain text plays without changing who is visible.
                        createdNarration = GH.NarrationTextRef.PlayWindowRain(0);

                        if (createdNarration)
                        {
                            return true;
                        }
                    }
                }


                //   *--------------------------------* DAYS *--------------------------------*

                if (currentTimeOfDay == GameHandler.timeOfDayEnum.DAY)
                {
                    // Only one of these time blocks can match, since each compares the same cached
                    // time of day.
                    if (currentWeather == Weathers.CALM_CLEAR)
                    {
                        createdNarration = GH.NarrationTextRef.PlayWindowOrange(0);

                        if (createdNarration)
                        {
                            ClearDayPeople_Array[1].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowBlue(0);

                        if (createdNarration)
                        {
                            ClearDayPeople_Array[0].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowGreen(0);

                        if (createdNarration)
                        {
                            ClearDayPeople_Array[1].SetActive(true);
                            ClearDayPeople_Array[2].SetActive(true);
                            return true;
                        }
                    }
                    else
                    {
                        createdNarration = GH.NarrationTextRef.PlayWindowRain(0);

                        if (createdNarration)
                        {
                            RainDayPeople_Array[0].SetActive(true);
                            return true;
                        }
                        createdNarration = GH.NarrationTextRef.PlayWindowBlue(0);

                        if (createdNarration)
                        {
                            RainDayPeople_Array[0].SetActive(true);
                            return true;
                        }

                        // Rain days end with the general day text, which changes no people.
                        createdNarration = GH.NarrationTextRef.PlayWindowDay(1);

                        if (createdNarration)
                        {
                            return true;
                        }
                    }

                }

                //   *--------------------------------* EVENING *--------------------------------*

                if (currentTimeOfDay == GameHandler.timeOfDayEnum.EVENING)
                {
                    // Evenings reuse the day order with Orange(1) first, and the evening people
                    // lists.
                    if (currentWeather == Weathers.CALM_CLEAR)
                    {
                        createdNarration = GH.NarrationTextRef.PlayWindowOrange(1);

                        if (createdNarration)
                        {
                            ClearEveningPeople_Array[1].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowBlue(0);

                        if (createdNarration)
                        {
                            ClearEveningPeople_Array[0].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowGreen(0);

                        if (createdNarration)
                        {
                            ClearEveningPeople_Array[1].SetActive(true);
                            ClearEveningPeople_Array[2].SetActive(true);
                            return true;
                        }
                    }
                    else
                    {
                        createdNarration = GH.NarrationTextRef.PlayWindowBlue(0);

                        if (createdNarration)
                        {
                            RainEveningPeople_Array[0].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowRain(0);

                        if (createdNarration)
                        {
                            return true;
                        }
                    }

                }

                //   *--------------------------------* NIGHTS *--------------------------------*

                if (currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT || currentTimeOfDay == GameHandler.timeOfDayEnum.LATE_EVENING)
                {
                    // Late evening shares the night texts and night people lists.
                    if (currentWeather == Weathers.CALM_CLEAR)
                    {
                        createdNarration = GH.NarrationTextRef.PlayWindowBlue(1);

                        if (createdNarration)
                        {
                            ClearNightPeople_Array[0].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowGreen(1);

                        if (createdNarration)
                        {
                            ClearNightPeople_Array[1].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowNight(0);

                        if (createdNarration)
                        {
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowNight(1);

                        if (createdNarration)
                        {
                            // The second night text clears both night people, overriding the
                            // random pass.
                            ClearNightPeople_Array[0].SetActive(false);
                            ClearNightPeople_Array[1].SetActive(false);
                            return true;
                        }
                    }
                    else
                    {
                        createdNarration = GH.NarrationTextRef.PlayWindowBlue(1);

                        if (createdNarration)
                        {
                            RainNightPeople_Array[0].SetActive(true);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowNight(0);

                        if (createdNarration)
                        {
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowNight(1);

                        if (createdNarration)
                        {
                            // On rainy nights the second night text removes the single rain night
                            // person.
                            RainNightPeople_Array[0].SetActive(false);
                            return true;
                        }

                        createdNarration = GH.NarrationTextRef.PlayWindowRain(1);

                        if (createdNarration)
                        {
                            return true;
                        }
                    }

                }

            }
        }
        // Reached when window text is not allowed, the reality text did not play, the day is
        // Saturday, or no candidate text played.
        return false;
    }


}
