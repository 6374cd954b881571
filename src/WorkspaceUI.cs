/*
 * Runs the workspace diary screen. StartTypeTexts loads a left and a right page, picked by theme
 * and by the last daily choice, and the TypeText coroutine then types them one character at a time
 * with a sound and pauses at sentence ends. Any key toggles fast typing while it runs. When both
 * pages are done, the Workspace is told, the Interact axis can return home, and a leave prompt
 * appears five seconds later. SetNotebookContent and CreatePostItTexts fill notebook and post-it
 * objects from text assets in the same question and answer folders.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using myNamespace;

public class WorkspaceUI : BaseUI
{
	#region Variables
	//Objects
	public GameObject leftDiaryTextGO, rightDiaryTextGO;
	protected Text leftDiaryTextRef, rightDiaryTextRef;
	private bool canReturnHome;

	//Reference
	public GameObject returnButtonGO;
	public Workspace workspaceRef; 
    //TextAssets
    protected TextAsset diaryTextAssetLeft, diaryTextAssetRight;
    
    //Texts
    protected string postItTextPrefab = "UI/UI_Objects/PostItText";
    protected string postItTextLocation = "TextAssets/PostIt/T_";
    protected string diaryNMTextLocation = "TextAssets/DailyChoices/NM/Q";
    protected string diaryRMTextLocation = "TextAssets/DailyChoices/RM/Q";

    //Text animation 	
    protected float textSpeed = 0.045f;
    protected float fastTextSpeed;
    protected float punctuationPause = 0.4f;
    protected float pauseBetweenPages = 1f;
    protected bool fastTextActivated;
    #endregion
    #region Basics

    /// <summary>
    /// Both diary Text components are cleared here because TypeText appends to them character by
    /// character, so leftover text would be typed onto.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        name = "WorkspaceCanvas";
        // Only x and y are zeroed; the existing z is kept so draw depth does not change.
        transform.position = new Vector3(0f, 0f, transform.position.z);
        //Text setup
        leftDiaryTextRef = leftDiaryTextGO.GetComponent<Text>();
        rightDiaryTextRef = rightDiaryTextGO.GetComponent<Text>();

        leftDiaryTextRef.text = string.Empty;
        rightDiaryTextRef.text = string.Empty;

        //Resume Button
        returnButtonGO.SetActive(false);
    }

    public override void Start()
    {
        base.Start();

    }
    #endregion

    #region Diary Texts

    /// <summary>
    /// Builds each path as folder + question + "/Diary" + answer + "/Left" or "/Right"; for
    /// example, question 3 and answer 2 in reality give
    /// "TextAssets/DailyChoices/RM/Q3/Diary2/Left". TypeText reads .text from both assets, so both
    /// must exist at those paths.
    /// </summary>
    public void LoadDiaryText()
    {
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
        diaryTextAssetLeft = Resources.Load(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/Diary" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "/Left") as TextAsset;
        diaryTextAssetRight = Resources.Load(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/Diary" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "/Right") as TextAsset;
        }
        else
        {
        diaryTextAssetLeft = Resources.Load(diaryNMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/Diary" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "/Left") as TextAsset;
        diaryTextAssetRight = Resources.Load(diaryNMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/Diary" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "/Right") as TextAsset;
        }
    }
    #endregion
   
    #region UI Functions
    /// <summary>
    /// Runs every frame, so the diary texts keep following the workspace's coordinate objects while
    /// workspaceRef is set.
    /// </summary>
    private void Update()
    {
        if(workspaceRef != null)
        {
            leftDiaryTextGO.transform.position = workspaceRef.leftTextCoord.transform.position;
            rightDiaryTextGO.transform.position = workspaceRef.rightTextCoord.transform.position; 
        }
        // Each key press flips the mode, so a second press goes back to normal speed; once
        // canReturnHome is true, key presses no longer toggle it.
        if (Input.anyKeyDown && !canReturnHome)
        {
            fastTextActivated = !fastTextActivated;
        }

        // ReturnHomeClicked clears canReturnHome, so holding Interact triggers the return only
        // once.
        if(canReturnHome && Input.GetAxis("Interact") > 0.2f)
        {
            ReturnHomeClicked();
        }
    }
    #endregion
    #region Type Texts
    public void StartTypeTexts()
    {
        LoadDiaryText();
        // The coroutine is started by name so that ReturnHomeClicked can stop it with
        // StopCoroutine("TypeText").
        StartCoroutine("TypeText");
    }

    /// <summary>
    /// Types the left page, waits 1 s (0 s in fast mode), types the right page, waits
    /// pauseBetweenPages, then tells the workspace and allows returning home. At textSpeed 0.045 a
    /// 100-character page takes about 4.5 s plus 0.4 s per sentence end.
    /// </summary>
    public IEnumerator TypeText()
    {
        int i = 0;
        
        //Text left
        string leftText = diaryTextAssetLeft.text;
        string rightText = diaryTextAssetRight.text;
        while (i < leftText.Length)
        {
            //Text
            leftDiaryTextRef.text += leftText[i++];
            PlayWriteDiary();
            // The character just added is at i-1 and the next one at i. For "Hi!? Yo", adding '!'
            // is followed by '?', so there is no pause; adding '?' is followed by a space, so the
            // 0.4 s pause runs, and a run of marks pauses only after its last one. The final
            // character never pauses, and fast mode skips these pauses.
            if (!fastTextActivated && i < leftText.Length && i >= 1)
            {
                //Pause after the end of a sentence
                if ((leftText[i - 1].ToString() == "." || (leftText[i - 1].ToString() == "!" || leftText[i - 1].ToString() == "?")) && (leftText[i].ToString() != ".") && leftText[i].ToString() != "!" && leftText[i].ToString() != "?")
                {
                    //Pause
                    yield return new WaitForSeconds(punctuationPause);
                }
            }
            //Pause between every character
            yield return new WaitForSeconds(fastTextActivated ? fastTextSpeed : textSpeed);
        }

        // In fast mode the gap between pages drops to zero.
        yield return new WaitForSeconds(fastTextActivated ? 0f : 1f);

        //TextRight
        i = 0;
        while (i < rightText.Length)
        {
            //Text
            rightDiaryTextRef.text += rightText[i++];
            PlayWriteDiary();
            if (!fastTextActivated && i < rightText.Length && i >= 1)
            {
                //Pause after the end of a sentence
                if ((rightText[i - 1].ToString() == "." || (rightText[i - 1].ToString() == "!" || rightText[i - 1].ToString() == "?")) && (rightText[i].ToString() != ".") && rightText[i].ToString() != "!" && rightText[i].ToString() != "?")
                {
                    //Pause
                    yield return new WaitForSeconds(punctuationPause);
                }
            }
            //Pause between every character
            yield return new WaitForSeconds(fastTextActivated ? fastTextSpeed : textSpeed);
        }
        //Pause after text
        yield return new WaitForSeconds(pauseBetweenPages);
        // canReturnHome is set only after both pages are typed, so Update ignores Interact during
        // typing.
        workspaceRef.WritingTextsDone();
        canReturnHome = true;
        // The prompt appears only if the coroutine is still running five seconds later; leaving
        // first stops it.
        yield return new WaitForSeconds(5f);
        ShowReturnHomePrompt();
        yield return null;
    }

    public void ShowReturnHomePrompt()
    {
        Debug.Log("SHOWING INTERACT PROMPT");
        GH.WrapperRef.GameHUDScript.ShowWSLeavePrompt();
    }
    #endregion

    public void ShowReturnButton()
    {
        returnButtonGO.SetActive(true);
    }

    /// <summary>
    /// Stopping TypeText here keeps a pending ShowReturnHomePrompt from firing after the player has
    /// left the workspace.
    /// </summary>
    public void ReturnHomeClicked()
    {
        canReturnHome = false;
        GH.WrapperRef.GameHUDScript.HideWSLeavePrompt();
        StopCoroutine("TypeText");
        WrapperRef.ToggleMouse(false);
        returnButtonGO.SetActive(false);//HIDE RETURN HOME
        WrapperRef.PlayClickButtonSFX();
        workspaceRef.StartReturnHomeSequence();
    }
    
    #region SFX + Texts

    /// <summary>
    /// The child paths "Canvas/NotebookText" and "TextPos" must exist under the notebook object.
    /// The asset path has no subfolder after the answer, for example
    /// "TextAssets/DailyChoices/RM/Q3/Notebook2".
    /// </summary>
    public void SetNotebookContent(GameObject noteBookGO)
    {
        GameObject notebookTextGO = noteBookGO.transform.FindChild("Canvas/NotebookText").gameObject;
        GameObject notebookTextParent = noteBookGO.transform.FindChild("TextPos").gameObject;
        notebookTextGO.GetComponent<TextPlacement>().coordGO = notebookTextParent;

        TextAsset ta;
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            ta = Resources.Load(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/Notebook" + GH.DailyChoiceHandlerRef.GetLastDC().answer) as TextAsset;
            Debug.Log(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/Notebook" + GH.DailyChoiceHandlerRef.GetLastDC().answer);
        }
        else
        { ta = Resources.Load(diaryNMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/Notebook" + GH.DailyChoiceHandlerRef.GetLastDC().answer) as TextAsset; }
        notebookTextGO.GetComponent<Text>().text = ta.text;

    }

    /// <summary>
    /// Each post-it gets a fresh prefab instance, parented to its Canvas child with
    /// worldPositionStays false so it takes local layout, and positioned through TextPlacement at
    /// its TextPos child.
    /// </summary>
    public void CreatePostItTexts(GameObject[] arrayOfPostIts)
    {
        // The order is fixed, so n is always i+1, and arrayOfPostIts must hold no more than five
        // entries.
        int[] shuffledOrder = new int[] { 1, 2, 3, 4, 5 };
        for (int i = 0; i < arrayOfPostIts.Length; i++)
        {
            GameObject postItTextParentGO = arrayOfPostIts[i].transform.FindChild("TextPos").gameObject;
            GameObject postItTextParentCanvas = arrayOfPostIts[i].transform.FindChild("Canvas").gameObject;
            
                
            GameObject textGO = Instantiate(Resources.Load(postItTextPrefab)) as GameObject;
           
            textGO.transform.SetParent(postItTextParentCanvas.transform, false);
            textGO.GetComponent<TextPlacement>().coordGO = postItTextParentGO;

            int n = shuffledOrder[i];
            //StatText
            TextAsset ta;
            // Slots 0 to 3 each show a stat warning when their condition holds (starved,
            // exhausted, dirty, late); otherwise they fall through to the numbered text.
            if (i == 0 && GH.StatRef.GetIsStarved())
            {
                if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
                { ta = Resources.Load(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "Stat/Hungry") as TextAsset; }
                else
                { ta = Resources.Load(diaryNMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "Stat/Hungry") as TextAsset; }
            }
            else if (i == 1 && GH.StatRef.GetIsExhausted())
            {
                if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
                { ta = Resources.Load(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "Stat/Sleepy") as TextAsset; }
                else
                { ta = Resources.Load(diaryNMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "Stat/Sleepy") as TextAsset; }
            }
            else if (i == 2 && GH.StatRef.GetIsDirty())
            {
                if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
                { ta = Resources.Load(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "Stat/Dirty") as TextAsset; }
                else
                { ta = Resources.Load(diaryNMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "Stat/Dirty") as TextAsset; }
            }
            else if (i == 3 && GH.WorkHandlerRef.LateStatus != myNamespace.WorkTimeStatus.NOT_LATE)
            {
                // Stat paths append "Stat/…" straight onto the answer, for example
                // "…/Q3/PostIts2Stat/Late", while numbered texts use "…/Q3/PostIts2/P4".
                if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
                { ta = Resources.Load(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "Stat/Late") as TextAsset; }
                else
                { ta = Resources.Load(diaryNMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "Stat/Late") as TextAsset; }
            }
            //RandomText
            else
            {
                if(GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
                { ta = Resources.Load(diaryRMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "/P" + n.ToString()) as TextAsset; }
                else
                { ta = Resources.Load(diaryNMTextLocation + GH.DailyChoiceHandlerRef.GetLastDC().question + "/PostIts" + GH.DailyChoiceHandlerRef.GetLastDC().answer + "/P" + n.ToString()) as TextAsset; }

            }

            // ta must have loaded from the chosen path, because its text is read without a check.
            textGO.GetComponent<Text>().text = ta.text;

        
        }
    }
    /// <summary>
    /// Called once per typed character by TypeText, so the write sound repeats for every letter.
    /// </summary>
    public void PlayWriteDiary()
    {
        GH.SoundRef.SFXRef.PlayWriteDiary();
    }
    #endregion
}
