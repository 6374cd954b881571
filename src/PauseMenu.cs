/*
 * Pause screen that freezes the game as soon as it is created by setting Time.timeScale to 0,
 * pausing AudioListener and switching every animator it drives to unscaled time. On Start it picks
 * the menu texts by theme, ending and day progress. Each button click clears canClickButtons, and
 * only CanClick sets it again, from animation callbacks, so one transition runs at a time. Resume
 * plays fade animations and counts real time in Update until 0.5 s pass, then restores time and
 * audio and asks the wrapper to remove the menu. Options and Back switch between the pause panel
 * and MenuBase's options panel through animator triggers.
 */
using UnityEngine;
using UnityEngine.UI;
using myNamespace;

public class PauseMenu : MenuBase
{
    #region Declaration
    public GameObject PauseItemHolderGO;
    public Animator pauseItemHolderAnim, optionsItemHolderAnim;
    public Text logoTextRef, resumeTextRef, optionsTextRef, mainMenuTextRef;

    /// <summary>
    /// Text variants are loaded from Resources in Awake. V1 to V3 and GE_R are the normal-theme
    /// sets, and the RM sets are used under the REALITY theme.
    /// </summary>
    public TextAsset logoV1_TA, resumeV1_TA, optionsV1_TA, mainMenuV1_TA;
    public TextAsset logoV2_TA, resumeV2_TA, optionsV2_TA, mainMenuV2_TA;
    public TextAsset logoV3_TA, resumeV3_TA, optionsV3_TA, mainMenuV3_TA;

    public TextAsset logoGE_R_TA, resumeGE_R_TA, optionsGE_R_TA, mainMenuGE_R_TA;
    public TextAsset logoV1_RM_TA, resumeV1_RM_TA, optionsV1_RM_TA, mainMenuV1_RM_TA;
    public TextAsset logoV2_RM_TA, resumeV2_RM_TA, optionsV2_RM_TA, mainMenuV2_RM_TA;
    public TextAsset logoV3_RM_TA, resumeV3_RM_TA, optionsV3_RM_TA, mainMenuV3_RM_TA;

    /// <summary>
    /// Each variant subfolder under these paths holds Logo, Resume, Options and MainMenu assets.
    /// </summary>
    private string normalTextsPath = "TextAssets/PauseMenu/NM/";
    private string realityTextsPath = "TextAssets/PauseMenu/RM/";

    public GameObject ResumeBtn, OptionsBtn, MainMenuBtn, BackBtn;
    protected Button ResumeBtnScript, MainMenuBtnScript;
    protected bool canClickButtons;

    public GameObject BlackFadeGO;
    public Animator blackFadeAnim, whiteLayerAnim;

    /// <summary>
    /// Frame timing is measured by hand from real time because Time.deltaTime is 0 while timeScale
    /// is 0.
    /// </summary>
    private float timeAtLastFrame;
    private float timeAtCurrentFrame;
    private float deltaTime;

    /// <summary>
    /// Setting returningFromPause starts the resume countdown; counter adds up real seconds until
    /// it reaches counterMax.
    /// </summary>
    private bool returningFromPause = false;
    private float counter = 0;
    private float counterMax = 0.5f;
    #endregion

