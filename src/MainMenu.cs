/*
 * Runs the main menu canvas: it loads every menu text, builds the game room behind the menu, and
 * moves the player from the menu into play. Awake wires the buttons, caches the animators and
 * animation clip lengths, and turns text assets into strings. Start picks CreateRoomForContinue or
 * CreateRoomForNewGame from the theme and the saved state. That coroutine creates a room prefab
 * and the player, waits for both to finish setting up, then fills in the menu texts. FadeInMenu
 * waits on the shared finishedCreatingRooms flag before showing the menu. The button handlers
 * share the canClickButtons gate to move between the main, options and difficulty panels, and the
 * start sequences switch the game state and remove the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MainMenu : MenuBase
{
    #region Awake, Start vars
    /// <summary>
    /// The values start at 1, so an int from Random.Range casts straight to a member: SHOWER is 1,
    /// COOK_DINNER 2, COMPUTER 3 and BED 4. The chosen member is also passed to the narration
    /// handler to pick the evening intro.
    /// </summary>
    public enum PossibleInteractions
    {
        SHOWER = 1,
        COOK_DINNER,
        COMPUTER,
        BED
    }

    //////////////Normal Mode Texts
    protected TextAsset computerLogoTextTA, computerStartTextTA, computerOptionsTextTA, computerExitTextTA;
    /// <summary>
    /// These strings are filled in Awake from the text assets above, so the room setup coroutines
    /// only assign strings and never touch the assets.
    /// </summary>
    protected string computerLogoText, computerStartText, computerOptionsText, computerExitText;

    protected TextAsset cookLogoTextTA, cookStartTextTA, cookOptionsTextTA, cookExitTextTA;
    protected string cookLogoText, cookStartText, cookOptionsText, cookExitText;

    protected TextAsset showerLogoTextTA, showerStartTextTA, showerOptionsTextTA, showerExitTextTA;
    protected string showerLogoText, showerStartText, showerOptionsText, showerExitText;

    /// <summary>
    /// The paragraph asset has no matching string field because Awake splits it into the
    /// continueParagraphText array instead.
    /// </summary>
    protected TextAsset continueHeadlineTextTA, continueParagraphTextTA, continueLogoTextTA, continueOptionsTextTA, continueExitTextTA;
    protected string continueHeadlineText, continueLogoText, continueOptionsText, continueExitText;


    //////////////Reality Mode Texts
    //Start Sequence Texts
    public TextAsset realityLogoTextIdle_TA, realityContinueHeadTextIdle_TA, realityContinueParaTextIdle_TA, realityOptionsTextIdle_TA, realityExitTextIdle_TA,
                     realityLogoTextClicked_TA, realityContinueHeadTextClicked_TA, realityContinueParaTextClicked_TA, realityOptionsTextClicked_TA, realityExitTextClicked_TA,
                     realityLogoTextCameFromGame_TA, realityContinueHeadCameFromGame_TA, realityContinueParaCameFromGame_TA, realityOptionsTextCameFromGame_TA, realityExitTextCameFromGame_TA,
                     realityLogoTextRetAfterExit_TA, realityContinueHeadRetAfterExit_TA, realityContinueParaRetAfterExit_TA, realityOptionsTextRetAfterExit_TA, realityExitTextRetAfterExit_TA;

    /// <summary>
    /// This is set only by InitializeRealityMenu. ClickedStart calls into it in reality mode before
    /// the intro has played, so that path needs InitializeRealityMenu to have run first.
    /// </summary>
    private RealityStartSeq realitySeqRef;
    /// <summary>
    /// This class never sets this flag. It takes priority over the other two cases in
    /// PrepareMenuTextsForReality, so it has to be set before the room setup coroutine reaches that
    /// call.
    /// </summary>
    public bool rmCameFromGame;


    //////////////Components Needed - Start Btn
    public GameObject StartBtn;
    protected Button StartBtnScript;

    //////////////Components Needed - Options Btn
    public GameObject OptionsBtn;
    protected Button OptionsBtnScript;

    //////////////Components Needed - Exit Btn
    public GameObject ExitBtn;
    protected Button ExitBtnScript;

    #region Bottom Background/Particle FX
    /// <summary>
    /// The menu's background particles. After Start is clicked they stop emitting, and Update fades
    /// the particles that are left.
    /// </summary>
    public ParticleSystem particleFX;
    /// <summary>
    /// While true, Update lowers the alpha of the particles in particlesArray. It is set by both
    /// start paths and is never cleared here.
    /// </summary>
    private bool isFadingParticles;
    /// <summary>
    /// A snapshot of the live particles taken when the system stopped. Update edits this copy and
    /// writes it back with SetParticles.
    /// </summary>
    private ParticleSystem.Particle[] particlesArray;
    /// <summary>
    /// countFX adds up frame time. Each time it reaches countFXMax (0.1 s), the particles lose one
    /// alpha step.
    /// </summary>
    private float countFX, countFXMax = 0.1f;
    #endregion

    #region Back Btn Components
    //////////////Components Needed - Options Back Btn
    public GameObject BackOptionsBtn;
    protected Button BackOptionsBtnScript;

    //////////////Components Needed - Difficulty Back Btn
    private GameObject DifficultyMenuGO;
    public GameObject BackDifficultyBtn;
    protected Button BackDifficultyBtnScript;
    #endregion

    #region Background and Menu Animator Components
    public GameObject BackgroundFadeGO;
    public Animator BackgroundFadeAnim;
    public GameObject MainItemHolderGO;
    public Animator MainItemHolderAnim;
    public GameObject DifficultyItemHolderGO;
    public Animator DifficultyItemHolderAnim;
    protected Animator OptionsItemHolderAnim;



    //Anim Clip Times
    protected float goToOtherMenuAnimTime, goToMainFromOptionsAnimTime, goToMainFromDifficultyAnimTime;
    #endregion

    #region Option Texts
    public GameObject LogoTextGO;
    public Text logoTextRef;

    public GameObject StartTextGO;
    public Text startTextRef, startMainTextRef;

    public GameObject OptionsTextGO;
    public Text optionsTextRef;

    public GameObject ExitTextGO;
    public Text exitTextRef;
    #endregion

    /// <summary>
    /// Unlike the other interaction texts, the bed texts are inline literals rather than assets
    /// loaded from Resources.
    /// </summary>
    protected string bedLogoText = "A faint snore echoes the room.\nWould the nights continue to be this calm?";
    protected string bedStartText = "The hours pass by unnoticed,\nuntil the bliss fades.";
    protected string bedOptionsText = "Even dreamers make dire choices,\nthough forgotten by morning light.";
    protected string bedExitText = "Your silent breath fades.";

    /// <summary>
    /// Holds the text pieces that go around the weekday and the time in the continue paragraph.
    /// Awake replaces this two-slot array with the split result, whose length depends on the asset,
    /// and indexes 0 and 1 are read later.
    /// </summary>
    protected string[] continueParagraphText = new string[2];
    protected string[] realityContinueParaRetAfterExit = new string[2];


    #region NM vs RM Path
    /// <summary>
    /// Paths relative to a Resources folder. Each load adds a subfolder and a file name without
    /// extension, for example NM/Computer/Logo.
    /// </summary>
    private string normalTextsPath = "TextAssets/MainMenu/NM/";
    private string realityTextsPath = "TextAssets/MainMenu/RM/";
    #endregion

    #region Interactions
    /// <summary>
    /// This is used as the exclusive upper bound of the integer Random.Range in
    /// CreateRoomForNewGame, so with 3 the random pick is 1 or 2.
    /// </summary>
    protected int numOfPosInteractions = 3;
    #endregion

    #region Booleans
    /// <summary>
    /// Set at the end of either room setup coroutine. FadeInMenu polls it, so it keeps the menu
    /// hidden until the room and player exist.
    /// </summary>
    private bool finishedCreatingRooms;
    /// <summary>
    /// Cleared at the start of InitializeRoom and set at its end.
    /// </summary>
    private bool finishedRoomInits;
    /// <summary>
    /// The reality setup steps set this when they finish, and CreateRoomForNewGame waits on it
    /// between them.
    /// </summary>
    private bool finishedRMPreps;
    /// <summary>
    /// The shared input gate. Each click handler checks it and clears it, and only the menu
    /// transition coroutines set it back to true.
    /// </summary>
    protected bool canClickButtons = true;
    /// <summary>
    /// Cleared after the reality exit sequence, so that sequence can run only once while this menu
    /// exists.
    /// </summary>
    protected bool canClickExit = true;
    #endregion
    #endregion

    /// <summary>
    /// Runs base.Awake first, then gets every component and asset the later coroutines rely on,
    /// because Start and the click handlers read these fields without checking them for null.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        const string animationPath = "UI/MainMenu/Animations/";
        // Renames the instantiated canvas from the default name Unity gives a clone to a fixed
        // name.
        transform.name = "MainMenuCanvas";

        #region Button Components
        //Start Btn Component Init
        StartBtnScript = StartBtn.GetComponent<Button>();

        //Options Btn Component Init
        OptionsBtnScript = OptionsBtn.GetComponent<Button>();

        //Exit Btn Component Init
        ExitBtnScript = ExitBtn.GetComponent<Button>();


        //Back Btn Component Init Options Btn
        BackOptionsBtnScript = BackOptionsBtn.GetComponent<Button>();

        //Back Btn Component Init Difficulty Btn
        BackDifficultyBtnScript = BackDifficultyBtn.GetComponent<Button>();


        //Add methods to Start, Options, Exit Btns
        StartBtnScript.onClick.AddListener(ClickedStart);
        // Each handler checks canClickButtons itself. The listeners can therefore stay attached
        // for the menu's whole life, and clicks made during a transition are ignored inside the
        // handlers.
        OptionsBtnScript.onClick.AddListener(ClickedOptions);
        ExitBtnScript.onClick.AddListener(ClickedExit);

        BackOptionsBtnScript.onClick.AddListener(ClickedBackOptions);

        BackDifficultyBtnScript.onClick.AddListener(ClickedBackDifficulty);
        #endregion

        #region Animator and Anim Components
        //BackgroundFade Animator Init
        BackgroundFadeAnim = BackgroundFadeGO.GetComponent<Animator>();

        //MainMenuHolder Animator Init
        MainItemHolderAnim = MainItemHolderGO.GetComponent<Animator>();

        //OptionsMenuHolder Animator Init
        OptionsItemHolderAnim = OptionsItemHolderGO.GetComponent<Animator>();

        //DifficultyMenuHolder Animator Init
        DifficultyItemHolderAnim = DifficultyItemHolderGO.GetComponent<Animator>();

        //Anim Clip Times Init
        AnimationClip tempClip = Resources.Load(animationPath + "MenuItemHolder/GoToOptions") as AnimationClip;
        // The clip lengths are read once here and used as wait times by GoToOptions,
        // GoToDifficultySeq and GoToMain. They have to be the same clips the animators play, or
        // the panels will swap too early or too late.
        goToOtherMenuAnimTime = tempClip.length;
        tempClip = Resources.Load(animationPath + "OptionsItemHolder/GoToMain") as AnimationClip;
        goToMainFromOptionsAnimTime = tempClip.length;
        tempClip = Resources.Load(animationPath + "DifficultyItemHolder/GoToMain") as AnimationClip;
        goToMainFromDifficultyAnimTime = tempClip.length;
        #endregion

        #region Text Components
        //Text Init
        logoTextRef = LogoTextGO.GetComponent<Text>();
        // startMainTextRef is not looked up here, so it has to be assigned on the component before
        // the room setup coroutines write to it.
        startTextRef = StartTextGO.GetComponent<Text>();
        optionsTextRef = OptionsTextGO.GetComponent<Text>();
        exitTextRef = ExitTextGO.GetComponent<Text>();
        #endregion

        #region Load TextAssets - NM
        //Computer Mode Texts
        computerLogoTextTA = Resources.Load(normalTextsPath + "Computer/Logo") as TextAsset;
        // Each asset is loaded separately. Its .text is read further down in Awake, so every path
        // here has to resolve.
        computerStartTextTA = Resources.Load(normalTextsPath + "Computer/Start") as TextAsset;
        computerOptionsTextTA = Resources.Load(normalTextsPath + "Computer/Options") as TextAsset;
        computerExitTextTA = Resources.Load(normalTextsPath + "Computer/Exit") as TextAsset;

        //Cook Mode Texts
        cookLogoTextTA = Resources.Load(normalTextsPath + "Cook/Logo") as TextAsset;
        cookStartTextTA = Resources.Load(normalTextsPath + "Cook/Start") as TextAsset;
        cookOptionsTextTA = Resources.Load(normalTextsPath + "Cook/Options") as TextAsset;
        cookExitTextTA = Resources.Load(normalTextsPath + "Cook/Exit") as TextAsset;

        //Shower Mode Texts
        showerLogoTextTA = Resources.Load(normalTextsPath + "Shower/Logo") as TextAsset;
        showerStartTextTA = Resources.Load(normalTextsPath + "Shower/Start") as TextAsset;
        showerOptionsTextTA = Resources.Load(normalTextsPath + "Shower/Options") as TextAsset;
        showerExitTextTA = Resources.Load(normalTextsPath + "Shower/Exit") as TextAsset;

        //Continue Mode Texts
        continueHeadlineTextTA = Resources.Load(normalTextsPath + "Continue/Cont_Headline") as TextAsset;
        continueParagraphTextTA = Resources.Load(normalTextsPath + "Continue/Cont_Paragraph") as TextAsset;
        continueLogoTextTA = Resources.Load(normalTextsPath + "Continue/Logo") as TextAsset;
        continueOptionsTextTA = Resources.Load(normalTextsPath + "Continue/Options") as TextAsset;
        continueExitTextTA = Resources.Load(normalTextsPath + "Continue/Exit") as TextAsset;
        #endregion

        #region Load TextAssets - RM
        //Idle Texts
        realityLogoTextIdle_TA = Resources.Load(realityTextsPath + "FirstStart/Idle/Logo") as TextAsset;
        realityContinueHeadTextIdle_TA = Resources.Load(realityTextsPath + "FirstStart/Idle/Cont_Headline") as TextAsset;
        realityContinueParaTextIdle_TA = Resources.Load(realityTextsPath + "FirstStart/Idle/Cont_Paragraph") as TextAsset;
        realityOptionsTextIdle_TA = Resources.Load(realityTextsPath + "FirstStart/Idle/Options") as TextAsset;
        realityExitTextIdle_TA = Resources.Load(realityTextsPath + "FirstStart/Idle/Exit") as TextAsset;

        //Clicked Texts
        realityLogoTextClicked_TA = Resources.Load(realityTextsPath + "FirstStart/Clicked/Logo") as TextAsset;
        realityContinueHeadTextClicked_TA = Resources.Load(realityTextsPath + "FirstStart/Clicked/Cont_Headline") as TextAsset;
        realityContinueParaTextClicked_TA = Resources.Load(realityTextsPath + "FirstStart/Clicked/Cont_Paragraph") as TextAsset;
        realityOptionsTextClicked_TA = Resources.Load(realityTextsPath + "FirstStart/Clicked/Options") as TextAsset;
        realityExitTextClicked_TA = Resources.Load(realityTextsPath + "FirstStart/Clicked/Exit") as TextAsset;

        //Came From Game Texts
        realityLogoTextCameFromGame_TA = Resources.Load(realityTextsPath + "CameFromGame/Logo") as TextAsset;
        realityContinueHeadCameFromGame_TA = Resources.Load(realityTextsPath + "CameFromGame/Cont_Headline") as TextAsset;
        realityContinueParaCameFromGame_TA = Resources.Load(realityTextsPath + "CameFromGame/Cont_Paragraph") as TextAsset;
        realityOptionsTextCameFromGame_TA = Resources.Load(realityTextsPath + "CameFromGame/Options") as TextAsset;
        realityExitTextCameFromGame_TA = Resources.Load(realityTextsPath + "CameFromGame/Exit") as TextAsset;

        //Return After Exit Texts
        realityLogoTextRetAfterExit_TA = Resources.Load(realityTextsPath + "ReturnAfterExit/Logo") as TextAsset;
        realityContinueHeadRetAfterExit_TA = Resources.Load(realityTextsPath + "ReturnAfterExit/Cont_Headline") as TextAsset;
        realityContinueParaRetAfterExit_TA = Resources.Load(realityTextsPath + "ReturnAfterExit/Cont_Paragraph") as TextAsset;
        realityOptionsTextRetAfterExit_TA = Resources.Load(realityTextsPath + "ReturnAfterExit/Options") as TextAsset;
        realityExitTextRetAfterExit_TA = Resources.Load(realityTextsPath + "ReturnAfterExit/Exit") as TextAsset;
        #endregion

        #region Initialize Texts
        //Normal Mode Texts

        //Computer Mode Texts
        computerLogoText = computerLogoTextTA.text;
        computerStartText = computerStartTextTA.text;
        computerOptionsText = computerOptionsTextTA.text;
        computerExitText = computerExitTextTA.text;

        //Cook Mode Texts
        cookLogoText = cookLogoTextTA.text;
        cookStartText = cookStartTextTA.text;
        cookOptionsText = cookOptionsTextTA.text;
        cookExitText = cookExitTextTA.text;

        //Shower Mode Texts
        showerLogoText = showerLogoTextTA.text;
        showerStartText = showerStartTextTA.text;
        showerOptionsText = showerOptionsTextTA.text;
        showerExitText = showerExitTextTA.text;

        //Continue Mode Texts
        continueHeadlineText = continueHeadlineTextTA.text;
        // The continue paragraph is split on '|' and empty pieces are dropped. For example, "It is
        // |, |" gives two pieces, and the continue text becomes piece 0 + weekday + piece 1 +
        // formatted time + ".". The reality return-after-exit paragraph on the next line is split
        // the same way, and both need at least two pieces.
        continueParagraphText = continueParagraphTextTA.ToString().Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        continueLogoText = continueLogoTextTA.text;
        continueOptionsText = continueOptionsTextTA.text;
        continueExitText = continueExitTextTA.text;

        //Reality Mode Texts
        realityContinueParaRetAfterExit = realityContinueParaRetAfterExit_TA.ToString().Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        #endregion
    }

    /// <summary>
    /// Hooks the canvas to the game camera, sets up the screen, removes any leftover reality
    /// sequence object, then starts exactly one room setup coroutine and FadeInMenu, which waits
    /// for it.
    /// </summary>
    public override void Start()
    {
        base.Start();
        Canvas directionalCanvasReference = GetComponent<Canvas>();
        // The canvas draws through the game camera on the UI sorting layer, so it must be attached
        // to the camera already held by GH.
        directionalCanvasReference.worldCamera = GH.CameraRef.cameraComponentRef;
        directionalCanvasReference.sortingLayerName = "UI";

        #region Screen Set-up
        WrapperRef.ToggleMouse(false);
        WrapperRef.ToggleVersionNumber(true);

        // Festival builds hide the Exit button, so ClickedExit cannot be reached there.
        if (GH.GetIsFestivalBuild())
        {
            ExitBtn.SetActive(false);
        }
        #endregion

        #region Check and Remove Reality Objects
        // Destroys a reality start sequence object that is still in the scene, so the one this
        // menu may create is the only one.
        GameObject realitySeqGO = GameObject.Find("RealityStartSeq");
        if (realitySeqGO != null)
        {
            Destroy(realitySeqGO);
            realitySeqGO = null;
        }
        #endregion

        #region Reset Playthroughs If Requested
        // A requested playthrough count of 0 resets the tutorial flag, the playthrough count and
        // the theme. It runs before the theme is read below, so the reset lands on the normal
        // branch.
        if (GH.SetNumOfPlaythroughsTo == 0)
        {
            GH.hasSeenInteractTutorial = false;
            GH.EndingHandlerRef.ResetNumOfPlaythroughs();
            GH.ThemeHandlerRef.SetThemeToNormal();
        }

        GH.SoundRef.MusicPrevented = false;
        #endregion

        #region Determine Create Method and Launch It
        // The normal theme decides by the ongoing-game flag and the reality theme by whether the
        // reality intro has played. If the theme is neither, no room coroutine starts,
        // finishedCreatingRooms stays false, and FadeInMenu keeps waiting.
        if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
        {
            if (GH.hasOngoingGame)
            {
                StartCoroutine("CreateRoomForContinue");
            }
            else
            {
                StartCoroutine("CreateRoomForNewGame");
            }
        }
        else if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
        {
            if (GH.WrapperRef.rmHasPlayedRealityIntro)
            {
                StartCoroutine("CreateRoomForContinue");
            }
            else
            {
                StartCoroutine("CreateRoomForNewGame");
            }
        }
        #endregion

        //Start MainMenu FadeIn
        StartCoroutine("FadeInMenu");
    }


    /// <summary>
    /// Rebuilds the room saved in GH for the continue screen, waits until the room and player are
    /// fully set up, then places the player or opens the reality menu. It sets
    /// finishedCreatingRooms last.
    /// </summary>
    private IEnumerator CreateRoomForContinue()
    {
        #region Set Texts
        logoTextRef.text = continueLogoText;
        startMainTextRef.text = continueHeadlineText;
        optionsTextRef.text = continueOptionsText;
        exitTextRef.text = continueExitText;
        // Example: with pieces "It is " and ", " and a weekday of SUNDAY, the text reads "It is
        // SUNDAY, " followed by GH's formatted time and a period.
        startTextRef.text = continueParagraphText[0] + GH.currentWeekday.ToString() + continueParagraphText[1] + GH.FormatTime(GH.currentTime) + ".";
        #endregion


        #region Set Up Rooms
        // The cases have to match the strings stored through SetCurrentRoomName, which are also
        // the room prefab names used by ExecuteInitRoom.
        switch (GH.GetCurrentRoomName())
        {
            case "Hallway":
                GH.NarrationTextRef.firstEnteredHCheck = true;

                InitializeRoom("Hallway");
                // InitializeRoom runs synchronously and sets this flag before it returns, so this
                // loop passes on the first check. The real waiting is done by the two loops that
                // follow.
                while (!finishedRoomInits)
                {
                    yield return null;
                }
                #region Wait until rooms and player are fully initialized before continueing
                // Waits one frame at a time for the new room's own setup, then for its player,
                // because the steps after this read the room and player fields.
                while (!GH.CurrentRoomScript.initDone)
                {
                    yield return null;
                }

                while (!GH.CurrentRoomScript.CheckPlayerExistsAndInitialized())
                {
                    yield return null;
                }
                #endregion
                break;
            case "LivingRoom":
                GH.NarrationTextRef.firstEnteredLRCheck = true;

                InitializeRoom("LivingRoom");
                while (!finishedRoomInits)
                {
                    yield return null;
                }
                #region Wait until rooms and player are fully initialized before continuing
                while (!GH.CurrentRoomScript.initDone)
                {
                    yield return null;
                }

                while (!GH.CurrentRoomScript.CheckPlayerExistsAndInitialized())
                {
                    yield return null;
                }
                #endregion

                // The living room also needs its clock, lights and dust state refreshed before it
                // is shown behind the menu. The same three calls are made in the new-game computer
                // path.
                LivingRoom roomScriptComp = GH.CurrentRoomScript as LivingRoom;
                roomScriptComp.UpdateNightClockTime();
                roomScriptComp.SetLightState(true, true);
                roomScriptComp.CheckDust(true, false);
                break;
            case "BathRoom":
                GH.NarrationTextRef.firstEnteredBRCheck = true;

                InitializeRoom("BathRoom");
                while (!finishedRoomInits)
                {
                    yield return null;
                }
                #region Wait until rooms and player are fully initialized before continuing
                while (!GH.CurrentRoomScript.initDone)
                {
                    yield return null;
                }

                while (!GH.CurrentRoomScript.CheckPlayerExistsAndInitialized())
                {
                    yield return null;
                }
                #endregion
                break;
            case "Kitchen":
                GH.NarrationTextRef.firstEnteredKCheck = true;

                InitializeRoom("Kitchen");
                while (!finishedRoomInits)
                {
                    yield return null;
                }
                #region Wait until rooms and player are fully initialized before continuing
                while (!GH.CurrentRoomScript.initDone)
                {
                    yield return null;
                }

                while (!GH.CurrentRoomScript.CheckPlayerExistsAndInitialized())
                {
                    yield return null;
                }
                #endregion

                Kitchen roomScriptCook = GH.CurrentRoomScript as Kitchen;
                roomScriptCook.SetLightState(true, true);
                break;
            default:
                // If the saved name matches no case, no room is created, yet the code below still
                // reads GH.CurrentRoomScript.
                Debug.Log("Current Room could not be found when continuing game! Did it save properly from last game?");
                break;
        }
        #endregion


        #region Check Theme and Launch Appropriate Function
        // Normal play and reality play after the intro both just place the player. Reality play
        // before the intro paints the texts red and creates the reality start sequence instead.
        if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
        {
            DoPlayerPlacement();
        }
        else if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
        {
            // This overwrites the continue texts assigned at the top of the coroutine.
            PrepareMenuTextsForReality();
            if (GH.WrapperRef.rmHasPlayedRealityIntro)
            {
                DoPlayerPlacement();
            }
            else
            {
                Debug.Log("Is in Reality Menu");
                InitializeRealityMenu();
            }
        }
        #endregion

        // Releases FadeInMenu.
        finishedCreatingRooms = true;
        yield return null;
    }

    /// <summary>
    /// Moves the player to the room's continue point, facing right in the plain idle animation, so
    /// a continued game always starts from the same pose.
    /// </summary>
    private void DoPlayerPlacement()
    {
        #region Player Placement/Orientation
        GH.CurrentRoomScript.player.transform.position = GH.CurrentRoomScript.continueCoord.position;
        GH.CurrentRoomScript.player.GetComponent<PlayerInput>().CurrentDirection = myNamespace.PlayerDirection.RIGHT;
        GH.CurrentRoomScript.player.GetComponent<PlayerAnimationHandler>().SetRightDirection();
        GH.CurrentRoomScript.player.GetComponent<PlayerAnimationHandler>().SetAnimation(
                myNamespace.AnimState_Normal.IDLE,
                myNamespace.AnimState_Scared.NONE,
                myNamespace.AnimState_Sad.NONE,
                myNamespace.AnimState_Event.NONE
            );
        #endregion
    }

    /// <summary>
    /// Chooses the evening interaction for a new game, builds its room, and in the normal theme
    /// starts the player inside that interaction's volume with matching menu texts. In the reality
    /// theme it then runs the reality text and sequence setup in order.
    /// </summary>
    private IEnumerator CreateRoomForNewGame()
    {

        // The integer Random.Range(1, 3) excludes the upper bound and returns 1 or 2, so the
        // random choice is SHOWER or COOK_DINNER. FloorToInt leaves a whole number unchanged.
        PossibleInteractions chosenInteraction = (PossibleInteractions)Mathf.FloorToInt(Random.Range((int)PossibleInteractions.SHOWER, numOfPosInteractions));

        #region Check theme and adjust chosen interaction
        // In the normal theme an odd playthrough count forces COMPUTER. For example, a count of 1
        // or 3 gives the computer evening and 0 or 2 keeps the random pick.
        if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL && GH.EndingHandlerRef.GetNumOfPlaythroughs() % 2 != 0)
        {
            chosenInteraction = PossibleInteractions.COMPUTER;
        }
        #endregion

        // The narration is told the choice before the room is built, so it uses the same
        // interaction the menu shows.
        GH.NarrationTextRef.SetSpecificTextForEveningIntro(chosenInteraction);

        switch (chosenInteraction)
        {
            // The BED case builds no room and sets no texts.
            case PossibleInteractions.BED:
                break;
            case PossibleInteractions.COMPUTER:
                #region Computer Interaction
                #region Load Living Room and Wait Until It Is Fully Initialized to Proceed
                InitializeRoom("LivingRoom");
                while (!finishedRoomInits)
                {
                    yield return null;
                }
                #region Wait until rooms and player are fully initialized before continuing
                while (!GH.CurrentRoomScript.initDone)
                {
                    yield return null;
                }

                while (!GH.CurrentRoomScript.CheckPlayerExistsAndInitialized())
                {
                    yield return null;
                }
                #endregion

                LivingRoom roomScriptComp = GH.CurrentRoomScript as LivingRoom;
                roomScriptComp.UpdateNightClockTime();
                roomScriptComp.SetLightState(true, true);
                roomScriptComp.CheckDust(true, false);
                #endregion
                // EnterMiddle puts the player inside the computer interaction from the start.
                // DoNormalStartSequence later reads that volume from PlayerInput and resumes it,
                // so this step has to run for the normal start to work.
                if (GH.ThemeHandlerRef.CurrentTheme != myNamespace.Theme.REALITY)
                {
                    roomScriptComp.ComputerVolumeGO.GetComponent<ComputerVolume>().EnterMiddle(roomScriptComp.player, true, true);
                    logoTextRef.text = computerLogoText;
                    startTextRef.text = computerStartText;
                    optionsTextRef.text = computerOptionsText;
                    exitTextRef.text = computerExitText;
                }
                #endregion
                break;
            case PossibleInteractions.COOK_DINNER:
                #region Cook Dinner Interaction
                #region Load Kitchen and wait until it is fully initialized to proceed
                InitializeRoom("Kitchen");
                while (!finishedRoomInits)
                {
                    yield return null;
                }
                #region Wait until rooms and player are fully initialized before continuing
                while (!GH.CurrentRoomScript.initDone)
                {
                    yield return null;
                }

                while (!GH.CurrentRoomScript.CheckPlayerExistsAndInitialized())
                {
                    yield return null;
                }
                #endregion

                Kitchen roomScriptCook = GH.CurrentRoomScript as Kitchen;
                roomScriptCook.SetLightState(true, true);
                #endregion
                if (GH.ThemeHandlerRef.CurrentTheme != myNamespace.Theme.REALITY)
                {
                    // Same as the computer path, but using the kitchen counter volume and the
                    // cooking texts.
                    roomScriptCook.CounterVolume.GetComponent<KCounterVolume>().EnterMiddle(roomScriptCook.player, true, true);
                    logoTextRef.text = cookLogoText;
                    startTextRef.text = cookStartText;
                    optionsTextRef.text = cookOptionsText;
                    exitTextRef.text = cookExitText;
                }
                #endregion
                break;
            case PossibleInteractions.SHOWER:
                #region Shower Interaction
                #region Load BathRoom and wait until it is fully initialized to proceed
                InitializeRoom("BathRoom");
                while (!finishedRoomInits)
                {
                    yield return null;
                }
                #region Wait until rooms and player are fully initialized before continuing
                while (!GH.CurrentRoomScript.initDone)
                {
                    yield return null;
                }

                while (!GH.CurrentRoomScript.CheckPlayerExistsAndInitialized())
                {
                    yield return null;
                }
                #endregion

                // The bathroom needs no extra light or clock setup before its shower volume is
                // entered.
                BathRoom roomScriptShower = GH.CurrentRoomScript as BathRoom;
                #endregion
                if (GH.ThemeHandlerRef.CurrentTheme != myNamespace.Theme.REALITY)
                {
                    roomScriptShower.ShowerVolume.GetComponent<ShowerVolume>().EnterMiddle(roomScriptShower.player, true, true);
                    logoTextRef.text = showerLogoText;
                    startTextRef.text = showerStartText;
                    optionsTextRef.text = showerOptionsText;
                    exitTextRef.text = showerExitText;
                }
                #endregion
                break;
        }

        // The flag is cleared before each step and polled after it. Both steps set it
        // synchronously, so each loop ends at once, but the order of texts first and then the
        // sequence object is kept.
        if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
        {
            Debug.Log("Is in Reality Menu");
            finishedRMPreps = false;
            PrepareMenuTextsForReality();
            while (!finishedRMPreps)
            {
                yield return null;
            }

            finishedRMPreps = false;
            InitializeRealityMenu();
            while (!finishedRMPreps)
            {
                yield return null;
            }
        }


        finishedCreatingRooms = true;
        yield return null;
    }

    /// <summary>
    /// Paints all four menu texts red, then fills them from one of three sets: coming back from the
    /// game, returning after the intro already played, or the first idle start.
    /// </summary>
    private void PrepareMenuTextsForReality()
    {
        //Set all colors to red
        logoTextRef.color = Color.red; startTextRef.color = Color.red; optionsTextRef.color = Color.red; exitTextRef.color = Color.red;

        // This flag wins over the intro flag, so a player coming back from the game sees those
        // texts even after the intro has played.
        if (rmCameFromGame)
        {
            startMainTextRef.text = realityContinueHeadCameFromGame_TA.text;
            startTextRef.text = realityContinueParaCameFromGame_TA.text;
            logoTextRef.text = realityLogoTextCameFromGame_TA.text;
            optionsTextRef.text = realityOptionsTextCameFromGame_TA.text;
            exitTextRef.text = realityExitTextCameFromGame_TA.text;
        }
        else if (GH.WrapperRef.rmHasPlayedRealityIntro)
        {
            startMainTextRef.text = realityContinueHeadRetAfterExit_TA.text;
            // Built the same way as the normal continue paragraph, from the two '|'-split pieces
            // around the weekday and the formatted time.
            startTextRef.text = realityContinueParaRetAfterExit[0] + GH.currentWeekday.ToString() + realityContinueParaRetAfterExit[1] + GH.FormatTime(GH.currentTime) + ".";
            logoTextRef.text = realityLogoTextRetAfterExit_TA.text;
            optionsTextRef.text = realityOptionsTextRetAfterExit_TA.text;
            exitTextRef.text = realityExitTextRetAfterExit_TA.text;
        }
        else
        {
            startMainTextRef.text = realityContinueHeadTextIdle_TA.text;
            startTextRef.text = realityContinueParaTextIdle_TA.text;
            logoTextRef.text = realityLogoTextIdle_TA.text;
            optionsTextRef.text = realityOptionsTextIdle_TA.text;
            exitTextRef.text = realityExitTextIdle_TA.text;
        }
        // Signals the wait loop in CreateRoomForNewGame.
        finishedRMPreps = true;
    }

    #region Room/Player Init
    /// <summary>
    /// Prepares the stats, narration flag and clock for the named room when there is no ongoing
    /// game, then creates the room and the player. The name has to be a prefab name under
    /// Prefabs/Rooms.
    /// </summary>
    private void InitializeRoom(string roomName)
    {
        // Cleared here and set at the end of the method, so callers see true only after both the
        // room and the player exist.
        finishedRoomInits = false;
        #region Create and Init Room
        if (roomName == "LivingRoom")
        {
            if (!GH.hasOngoingGame)
            {
                // A new game gets stats chosen by the room: COMP here, COOK and SHOWER in the
                // branches below.
                GH.StatRef.SetStatsForNewGame(StatHandler.StatBase_Selection.NORMAL, StatHandler.Mod_Selection.NORMAL, StatHandler.StartVal_Selection.COMP);
            }

            GH.NarrationTextRef.firstEnteredLRCheck = true;

            if (!GH.hasOngoingGame)
            {
                if (GH.GetStartingTime() == 0)
                {
                    // The base value plus 60 times a whole number from 2 to 54 (the upper bound 55
                    // is excluded). With the computer base of 75600 that gives 75720 to 78840,
                    // which read as seconds of the day is 21:02 to 21:54.
                    GH.AddTime(compStartHour_NM + (60 * Random.Range(2, 55)), false, 3f, false, null, false);
                }
                else
                {
                    // A non-zero starting time from GH is used instead of the random evening time.
                    GH.AddTime(GH.GetStartingTime(), true, 3f, false, null, false);
                }
            }
            else if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY && !GH.WrapperRef.rmHasPlayedRealityIntro)
            {
                // Only the living room and kitchen branches start the night ambience for a reality
                // game before its intro; the bathroom branch does not.
                GH.SoundRef.PlayAmbience(myNamespace.Ambiences.NIGHT, true, 3.0f);
            }
        }
        else if (roomName == "Kitchen")
        {
            if (!GH.hasOngoingGame)
            {
                GH.StatRef.SetStatsForNewGame(StatHandler.StatBase_Selection.NORMAL, StatHandler.Mod_Selection.NORMAL, StatHandler.StartVal_Selection.COOK);
            }

            GH.NarrationTextRef.firstEnteredKCheck = true;

            if (!GH.hasOngoingGame)
            {
                if (GH.GetStartingTime() == 0)
                {
                    GH.AddTime(cookStartHour_NM + (60 * Random.Range(2, 55)), false, 3f, false, null, false);
                }
                else
                {
                    GH.AddTime(GH.GetStartingTime(), true, 3f, false, null, false);
                }
            }
            else if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY && !GH.WrapperRef.rmHasPlayedRealityIntro)
            {
                GH.SoundRef.PlayAmbience(myNamespace.Ambiences.NIGHT, true, 3f);
            }
        }
        else if (roomName == "BathRoom")
        {
            if (!GH.hasOngoingGame)
            {
                GH.StatRef.SetStatsForNewGame(StatHandler.StatBase_Selection.NORMAL, StatHandler.Mod_Selection.NORMAL, StatHandler.StartVal_Selection.SHOWER);
            }

            GH.NarrationTextRef.firstEnteredBRCheck = true;

            if (!GH.hasOngoingGame)
            {
                if (GH.GetStartingTime() == 0)
                {
                    GH.AddTime(showerStartHour_NM + (60 * Random.Range(2, 55)), false, 3f, false, null, false);
                }
                else
                {
                    GH.AddTime(GH.GetStartingTime(), true, 3f, false, null, false);
                }
            }
        }

        // Every new game starts on Sunday, and this runs before the room is created.
        if (!GH.hasOngoingGame)
        {
            GH.currentWeekday = myNamespace.WeekDay.SUNDAY;
        }

        // The name is stored before the prefab is created, so the saved room name always matches
        // the room that was built.
        GH.SetCurrentRoomName(roomName);
        ExecuteInitRoom(roomName);
        #endregion

        #region Create Player
        // The room has to exist first, because CreatePlayer is called on the room script that
        // ExecuteInitRoom just assigned.
        InitializePlayer();
        #endregion

        finishedRoomInits = true;
    }

    /// <summary>
    /// Creates the reality start sequence prefab and gives it this menu, GH and the current player.
    /// ClickedStart hands control to it later.
    /// </summary>
    private void InitializeRealityMenu()
    {
        Debug.Log("Creating RM Intro Object");
        GameObject realitySeqInst = Instantiate(Resources.Load("Prefabs/Reality/RealityStartSequence")) as GameObject;
        realitySeqRef = realitySeqInst.GetComponent<RealityStartSeq>();
        realitySeqRef.MMRef = this;
        realitySeqRef.GH = GH;
        realitySeqRef.playerRef = GH.CurrentRoomScript.player;

        finishedRMPreps = true;
    }
    #endregion


    /// <summary>
    /// Waits for the room setup coroutine to finish, then plays the background and menu show
    /// animations and menu music. It gives the mouse back only after the background clip has had
    /// time to play.
    /// </summary>
    private IEnumerator FadeInMenu()
    {
        while (!finishedCreatingRooms)
        {
            yield return null;
        }

        AnimationClip backgroundClip = Resources.Load("UI/MainMenu/Animations/BackgroundFade/FadeToHalf") as AnimationClip;
        #region Start Fade in Background and Menu
        BackgroundFadeAnim.SetTrigger("FadeToHalf");
        MainItemHolderAnim.SetTrigger("ShowAnim");
        GH.SoundRef.PlayMainMenuSound();
        // The wait comes from the clip asset's length, so it has to match the clip the FadeToHalf
        // trigger plays.
        yield return new WaitForSeconds(backgroundClip.length);
        #endregion

        #region Toggle Mouse After FadeIn
        // The mouse was hidden in Start, so no button can be clicked before the menu has faded in.
        WrapperRef.ToggleMouse(true);
        #endregion


        yield return null;
    }

    #region Init Methods
    /// <summary>
    /// Creates the named room prefab, makes it and its BaseRoom the current room in GH, and gives
    /// the room a reference to GH.
    /// </summary>
    public void ExecuteInitRoom(string roomName)
    {
        GH.CurrentRoom = Instantiate(Resources.Load("Prefabs/Rooms/" + roomName)) as GameObject;
        GH.CurrentRoomScript = GH.CurrentRoom.GetComponent<BaseRoom>();
        GH.CurrentRoomScript.GH = GH;
    }

    /// <summary>
    /// The player is created with interaction and movement turned off, so the player cannot act
    /// while the menu is up. The start sequences turn them back on.
    /// </summary>
    public void InitializePlayer()
    {
        GH.CurrentRoomScript.CreatePlayer();
        GH.CurrentRoomScript.player.GetComponent<PlayerInput>().SetCanInteract(false);
        GH.CurrentRoomScript.player.GetComponent<PlayerInput>().canGiveMovementInput = false;
    }
    #endregion

    #region Start Click and Continue/Start Initialization
    /// <summary>
    /// Starts play. An ongoing game fades out the menu effects and runs the continue sequence, or
    /// in reality mode before the intro, the reality start sequence. A new game opens the
    /// difficulty panel instead.
    /// </summary>
    protected void ClickedStart()
    {
        if (canClickButtons)
        {
            WrapperRef.ToggleVersionNumber(false);

            canClickButtons = false;
            WrapperRef.PlayClickButtonSFX();

            if (GH.hasOngoingGame)
            {
                Cursor.lockState = CursorLockMode.Locked;
                WrapperRef.ToggleMouse(false);
                GH.SoundRef.StopMainMenuSound(true, 3f);
                particleFX.Stop();
                // The array is sized from the live particle count after Stop, so it holds exactly
                // the particles left to fade.
                particlesArray = new ParticleSystem.Particle[particleFX.particleCount];
                particleFX.GetParticles(particlesArray);
                isFadingParticles = true;
                if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
                {
                    StartCoroutine("DoContinueStartSequence");
                }
                else if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
                {
                    if (GH.WrapperRef.rmHasPlayedRealityIntro)
                    {
                        StartCoroutine("DoContinueStartSequence");
                    }
                    else
                    {
                        // This needs realitySeqRef, which InitializeRealityMenu set during room
                        // setup.
                        realitySeqRef.RealityStartSequence();
                    }
                }
            }
            else
            {
                // canClickButtons is already false here, and GoToDifficultyMenu clears it again
                // and plays the click sound a second time.
                GoToDifficultyMenu();
            }
        }
    }

    /// <summary>
    /// A public entry point that starts the new-game sequence by coroutine name.
    /// </summary>
    public void DoNormalStart()
    {
        StartCoroutine("DoNormalStartSequence");
    }
    #endregion

    #region Coroutines - MenuIdle, MenuToGame Anims, GameCreate
    //idle background
    private void Update()
    {
        // Lowers each stored particle's alpha by one step every 0.1 s or more, since at most one
        // step runs per frame and the timer resets to zero. A fully opaque particle (255) takes
        // about 25.5 s to become invisible.
        if (isFadingParticles)
        {
            countFX += Time.deltaTime;
            if (countFX >= countFXMax)
            {
                for (int x = 0; x < particlesArray.Length; x++)
                {
                    Color32 temp = particlesArray[x].GetCurrentColor(particleFX);
                    // The new color is built from the particle's current color, so each step
                    // builds on the previous one.
                    temp = new Color32(temp.r, temp.g, temp.b, (byte)(temp.a - 1));
                    particlesArray[x].startColor = temp;
                }
                particleFX.SetParticles(particlesArray, particlesArray.Length);
                // Setting the timer to zero instead of subtracting 0.1 drops any time past the
                // limit, which slightly stretches each step at low frame rates.
                countFX = 0.0f;
            }
        }
    }

    //Normal Start - Continue Launch
    protected IEnumerator DoContinueStartSequence()
    {
        #region Get AnimationClips
        // The continue path: plays the start-click and background fade animations, switches the
        // game state, creates the HUD, enables movement, runs the sleep and ending checks, and
        // then removes the menu.
        AnimationClip startClickedClip = Resources.Load("UI/MainMenu/Animations/MenuItemHolder/StartClicked") as AnimationClip;
        AnimationClip fadeToEdgeClip = Resources.Load("UI/MainMenu/Animations/BackgroundFade/FadeToEdge") as AnimationClip;
        #endregion

        #region Actual Sequence
        #region Player Input, Start Btn Fading, and Anim
        //Allow player to do stuff in the game world
        GH.CurrentRoomScript.player.GetComponent<PlayerInput>().SetCanInteract(true);

        //Start Btn Fade
        StartBtn.GetComponent<Animator>().enabled = false;
        // The Start button's animator is turned off before its alpha is set, because a running
        // animator would overwrite the value.
        StartBtn.GetComponent<CanvasGroup>().alpha = 1;
        //Menu Item Holder Fade/Anim Start
        MainItemHolderAnim.SetTrigger("StartClicked");
        #endregion

        #region Anim Sequence End
        // Waiting one second less than the clip lets the background fade begin before the
        // start-click animation ends. For example, a 3 s clip gives a 2 s wait.
        yield return new WaitForSeconds(startClickedClip.length - 1.0f);
        #endregion

        #region Background and GameState Toggling
        BackgroundFadeAnim.SetTrigger("FadeToEdge");
        #endregion

        #region Anim Sequence And Background End
        yield return new WaitForSeconds(fadeToEdgeClip.length - 1.0f);
        GH.SoundRef.PlayMusic(myNamespace.Musics.APARTMENT, false, 5f);
        #endregion

        #region Game State and Obj Removal
        // The game state changes only after both fades, so gameplay begins once the menu is out of
        // view.
        GH.ChangeGameState(myNamespace.GameState.GAME);
        WrapperRef.CreateHUD();
        WrapperRef.SetCanPauseGame(true);
        Cursor.lockState = CursorLockMode.None;
        #endregion

        #region Can Player Move and Update Interactions
        GH.CurrentRoomScript.player.GetComponent<PlayerInput>().canGiveMovementInput = true;
        GH.InteractionChoiceRef.CheckAndUpdateAll(true);
        #endregion
        #endregion
        WrapperRef.GameHUDScript.CreateGameUI();
        // The forced sleep and ending checks run right away on the loaded time and weekday, so a
        // continued save that already meets a condition acts on it at once.
        GH.MentalFortitudeHandlerRef.CheckForcedSleep(true);
        GH.EndingHandlerRef.CheckEndings(GH.currentTime, GH.currentWeekday);
        // Called after every other step of the sequence.
        WrapperRef.RemoveMainMenu();

        yield return null;
    }

    /// <summary>
    /// The new-game path: marks the game as ongoing, hides the difficulty panel, plays the same
    /// exit animations, starts the evening intro narration and resumes the interaction volume the
    /// player was placed in.
    /// </summary>
    protected IEnumerator DoNormalStartSequence()
    {
        #region Get AnimationClips
        AnimationClip startClickedClip = Resources.Load("UI/MainMenu/Animations/MenuItemHolder/StartClicked") as AnimationClip;
        AnimationClip fadeToEdgeClip = Resources.Load("UI/MainMenu/Animations/BackgroundFade/FadeToEdge") as AnimationClip;
        #endregion

        #region Get Current Interaction Volume
        // Reads the volume that EnterMiddle gave the player during new-game setup. If no volume
        // was set, this line fails before the sequence starts.
        BaseVolume controllingVolume = GH.CurrentRoomScript.player.GetComponent<PlayerInput>().interactionVolume.GetComponent<BaseVolume>();
        #endregion

        #region Actual Sequence
        #region Lock Cursor
        Cursor.lockState = CursorLockMode.Locked;
        WrapperRef.ToggleMouse(false);
        #endregion

        #region Game Flags and FX Setup
        // Setting this here makes any later menu in the same session take the continue path.
        GH.hasOngoingGame = true;
        GH.SoundRef.StopMainMenuSound(true, 3f);
        particleFX.Stop();
        particlesArray = new ParticleSystem.Particle[particleFX.particleCount];
        particleFX.GetParticles(particlesArray);
        isFadingParticles = true;
        #endregion

        #region Difficulty Menu Anim
        DifficultyItemHolderAnim.SetTrigger("HideAnim");
        #endregion

        #region Player Input, Start Btn Fading, and Anim
        //Allow player to do stuff in the game world
        GH.CurrentRoomScript.player.GetComponent<PlayerInput>().SetCanInteract(true);

        //Start Btn Fade
        StartBtn.GetComponent<Animator>().enabled = false;
        StartBtn.GetComponent<CanvasGroup>().alpha = 1;
        //Menu Item Holder Fade/Anim Start
        MainItemHolderAnim.SetTrigger("StartClicked");
        #endregion

        #region Anim Sequence End
        yield return new WaitForSeconds(startClickedClip.length - 1.0f);
        #endregion

        #region Background and GameState Toggling
        BackgroundFadeAnim.SetTrigger("FadeToEdge");
        #endregion

        #region Anim Sequence And Background End
        // Unlike the continue path, this waits for the whole fade clip before creating the HUD and
        // starting the narration.
        yield return new WaitForSeconds(fadeToEdgeClip.length);

        #region Initialize and Play NarrationTexts
        GH.WrapperRef.CreateHUD();
        GH.NarrationTextRef.PlayEveningIntro();
        #endregion

        //Unpause specified volume
        controllingVolume.ResumeInteraction(true);

        // Waits for the 1.5 s intro animation named in the comment before handing control to the
        // game.
        yield return new WaitForSeconds(1.5f); //anim length 1.5f



        // The game state changes only after the intro narration has started and the volume has
        // resumed.
        GH.ChangeGameState(myNamespace.GameState.GAME);

        if (WrapperRef != null)
        {
            WrapperRef.SetCanPauseGame(true);
        }

        // The menu is removed while this coroutine is still running, so nothing after this line
        // touches the menu's own objects.
        WrapperRef.RemoveMainMenu();
        Cursor.lockState = CursorLockMode.None;
        #endregion
        #endregion

        yield return null;
    }
    #endregion

    #region Option Clicking and Options Handling/Coroutine
    /// <summary>
    /// CreateOptions comes from MenuBase. The options panel is created before the transition
    /// starts, so it exists when its holder animates in.
    /// </summary>
    protected void ClickedOptions()
    {
        if (canClickButtons)
        {
            CreateOptions();
            canClickButtons = false;
            WrapperRef.PlayClickButtonSFX();
            StartCoroutine("GoToOptions");
        }
    }

    /// <summary>
    /// Slides the main panel out, waits for that clip length, then brings the options panel in and
    /// opens the input gate again.
    /// </summary>
    protected IEnumerator GoToOptions()
    {
        MainItemHolderAnim.SetTrigger("GoToOptions");

        yield return new WaitForSeconds(goToOtherMenuAnimTime);

        OptionsItemHolderAnim.SetTrigger("ComeFromMain");

        canClickButtons = true;
        yield return null;
    }

    /// <summary>
    /// Removes the options panel from MenuBase and returns to the main panel with cameFromOptions
    /// set to true.
    /// </summary>
    protected void ClickedBackOptions()
    {
        if (canClickButtons)
        {
            RemoveOptions();
            canClickButtons = false;
            WrapperRef.PlayClickButtonSFX();
            // The string form of StartCoroutine passes one argument, which becomes GoToMain's
            // cameFromOptions.
            StartCoroutine("GoToMain", true);
        }
    }

    /// <summary>
    /// Creates the difficulty panel if needed and runs its show sequence. Button input stays
    /// blocked until that sequence ends.
    /// </summary>
    private void GoToDifficultyMenu()
    {
        CreateDifficultyMenu();
        canClickButtons = false;
        WrapperRef.PlayClickButtonSFX();
        StartCoroutine("GoToDifficultySeq");
    }

    /// <summary>
    /// Reuses the main panel's GoToOptions trigger to slide the main panel away, then shows the
    /// difficulty panel, and 0.2 s later brings in its holder.
    /// </summary>
    protected IEnumerator GoToDifficultySeq()
    {
        MainItemHolderAnim.SetTrigger("GoToOptions");
        yield return new WaitForSeconds(goToOtherMenuAnimTime);

        DifficultyMenuGO.GetComponent<Animator>().SetTrigger("ShowAnim");
        yield return new WaitForSeconds(0.2f);

        DifficultyItemHolderAnim.SetTrigger("ComeFromMain");

        canClickButtons = true;
        yield return null;
    }

    /// <summary>
    /// Creates the difficulty panel at most once. It sits at the centre of its holder at scale 1
    /// and gets references to GH and to this menu.
    /// </summary>
    private void CreateDifficultyMenu()
    {
        if (DifficultyMenuGO == null)
        {
            DifficultyMenuGO = Instantiate(Resources.Load("UI/UI_Objects/DifficultyMenu/DifficultyMenu")) as GameObject;

            RectTransform optionsRT = DifficultyMenuGO.transform as RectTransform;

            // The parent is set with world position kept, so the anchored position and scale are
            // reset right after to put the panel in place.
            optionsRT.SetParent(DifficultyItemHolderGO.transform, true);
            optionsRT.anchoredPosition = new Vector2(0, 0);
            optionsRT.localScale = new Vector3(1, 1, 1);

            DifficultyMenu dfmScript = DifficultyMenuGO.GetComponent<DifficultyMenu>();
            dfmScript.GH = GH; dfmScript.MenuRef = this;
        }
    }

    /// <summary>
    /// When immediate is true the panel is destroyed at once; otherwise it is hidden with an
    /// animation first. Either way DifficultyMenuGO is set to null.
    /// </summary>
    protected void RemoveDifficultyMenu(bool immediate)
    {
        if (DifficultyMenuGO != null)
        {
            #region Should Sequence Be Immediate?
            if (!immediate)
            {
                StartCoroutine("RemoveDifficultyMenuSeq");
            }
            else
            {
                Destroy(DifficultyMenuGO);
                DifficultyMenuGO = null;
            }
            #endregion
        }
    }

    /// <summary>
    /// Hides the difficulty holder, waits 0.3 s, then destroys the panel.
    /// </summary>
    protected IEnumerator RemoveDifficultyMenuSeq()
    {
        if (DifficultyMenuGO != null)
        {
            DifficultyItemHolderAnim.SetTrigger("HideAnim");

            // Real time since startup is used, so the 0.3 s pause still ends when Time.timeScale
            // is zero.
            float pauseEndTime = Time.realtimeSinceStartup + 0.3f;
            while (Time.realtimeSinceStartup < pauseEndTime)
            {
                yield return null;
            }

            Destroy(DifficultyMenuGO);
            DifficultyMenuGO = null;
            // Stops this coroutine by name, including any other copy started under the same name.
            StopCoroutine("RemoveDifficultyMenuSeq");
        }
        yield return null;
    }

    /// <summary>
    /// Returns from the difficulty panel to the main panel with cameFromOptions set to false.
    /// </summary>
    protected void ClickedBackDifficulty()
    {
        if (canClickButtons)
        {
            canClickButtons = false;
            WrapperRef.PlayClickButtonSFX();
            StartCoroutine("GoToMain", false);
        }
    }

    /// <summary>
    /// Plays the exit animation of the panel being left and waits for its cached length. When
    /// leaving the difficulty panel it destroys that panel, then brings the main panel back and
    /// reopens the input gate.
    /// </summary>
    protected IEnumerator GoToMain(bool cameFromOptions)
    {
        if (cameFromOptions)
        {
            OptionsItemHolderAnim.SetTrigger("GoToMain");

            yield return new WaitForSeconds(goToMainFromOptionsAnimTime);
        }
        else
        {
            DifficultyItemHolderAnim.SetTrigger("HideAnim");
            // The difficulty path needs DifficultyMenuGO to exist; it is created when the
            // difficulty panel opens.
            DifficultyMenuGO.GetComponent<Animator>().SetTrigger("HideAnim");

            yield return new WaitForSeconds(goToMainFromDifficultyAnimTime);

            // The panel is destroyed only after its hide animation has had time to play.
            RemoveDifficultyMenu(true);
        }

        MainItemHolderAnim.SetTrigger("ComeFromOptions");

        canClickButtons = true;
        yield return null;
    }
    #endregion

    /// <summary>
    /// A normal exit quits the game. In reality mode before the intro, the first click plays the
    /// exit sequence and any later click does nothing.
    /// </summary>
    protected void ClickedExit()
    {
        if (canClickButtons)
        {
            // The quit path applies whenever the theme is not reality, or the reality intro has
            // already played.
            if (GH.ThemeHandlerRef.CurrentTheme != myNamespace.Theme.REALITY || GH.WrapperRef.rmHasPlayedRealityIntro)
            {
                #region Normal Exit Handling
                canClickButtons = false;
                WrapperRef.PlayClickButtonSFX();
                GH.ExitGame();
                #endregion
            }
            else if (canClickExit)
            {
                #region Reality Mode Special Exit Handling
                // canClickExit is cleared only at the end of DoRealityExit. A second click during
                // the sequence is still blocked, because the sequence clears canClickButtons
                // first.
                StartCoroutine("DoRealityExit");
                #endregion
            }
        }
    }

    /// <summary>
    /// Locks input, hides the other buttons and clears the texts, then types the clicked exit text
    /// one letter at a time. After that it shows the clicked headline, brings back Start and
    /// Options, and gives control back.
    /// </summary>
    protected IEnumerator DoRealityExit()
    {
        Cursor.lockState = CursorLockMode.Locked;
        canClickButtons = false;
        WrapperRef.PlayClickButtonSFX();
        // The Exit button stays non-interactable after the sequence, so it cannot be clicked
        // again.
        ExitBtnScript.interactable = false;
        GH.WrapperRef.ToggleMouse(false);

        ExitBtn.GetComponent<Animator>().enabled = false;
        // The button's own label is made fully transparent, so only the typed exit text shows.
        ExitBtn.transform.FindChild("Text").GetComponent<Text>().color = new Color(1, 1, 1, 0);
        ExitBtn.GetComponent<CanvasGroup>().alpha = 1;
        StartBtn.GetComponent<CanvasGroup>().alpha = 0;
        OptionsBtn.GetComponent<CanvasGroup>().alpha = 0;

        // Empty strings clear the labels, so the exit text below types in from nothing.
        startTextRef.text = string.Empty;
        logoTextRef.text = string.Empty;
        optionsTextRef.text = string.Empty;
        exitTextRef.text = string.Empty;


        #region TextScrolling
        // Waits 2 s before the first letter is typed.
        yield return new WaitForSeconds(2.0f);
        string fullExitText = realityExitTextClicked_TA.text;
        for (int x = 0; x < fullExitText.Length; x++)
        {
            // Letters are added until the label matches the full text, at 0.17 s per letter, with
            // a typing sound for every letter except spaces.
            if (exitTextRef.text != fullExitText)
            {
                string currentLetter = fullExitText[x].ToString();
                exitTextRef.text += currentLetter;
                if (currentLetter != " ")
                {
                    GH.SoundRef.SFXRef.PlayRandomTypeSFX();
                }

                // A sentence end followed by a space adds 1.5 s. For example, in "No. Stay", "No."
                // is followed by a 1.5 s pause and then the normal 0.17 s.
                if (currentLetter == "." || currentLetter == "!" || currentLetter == "?")
                {
                    if (x + 1 < fullExitText.Length)
                    {
                        if (fullExitText[x + 1].ToString() == " ")
                        {
                            yield return new WaitForSeconds(1.5f);
                        }
                    }
                }

                // The delay between letters. The typing speed is set here.
                yield return new WaitForSeconds(0.17f);
            }
        }
        #endregion

        // The headline changes to the clicked text only after the typing has finished.
        startMainTextRef.text = realityContinueHeadTextClicked_TA.text;
        yield return new WaitForSeconds(1.0f);
        StartBtn.GetComponent<CanvasGroup>().alpha = 1;
        OptionsBtn.GetComponent<CanvasGroup>().alpha = 1;

        // Exit is closed off for good while the Start and Options buttons come back, and the mouse
        // and cursor are restored.
        canClickExit = false;
        canClickButtons = true;
        GH.WrapperRef.ToggleMouse(true);
        Cursor.lockState = CursorLockMode.None;
        yield return null;
    }


    /// <summary>
    /// Lets other objects read the menu's input gate.
    /// </summary>
    public bool GetCanClickButtons()
    {
        return canClickButtons;
    }

    /// <summary>
    /// Lets other objects open or close the menu's input gate.
    /// </summary>
    public void SetCanClickButtons(bool value)
    {
        canClickButtons = value;
    }

    /// <summary>
    /// The base evening times added in InitializeRoom for a new game: 75600, 64800 and 61200. Split
    /// into hours of 3600, these are 21, 18 and 17, which matches adding 60 per random minute.
    /// </summary>
    private int compStartHour_NM = 75600;
    private int cookStartHour_NM = 64800;
    private int showerStartHour_NM = 61200;
}
