/*
 * Runs one daily-choice scene. It picks a question from the current theme and weekday, types the
 * question and two choices one letter at a time, and then lets the player pick one and plays out
 * the results. Start launches StartSequence, which loads the texts and background, fades in,
 * starts TypeTexts, and polls its hasFinishedWritingTexts flag before enabling the buttons through
 * the mental-fortitude gates. A click records the choice, updates relationship points and hands
 * off to ChoiceClicked, which advances the clock, fades everything out, applies the
 * mental-fortitude change and loads home or the workspace. Throughout, Update switches typing to
 * fast mode on any click and keeps a button selected for controller navigation, while
 * currentQuestion is the key that ties texts, background, gating and the recorded answer together.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;
using myNamespace;

public class DailyChoiceUI : BaseUI
{
    public GameObject questionTextGO;
    /// <summary>
    /// Cached from questionTextGO in Awake; TypeTexts appends to it character by character, so it
    /// has to be empty before typing starts.
    /// </summary>
    protected Text questionTextRef;
    /// <summary>
    /// Last button the EventSystem had selected; Update puts it back whenever the selection becomes
    /// null, such as when a mouse click deselects everything.
    /// </summary>
    private GameObject lastSelectedButton;

    public Button ChoiceAButton;
    public Text ChoiceAText;
    /// <summary>
    /// Receives the HideAnim trigger in ChoiceClicked, so each choice text can fade out at its own
    /// moment.
    /// </summary>
    public Animator ChoiceATextAnim;

    public Button ChoiceBButton;
    public Text ChoiceBText;
    public Animator ChoiceBTextAnim;

    /// <summary>
    /// Typing delays in seconds: textSpeed per character normally, fastTextSpeed once fast mode is
    /// on, punctuationPause added after a sentence end, and waitBetweenTexts between question,
    /// choice A and choice B.
    /// </summary>
    protected float textSpeed = .05f;
    protected float fastTextSpeed = .01f;
    protected float punctuationPause = .4f;
    protected float waitBetweenTexts = 1f;
    /// <summary>
    /// Set by Update on the first click or Interact press and never cleared in this class, so all
    /// remaining typing stays fast and skips punctuation pauses.
    /// </summary>
    protected bool fastTextActive;
    /// <summary>
    /// Only TypeTexts sets this, after choice B is fully typed; StartSequence polls it to know when
    /// the buttons may be enabled.
    /// </summary>
    protected bool hasFinishedWritingTexts;

    /// <summary>
    /// Filled by LoadDCTexts; each stays null if Resources.Load finds nothing at the path or the
    /// asset is not a TextAsset.
    /// </summary>
    private TextAsset questionTA;
    private TextAsset choiceATA;
    private TextAsset choiceBTA;

    /// <summary>
    /// Key of the question shown: R_Mon to R_Fri in the reality theme, and Thu, Fri or a number as
    /// text in the normal theme; the same key picks texts, background, requirements and the
    /// recorded answer.
    /// </summary>
    protected string currentQuestion;
    /// <summary>
    /// Guard so only the first click on either button is recorded and runs ChoiceClicked.
    /// </summary>
    protected bool hasChosen;

    /// <summary>
    /// Passed by ref with mfChange to GetLastDCMentalFortitudeChange and then on to
    /// ChangeMentalFortitude; it starts at 0.
    /// </summary>
    private int mcChange;

    private GameObject backgroundGORef;

    /// <summary>
    /// Prefixes are joined directly to the question key with no separator, so Thu becomes
    /// TextAssets/DailyChoices/NM/QThu/... .
    /// </summary>
    private string normalTextAssetPath = "TextAssets/DailyChoices/NM/Q";
    private string realityTextAssetPath = "TextAssets/DailyChoices/RM/Q";

    /// <summary>
    /// Default value passed by ref to GetLastDCMentalFortitudeChange, which can overwrite it before
    /// it reaches ChangeMentalFortitude.
    /// </summary>
    private int mfChange = 1; //mental fortitude

    /// <summary>
    /// Background prefabs sit under Normal/ or Reality/ below this folder and are named by the
    /// question key.
    /// </summary>
    private string bgResourcePath = "Prefabs/DC/";


    public override void Awake()
    {
        base.Awake();
        // Gives the canvas object a fixed name at runtime whatever the prefab was called.
        transform.name = "DailyChoiceCanvas";

        //UI Stuffs
        questionTextRef = questionTextGO.GetComponent<Text>();

        // Both buttons start disabled so nothing can be chosen until StartSequence has typed the
        // texts and checked requirements; the texts are emptied because TypeTexts builds them with
        // +=.
        ChoiceAButton.interactable = false;
        ChoiceBButton.interactable = false;
        questionTextRef.text = string.Empty;
        ChoiceAText.text = string.Empty;
        ChoiceBText.text = string.Empty;
    }

    public override void Start()
    {
        base.Start();

        // The ambience started here is stopped by ChoiceClicked near the end of the outro.
        GH.SoundRef.PlayAmbience(Ambiences.DC_NERVOUS, false, 5f);

        // Started by name as a string, the same way TypeTexts and ChoiceClicked are started.
        StartCoroutine("StartSequence");
    }

    /// <summary>
    /// Drives the scene from text loading up to the moment the player may choose, and then ends;
    /// the click handlers take over from there.
    /// </summary>
    protected IEnumerator StartSequence()
    {
        //determine first, if text array is changed, so we can change the daily choice being called.
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {

            //load reality dc here.
            if (GH.currentWeekday == WeekDay.MONDAY)
            {
                // In the reality theme every weekday has its own fixed question, loaded from the
                // RM folder.
                currentQuestion = "R_Mon";
                LoadDCTexts(currentQuestion,realityTextAssetPath);
            }

            else if (GH.currentWeekday == WeekDay.TUESDAY)
            {
                currentQuestion = "R_Tue";
                LoadDCTexts(currentQuestion, realityTextAssetPath);
            }

            else if (GH.currentWeekday == WeekDay.WEDNESDAY)
            {
                currentQuestion = "R_Wed";
                LoadDCTexts(currentQuestion, realityTextAssetPath);
            }

            else if (GH.currentWeekday == WeekDay.THURSDAY)
            {
                currentQuestion = "R_Thu";
                LoadDCTexts(currentQuestion, realityTextAssetPath);
            }
                
            else if (GH.currentWeekday == WeekDay.FRIDAY)
            {
                currentQuestion = "R_Fri";
                LoadDCTexts(currentQuestion, realityTextAssetPath);
            }


        }
        else
        {
            //normal DC.
            if (GH.currentWeekday == WeekDay.MONDAY)
            {
                //no daily choice texts are loaded on monday.
            }

            else if (GH.currentWeekday == WeekDay.THURSDAY)
            {
                // In the normal theme, Thursday and Friday always show their fixed question, while
                // Monday loads no texts and leaves currentQuestion as it was.
                currentQuestion = "Thu";
                LoadDCTexts(currentQuestion, normalTextAssetPath);
            }

            else if (GH.currentWeekday == WeekDay.FRIDAY)
            {
                currentQuestion = "Fri";
                LoadDCTexts(currentQuestion, normalTextAssetPath);
            }

            else
            {
                // Other normal weekdays choose at random among the numbers the handler reports as
                // available: the array is shuffled and its first element becomes the key, e.g.
                // [2,4,5] shuffled to [4,2,5] gives question "4".
                int[] availableQuestions = GH.DailyChoiceHandlerRef.GetAvailableQuestions();
                MyNamespace.Shuffle(availableQuestions);
                currentQuestion = availableQuestions[0].ToString(); //load first question from the available.
                LoadDCTexts(currentQuestion, normalTextAssetPath);
            }

        }

        // Fixed 2-second pause before the background appears.
        yield return new WaitForSeconds(2f);

        //load background if any depends on the day
        SetAndCreateBG(currentQuestion);

        // StartFade returns its duration, and waiting that plus one second lets the fade to a
        // fully transparent color finish before typing begins.
        float fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 0), .4f, .1f);
        yield return new WaitForSeconds(fadeTime + 1f);

        //player starts writing the texts.
        StartCoroutine("TypeTexts");

        //wait while the texts are still writing
        while (!hasFinishedWritingTexts)
        {
            // Polls every 0.1 s until TypeTexts reports that all three texts are written.
            yield return new WaitForSeconds(.1f);
        }

        // Buttons are set only once the texts are written, so a click that speeds up the typing
        // cannot choose before the question and choices are shown.
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
           SetRealityModeInteractableButtons();
        }
        else
        {
            SetNormalModeInteractableButtons();
        }

        //s et selected game object so that the dpad can navigate with everything else.
        if (ChoiceAButton.interactable)
        {
            // A is selected when it is open, otherwise B; each branch of both
            // Set...InteractableButtons methods leaves at least one button interactable, so this
            // always lands on an enabled button.
            EventSystem.current.SetSelectedGameObject(ChoiceAButton.gameObject);

            lastSelectedButton = ChoiceAButton.gameObject;
        }
        else
        {
            EventSystem.current.SetSelectedGameObject(ChoiceBButton.gameObject);

            lastSelectedButton = ChoiceBButton.gameObject;
        }

        //Show Mental fortitude UI.
        if (GH.GetMFGameplayEnabled())
        {
            // The mental fortitude UI appears only when that gameplay is enabled; ChoiceClicked
            // removes it under the same check.
            GH.WrapperRef.GameHUDScript.ShowMentalFortitudeUI(GH.WrapperRef.GameHUDScript.mentalFortitudeDC_ShowCoord, true, 0f); 
        }
      

        //this is for controller. locking the mouse here.
        Cursor.lockState = CursorLockMode.Locked;
        // Ends the sequence with the cursor locked for controller play; ChoiceClicked unlocks it
        // just before leaving the scene.
        yield return null;
    }

    /// <summary>
    /// Enables the buttons for a reality question: Monday to Thursday gate choice A behind a
    /// requirement when mental-fortitude gameplay is on, while choice B and the Friday question are
    /// always open. For example, with stat 3 and dcRmTue_C1Req 5 on R_Tue, A stays disabled; with
    /// that gameplay off, A is open whatever the stat.
    /// </summary>
    public void SetRealityModeInteractableButtons()
    {
        if (currentQuestion == "R_Mon")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcRmMon_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }

            ChoiceBButton.interactable = true;
        }
        else if (currentQuestion == "R_Tue")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcRmTue_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }

            ChoiceBButton.interactable = true;
        }

        else if (currentQuestion == "R_Wed")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcRmWed_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }

            ChoiceBButton.interactable = true;
        }

        else if (currentQuestion == "R_Thu")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcRmThu_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }

            ChoiceBButton.interactable = true;
        }

        else
        {
            ChoiceAButton.interactable = true;
            ChoiceBButton.interactable = true;
        }
    }

    /// <summary>
    /// Normal-theme counterpart: questions 1, 2, 4, 5 and Fri gate choice A, question 3 gates
    /// choice B instead, and Thu or any other key opens both. A stat equal to the requirement
    /// counts as met because the test is &gt;=.
    /// </summary>
    public void SetNormalModeInteractableButtons()
    {
        if (currentQuestion == "1")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcNmNum1_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }
            ChoiceBButton.interactable = true;
        }

        else if (currentQuestion == "2")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcNmNum2_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }
            ChoiceBButton.interactable = true;
        }

        else if (currentQuestion == "3")
        {
            ChoiceAButton.interactable = true;

            if (!GH.GetMFGameplayEnabled())
                ChoiceBButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcNmNum3_C2Req)
                ChoiceBButton.interactable = true;
            else
            {
                ChoiceBButton.interactable = false;
            }
        }

        else if (currentQuestion == "4")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcNmNum4_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }
            ChoiceBButton.interactable = true;
        }

        else if (currentQuestion == "5")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcNmNum5_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }
            ChoiceBButton.interactable = true;
        }

        else if (currentQuestion == "Fri")
        {
            if (!GH.GetMFGameplayEnabled())
                ChoiceAButton.interactable = true;
            else if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.dcNmFri_C1Req)
                ChoiceAButton.interactable = true;
            else
            {
                ChoiceAButton.interactable = false;
            }
            ChoiceBButton.interactable = true;
        }

        else
        {
            ChoiceAButton.interactable = true;
            ChoiceBButton.interactable = true;
        }
    }

        /// <summary>
        /// Builds three Resources paths from prefix plus key, e.g. the reality prefix with R_Wed
        /// gives TextAssets/DailyChoices/RM/QR_Wed/Question, /ChoiceA and /ChoiceB. Nothing is
        /// shown here; TypeTexts reads the assets later.
        /// </summary>
        public void LoadDCTexts(string index, string textPath)
    {
        //Questions
        questionTA = Resources.Load(textPath + index.ToString() + "/Question") as TextAsset;

        //A
        choiceATA = Resources.Load(textPath + index.ToString() + "/ChoiceA") as TextAsset;

        //B
        choiceBTA = Resources.Load(textPath + index.ToString() + "/ChoiceB") as TextAsset;
    }

    /// <summary>
    /// Loads the prefab named by the key from the theme's folder, e.g. normal question 3 gives
    /// Prefabs/DC/Normal/3, and if one exists replaces the field's prefab reference with the
    /// spawned instance at the origin. A key without a prefab leaves the field null and creates
    /// nothing; ChoiceClicked destroys the instance later.
    /// </summary>
    public void SetAndCreateBG(string index)
    {
        if (GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY)
        {
            backgroundGORef = Resources.Load(bgResourcePath + "Normal/" + index.ToString()) as GameObject;
        }

        else
        {
            backgroundGORef = Resources.Load(bgResourcePath + "Reality/" + index.ToString()) as GameObject;
        }

        //instantiate the background obj.
        if (backgroundGORef != null)
        {
            backgroundGORef = Instantiate(backgroundGORef, new Vector3(0, 0, 0), new Quaternion(0,0,0,0)) as GameObject;
        }
    }

    /// <summary>
    /// Button callback for choice A; because hasChosen is set first, later clicks on either button
    /// do nothing.
    /// </summary>
    public void ChoiceAClicked()
    {
        if (!hasChosen)
        {
            hasChosen = true;
            Debug.Log("Choice A Clicked");

            // ChoiceClicked later compares GetLastDC().answer against the letters A and B passed
            // here, so the key and letter given to both handlers have to stay consistent.
            GH.DailyChoiceHandlerRef.SetUsedQuestion(new DailyChoiceHandler.DailyChoiceItem(currentQuestion, "A"));

            //Update Relatioship Points
            GH.RelationshipHandlerRef.UpdatePointsFromDailyChoice(currentQuestion, "A");

            StartCoroutine("ChoiceClicked");
        }
    }

    /// <summary>
    /// Same flow as ChoiceAClicked, recording and scoring answer B.
    /// </summary>
    public void ChoiceBClicked()
    {
        if (!hasChosen)
        {
            hasChosen = true;
            Debug.Log("Choice B Clicked");

            GH.DailyChoiceHandlerRef.SetUsedQuestion(new DailyChoiceHandler.DailyChoiceItem(currentQuestion, "B"));

            //Update Relatioship Points
            GH.RelationshipHandlerRef.UpdatePointsFromDailyChoice(currentQuestion, "B");

            StartCoroutine("ChoiceClicked");
        }
    }

    /// <summary>
    /// Plays out the chosen answer in a fixed order: it advances the clock, hides the question and
    /// the unchosen text, then 2 s later the chosen text. After that it applies the
    /// mental-fortitude change, fades to black, waits for the MF UI to vanish, removes the
    /// background and loads the next place.
    /// </summary>
    private IEnumerator ChoiceClicked()
    {
        GH.WrapperRef.PlayClickButtonSFX();

        //Remove Mental fortitude UI.
        if (GH.GetMFGameplayEnabled())
        {
            GH.WrapperRef.GameHUDScript.RemoveMentalFortitudeUI();
        }

        //compute for addtional time here
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            // Reality Friday with answer A moves the clock to 10800 seconds (3 hours) before the
            // work-return time and also checks secondary stat counters; every other reality answer
            // restarts from the work-return time itself.
            if (GH.currentWeekday == WeekDay.FRIDAY && GH.DailyChoiceHandlerRef.GetLastDC().answer == "A")
            {
                GH.currentTime = GH.WorkHandlerRef.returnFromWorkHour - 3 * 60 * 60; //subtract 3 hours.

                // Random.Range with ints excludes the upper bound, so each draw is 30 to 44; the
                // integer average is then scaled by 60, e.g. (31 + 40) / 2 = 35, times 60 = 2100.
                GH.AddTime((Random.Range(30, 45) + Random.Range(30, 45)) / 2 * 60, false, 1, false, null, true);
                GH.StatRef.StatChangeWork();
                GH.WorkHandlerRef.CheckSecondaryStatCounters();
            }
            else
            {
                GH.currentTime = GH.WorkHandlerRef.returnFromWorkHour; //this statement is to return to base station time.

                // Same averaging with draws of 15 to 24, e.g. (15 + 24) / 2 = 19 after integer
                // division, giving 1140.
                GH.AddTime((Random.Range(15, 25) + Random.Range(15, 25)) / 2 * 60, false, 1, false, null, true);
                GH.StatRef.StatChangeWork();
            }

        }

        else
        {
            //non reality

            if (GH.currentWeekday == WeekDay.FRIDAY && GH.DailyChoiceHandlerRef.GetLastDC().answer == "B")
            {
                // Normal Friday with answer B keeps the current clock instead of resetting it,
                // adds the longer interval and sets an achievement, with no work stat change.
                GH.AddTime((Random.Range(30, 45) + Random.Range(30, 45)) / 2 * 60, false, 1, false, null, true);
                GH.AchievementHandlerRef.ReturnedFriNM_SetAchiev();
            }
            else
            {
                GH.currentTime = GH.WorkHandlerRef.returnFromWorkHour;
                GH.AddTime((Random.Range(15, 25) + Random.Range(15, 25)) / 2 * 60, false, 1, false, null, true);
                GH.StatRef.StatChangeWork();
            }

        }

        yield return new WaitForSeconds(.47f); //just to make the duration smooth.

        // Disabling both buttons here stops input to them while the texts hide.
        ChoiceAButton.interactable = false;
        ChoiceBButton.interactable = false;
        EventSystem.current.SetSelectedGameObject(null);

        //make the question text fade out
        questionTextGO.GetComponent<Animator>().SetTrigger("HideAnim");

        //make the choice not chosen fade out first.
        if (GH.DailyChoiceHandlerRef.GetLastDC().answer == "A")
        {
            // The unchosen choice hides together with the question, and the chosen one follows 2
            // seconds later.
            ChoiceBTextAnim.SetTrigger("HideAnim");
        }

        else
        {
            ChoiceATextAnim.SetTrigger("HideAnim");
        }

        yield return new WaitForSeconds(2f);

        //make the chosen one fade out.
        if (GH.DailyChoiceHandlerRef.GetLastDC().answer == "A")
        {
            ChoiceATextAnim.SetTrigger("HideAnim");
        }

        else
        {
            ChoiceBTextAnim.SetTrigger("HideAnim");
        }

        // 3-second hold after the last text starts hiding, before the mental-fortitude change is
        // shown.
        yield return new WaitForSeconds(3f);

        //change karma or sanity here.
        GH.DailyChoiceHandlerRef.GetLastDCMentalFortitudeChange(ref mfChange, ref mcChange);

        // The two values were just set by ref for the recorded answer and go out together with the
        // HUD's DC count coordinate.
        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(mfChange, mcChange, GH.WrapperRef.GameHUDScript.mentalFortitudeDC_CountCoord, 0, true); //change value is passed as variable.

        // Fade to opaque black; the wait adds half a second to the duration the fade returns.
        float fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 1), .4f, .1f);
        yield return new WaitForSeconds(fadeTime + .5f);

        //wait for mental fortitude UI to finish animating
        while (GH.WrapperRef.GameHUDScript.CheckMentalFortitudeUIExists())
        {
            // Waits frame by frame until the HUD reports the mental fortitude UI gone, so the next
            // scene does not load while it is still showing.
            yield return null;
        }

        //Destroy BG Image
        if (backgroundGORef != null)
        {
            // Destroys the instance SetAndCreateBG spawned and clears the field.
            Destroy(backgroundGORef);
            backgroundGORef = null;
        }

        //stop audio here.
        GH.SoundRef.StopAmbience(Ambiences.DC_NERVOUS, true, 2f);

        // Fixed 2-second wait after stopping the ambience, before unlocking the cursor and
        // leaving.
        yield return new WaitForSeconds(2f);

        //this is for controller. unlocking the mouse here.
        Cursor.lockState = CursorLockMode.None;

        //load the desktop with the npc preloaded
        if (GH.currentWeekday == WeekDay.FRIDAY && (GH.DailyChoiceHandlerRef.GetLastDC().answer == "B" && GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY)
            || GH.currentWeekday == WeekDay.FRIDAY && (GH.DailyChoiceHandlerRef.GetLastDC().answer == "A" && GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY))
        {
            // The same Friday answers that got special time handling above, B in normal and A in
            // reality, go home through ReturnHomeFromDC; every other case opens the workspace.
            GH.ReturnHomeFromDC();
        }

        else
        {
            GH.CreateWorkspace();
        }

        yield return null;
    }

    /// <summary>
    /// Types the question, then choice A, then choice B into their Text fields, pausing
    /// waitBetweenTexts between them, and sets hasFinishedWritingTexts at the end. At normal speed
    /// a 20-character question with one sentence end inside it takes about 20 × 0.05 + 0.4 = 1.4 s;
    /// fast mode drops the pause and uses 0.01 s per character.
    /// </summary>
    public IEnumerator TypeTexts()
    {
        //Type Question First
        string currentText = questionTA.ToString();
        int i = 0;
        while (i < currentText.Length)
        {
            // i is advanced before CheckTextForSymbol, so the check sees the character just added
            // at i - 1 and the next one at i.
            questionTextRef.text += currentText[i++];

            //CHeck for punctuation pause
            if (CheckTextForSymbol(i, currentText) && !fastTextActive)
            {
                yield return new WaitForSeconds(punctuationPause);
            }

            if (fastTextActive)
            {
                // Fast mode is read for every character, so turning it on partway through speeds
                // up the remaining characters at once.
                yield return new WaitForSeconds(fastTextSpeed);
            }
            else
            {
                yield return new WaitForSeconds(textSpeed);
            }
        }

        yield return new WaitForSeconds(waitBetweenTexts);

        //Choice A
        currentText = choiceATA.ToString();
        i = 0;

        //ok, if extra parts are to be added by the mental fortitude UI
        if (GH.GetMFGameplayEnabled())
        {
            // With MF gameplay on, a non-zero choice-A requirement appends preReqText plus the
            // number (only when the MF UI is enabled) and greys the text when the stat is below
            // it; the greying does not depend on the UI setting. For example, R_Mon with
            // requirement 4 and stat 2 types the choice followed by preReqText and 4, in grey.
            if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
            {
                if (currentQuestion == "R_Mon" && GH.MentalFortitudeHandlerRef.dcRmMon_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcRmMon_C1Req; } // --> no _ as a space, as the the ui was a separte image.

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcRmMon_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    

                else if (currentQuestion == "R_Tue" && GH.MentalFortitudeHandlerRef.dcRmTue_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcRmTue_C1Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcRmTue_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    

                else if (currentQuestion == "R_Wed" && GH.MentalFortitudeHandlerRef.dcRmWed_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcRmWed_C1Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcRmWed_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    

                else if (currentQuestion == "R_Thu" && GH.MentalFortitudeHandlerRef.dcRmThu_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcRmThu_C1Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcRmThu_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    
            }

            else if (GH.ThemeHandlerRef.CurrentTheme == Theme.NORMAL)
            {
                if (currentQuestion == "1" && GH.MentalFortitudeHandlerRef.dcNmNum1_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcNmNum1_C1Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcNmNum1_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    

                else if (currentQuestion == "2" && GH.MentalFortitudeHandlerRef.dcNmNum2_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcNmNum2_C1Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcNmNum2_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    

                else if (currentQuestion == "4" && GH.MentalFortitudeHandlerRef.dcNmNum4_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcNmNum4_C1Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcNmNum4_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    

                else if (currentQuestion == "5" && GH.MentalFortitudeHandlerRef.dcNmNum5_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcNmNum5_C1Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcNmNum5_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    

                else if (currentQuestion == "Fri" && GH.MentalFortitudeHandlerRef.dcNmFri_C1Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcNmFri_C1Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcNmFri_C1Req)
                    { ChoiceAText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    
            }
        }


        while (i < currentText.Length)
        {
            ChoiceAText.text += currentText[i++];

            //CHeck for punctuation pause
            if (CheckTextForSymbol(i, currentText) && !fastTextActive)
            {
                yield return new WaitForSeconds(punctuationPause);
            }

            if (fastTextActive)
            { yield return new WaitForSeconds(fastTextSpeed); }
            else
            { yield return new WaitForSeconds(textSpeed); }
        }

        yield return new WaitForSeconds(waitBetweenTexts);

        //Choice B
        currentText = choiceBTA.ToString();   
        i = 0;

        //ok, if extra parts are to be added by the mental fortitude UI
        if (GH.GetMFGameplayEnabled())
        {
            // Only question 3 outside the reality theme has a choice-B requirement, matching
            // SetNormalModeInteractableButtons.
            if (GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY)
            {

                if (currentQuestion == "3" && GH.MentalFortitudeHandlerRef.dcNmNum3_C2Req != 0)
                {
                    if (GH.GetMFUIEnabled())
                    { currentText += GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.dcNmNum3_C2Req; }

                    if (GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() < GH.MentalFortitudeHandlerRef.dcNmNum3_C2Req)
                    { ChoiceBText.color = new Color(0.5f, 0.5f, 0.5f); }
                }
                    
            }

            //..... wala pumapag sa realmode dc.
        }


        while (i < currentText.Length)
        {
            ChoiceBText.text += currentText[i++];

            //CHeck for punctuation pause
            if (CheckTextForSymbol(i, currentText) && !fastTextActive)
            {
                yield return new WaitForSeconds(punctuationPause);
            }

            if (fastTextActive)
            {
                yield return new WaitForSeconds(fastTextSpeed);
            }
            else
            {
                yield return new WaitForSeconds(textSpeed);
            }
        }

        // Set only after all three texts are complete, including any appended requirement text.
        hasFinishedWritingTexts = true;

        yield return null;
    }

    /// <summary>
    /// True when the character before i ends a sentence (., ! or ?) and the character at i does
    /// not, so a run such as ?! pauses once, after its last mark. In "Hi!? Ok", i = 3 sees ! then ?
    /// and returns false, while i = 4 sees ? then a space and returns true; the i &lt; Length test
    /// means there is never a pause after the final character.
    /// </summary>
    protected bool CheckTextForSymbol(int i, string currentText)
    {
        //MAKE SURE IT IS WITHING INDEEX
        if (i < currentText.Length && i >= 1)
        {
            if (currentText[i - 1].ToString() == "." || currentText[i - 1].ToString() == "!" || currentText[i - 1].ToString() == "?")
            {
                if (currentText[i].ToString() != "." && currentText[i].ToString() != "!" && currentText[i].ToString() != "?")
                {
                    return true;
                }
            }
        }

        return false;
    }

    #region CONTROLLER METHODS
    /// <summary>
    /// Runs every frame for the whole scene, during typing as well as the outro.
    /// </summary>
    public void Update()
    {
        //CONTROLLER STUFF: a or south button.
        if (Input.GetMouseButtonDown(0) || Input.GetAxis("Interact") > 0.1f)
        {
            // Any mouse-down or Interact axis above 0.1 turns on fast typing; since it is never
            // cleared, a click on a choice button sets it too.
            fastTextActive = true;
        }

        //CONTROLLER STUFF: make sure this UI has a selected game object all the time once its selected from the start of the scene
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            // Restores the last selection whenever nothing is selected, so the d-pad always has a
            // starting point; otherwise it keeps lastSelectedButton current.
            EventSystem.current.SetSelectedGameObject(lastSelectedButton);
        }

        else
        {
            lastSelectedButton = EventSystem.current.currentSelectedGameObject;
        }
    }
    #endregion
}