    #region Initialization
    public override void Awake()
    {
        base.Awake();

        logoV1_TA = Resources.Load(normalTextsPath + "V1/Logo") as TextAsset;
        resumeV1_TA = Resources.Load(normalTextsPath + "V1/Resume") as TextAsset;
        optionsV1_TA = Resources.Load(normalTextsPath + "V1/Options") as TextAsset;
        mainMenuV1_TA = Resources.Load(normalTextsPath + "V1/MainMenu") as TextAsset;

        logoV2_TA = Resources.Load(normalTextsPath + "V2/Logo") as TextAsset;
        resumeV2_TA = Resources.Load(normalTextsPath + "V2/Resume") as TextAsset;
        optionsV2_TA = Resources.Load(normalTextsPath + "V2/Options") as TextAsset;
        mainMenuV2_TA = Resources.Load(normalTextsPath + "V2/MainMenu") as TextAsset;

        logoV3_TA = Resources.Load(normalTextsPath + "V3/Logo") as TextAsset;
        resumeV3_TA = Resources.Load(normalTextsPath + "V3/Resume") as TextAsset;
        optionsV3_TA = Resources.Load(normalTextsPath + "V3/Options") as TextAsset;
        mainMenuV3_TA = Resources.Load(normalTextsPath + "V3/MainMenu") as TextAsset;

        // The GE_Reality set is loaded from the normal path, not the reality path.
        logoGE_R_TA = Resources.Load(normalTextsPath + "GE_Reality/Logo") as TextAsset;
        resumeGE_R_TA = Resources.Load(normalTextsPath + "GE_Reality/Resume") as TextAsset;
        optionsGE_R_TA = Resources.Load(normalTextsPath + "GE_Reality/Options") as TextAsset;
        mainMenuGE_R_TA = Resources.Load(normalTextsPath + "GE_Reality/MainMenu") as TextAsset;

        /*
        Reality Menu Texts
        */
        logoV1_RM_TA = Resources.Load(realityTextsPath + "V1/Logo") as TextAsset;
        resumeV1_RM_TA = Resources.Load(realityTextsPath + "V1/Resume") as TextAsset;
        optionsV1_RM_TA = Resources.Load(realityTextsPath + "V1/Options") as TextAsset;
        mainMenuV1_RM_TA = Resources.Load(realityTextsPath + "V1/MainMenu") as TextAsset;

        logoV2_RM_TA = Resources.Load(realityTextsPath + "V2/Logo") as TextAsset;
        resumeV2_RM_TA = Resources.Load(realityTextsPath + "V2/Resume") as TextAsset;
        optionsV2_RM_TA = Resources.Load(realityTextsPath + "V2/Options") as TextAsset;
        mainMenuV2_RM_TA = Resources.Load(realityTextsPath + "V2/MainMenu") as TextAsset;

        logoV3_RM_TA = Resources.Load(realityTextsPath + "V3/Logo") as TextAsset;
        resumeV3_RM_TA = Resources.Load(realityTextsPath + "V3/Resume") as TextAsset;
        optionsV3_RM_TA = Resources.Load(realityTextsPath + "V3/Options") as TextAsset;
        mainMenuV3_RM_TA = Resources.Load(realityTextsPath + "V3/MainMenu") as TextAsset;

        // Seeds the last-frame time so the first Update's delta is measured from Awake, not from
        // zero.
        timeAtLastFrame = Time.realtimeSinceStartup;
        this.transform.name = "PauseMenuCanvas";
        SetPlayerControls(false);

        // Freezing time here pauses the game as soon as the menu is instantiated, before Start.
        Time.timeScale = 0;
        PauseAudio();

        // Every animator the menu uses is switched to unscaled time; one left in normal mode would
        // stay frozen while paused.
        PauseItemHolderGO.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        OptionsItemHolderGO.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        ResumeBtn.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        OptionsBtn.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        MainMenuBtn.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        BackBtn.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        BlackFadeGO.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
        whiteLayerAnim.updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    public override void Start()
    {
        base.Start();

        PauseItemHolderGO.GetComponent<Animator>().SetTrigger("ShowAnim");
        GH.SoundRef.PlayPauseMenuSound();

        // Under the REALITY theme the texts turn red and the variant follows the weekday.
        // Otherwise the GE_R set wins when 5 or more workdays were missed or the ending is
        // GE_REALITY, and failing both the variant follows numOfDaysPassed.
        if(GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            logoTextRef.color = Color.red;
            resumeTextRef.color = Color.red;
            optionsTextRef.color = Color.red;
            mainMenuTextRef.color = Color.red;

            // SUNDAY or value 0 gives V1, TUESDAY to THURSDAY gives V2, and any other value gives
            // V3.
            if (GH.currentWeekday == WeekDay.SUNDAY || GH.currentWeekday == 0)
            {
                logoTextRef.text = logoV1_RM_TA.text;
                resumeTextRef.text = resumeV1_RM_TA.text;
                optionsTextRef.text = optionsV1_RM_TA.text;
                mainMenuTextRef.text = mainMenuV1_RM_TA.text;
            }
            else if(GH.currentWeekday == WeekDay.TUESDAY || GH.currentWeekday == WeekDay.WEDNESDAY || GH.currentWeekday == WeekDay.THURSDAY)
            {
                logoTextRef.text = logoV2_RM_TA.text;
                resumeTextRef.text = resumeV2_RM_TA.text;
                optionsTextRef.text = optionsV2_RM_TA.text;
                mainMenuTextRef.text = mainMenuV2_RM_TA.text;
            }
            else
            {
                logoTextRef.text = logoV3_RM_TA.text;
                resumeTextRef.text = resumeV3_RM_TA.text;
                optionsTextRef.text = optionsV3_RM_TA.text;
                mainMenuTextRef.text = mainMenuV3_RM_TA.text;
            }
        }
        else
        {
            if(GH.WorkHandlerRef.numOfWorkdaysMissed >= 5 || GH.EndingHandlerRef.CurrentEnding == EndingTypes.GE_REALITY)
            {
                logoTextRef.text = logoGE_R_TA.text;
                resumeTextRef.text = resumeGE_R_TA.text;
                optionsTextRef.text = optionsGE_R_TA.text;
                mainMenuTextRef.text = mainMenuGE_R_TA.text;
            }
            else
            {
                // Example: 0 or 1 days passed gives V1, 2 to 4 gives V2, and 5 or more gives V3.
                if (GH.numOfDaysPassed < 2)
                {
                    logoTextRef.text = logoV1_TA.text;
                    resumeTextRef.text = resumeV1_TA.text;
                    optionsTextRef.text = optionsV1_TA.text;
                    mainMenuTextRef.text = mainMenuV1_TA.text;
                }
                else if (GH.numOfDaysPassed < 5)
                {
                    logoTextRef.text = logoV2_TA.text;
                    resumeTextRef.text = resumeV2_TA.text;
                    optionsTextRef.text = optionsV2_TA.text;
                    mainMenuTextRef.text = mainMenuV2_TA.text;
                }
                else
                {
                    logoTextRef.text = logoV3_TA.text;
                    resumeTextRef.text = resumeV3_TA.text;
                    optionsTextRef.text = optionsV3_TA.text;
                    mainMenuTextRef.text = mainMenuV3_TA.text;
                }
            }           
        }
    }
    #endregion

    public void PauseAudio()
    {
        AudioListener.pause = true;
    }

    private void Update()
    {
        // Example: at 60 fps each delta is about 0.016 s, so counter reaches 0.5 after about 32
        // frames.
        timeAtCurrentFrame = Time.realtimeSinceStartup;
        deltaTime = timeAtCurrentFrame - timeAtLastFrame;
        timeAtLastFrame = timeAtCurrentFrame;

        if(returningFromPause)
        {
            counter += deltaTime;
            if(counter >= counterMax)
            {
                // Resumes once; resetting counter and the flag keeps the timer from firing again.
                ResumeGameAnimFinished();
                counter = 0;
                returningFromPause = false;
            }
        }
    }

    #region ButtonClick Methods
    /// <summary>
    /// The flag is cleared first so clicks during the fade are ignored.
    /// </summary>
    public void ClickedResume()
    {
        if(canClickButtons)
        {
            canClickButtons = false;
            pauseItemHolderAnim.SetTrigger("ResumeClicked");
            blackFadeAnim.SetTrigger("FadeOut");
            whiteLayerAnim.SetTrigger("FadeOut");
            WrapperRef.PlayClickButtonSFX();
            WrapperRef.ToggleMouse(false);

            returningFromPause = true;
            GH.SoundRef.StopPauseMenuSound(true);
        }   
    }

    /// <summary>
    /// Time scale and audio are restored before the state change and menu removal. Both the Update
    /// timer and PauseItemHolder's animation event call this.
    /// </summary>
    public void ResumeGameAnimFinished()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;

        GH.ChangeGameState(GameState.GAME);
        WrapperRef.RemovePauseMenu();
    }

    public void ClickedOptions()
    {
        if(canClickButtons)
        {
            // CreateOptions does nothing if a panel already exists.
            CreateOptions();
            canClickButtons = false;
            WrapperRef.PlayClickButtonSFX();
            pauseItemHolderAnim.SetTrigger("GoToOptions");
        }
    }

    /// <summary>
    /// The resume timer is skipped here: time and audio are restored at once so the main menu runs
    /// unpaused, and event sound effects and the first narration voice are stopped.
    /// </summary>
    public void ClickedMainMenu()
    {
        if(canClickButtons)
        {
            canClickButtons = false;
            GH.SoundRef.StopCDFinaleMusicSeq();
            Time.timeScale = 1;
            AudioListener.pause = false;

            GH.SoundRef.SFXRef.StopEventSFX();

            // Guards against an empty narration array or an empty first slot before calling Stop.
            if(GH.WrapperRef.GameHUDScript.currentNarrationVoiceArray.Length > 0 && GH.WrapperRef.GameHUDScript.currentNarrationVoiceArray[0] != null)
            {
                GH.WrapperRef.GameHUDScript.currentNarrationVoiceArray[0].Stop();
            }           

            WrapperRef.PlayClickButtonSFX();
            WrapperRef.GoToMainMenuFromGame(true);
            WrapperRef.RemovePauseMenu();
        }
    }

    public void ClickedBack()
    {
        if(canClickButtons)
        {
            // Starts the panel's 0.3 s hide sequence while the options holder animates back to the
            // pause panel.
            RemoveOptions();
            canClickButtons = false;
            WrapperRef.PlayClickButtonSFX();
            optionsItemHolderAnim.SetTrigger("GoToPause");
        }
    }
    #endregion

    #region Callback Methods
    /// <summary>
    /// Called from animation events through the holder scripts at the end of each transition;
    /// nothing else in this class sets the flag again.
    /// </summary>
    public void CanClick()
    {
        canClickButtons = true;
    }

    /// <summary>
    /// The pause holder's event hands off to the options holder animator, which chains the two
    /// transitions.
    /// </summary>
    public void ComeFromPauseToOptions()
    {
        optionsItemHolderAnim.SetTrigger("ComeFromPause");
    }

    public void ComeFromOptionsToPause()
    {
        pauseItemHolderAnim.SetTrigger("ComeFromOptions");
    }
    #endregion
}   
