/*
 * Runs the end-credits screen. On start it records the finished playthrough, clears the ongoing
 * game and saves, then fills the credit texts and picks the closing quote by ending type. Update
 * and CheckKeyPress turn input into a two-press confirmation, and the second press calls
 * CreditsFinished. CreditsFinished stops the credits sounds, opens the main menu, starts a fade
 * and destroys the whole credits hierarchy. AnimStart and FadeOutMusic are public hooks, and
 * CreditsFinished cancels any pending AnimStart delay before it removes the window itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Credits : MonoBehaviour
{
    public GameHandler GH;
    public Text quoteTextRef;
    public Text quotePersonRef;
    public Text createdByTopTextRef;
    public Text createdByBotTextRef;
    public Text thanksFamilyTextRef;
    public Text thanksPlayerTextRef;
    public Text clickToSkipTextRef;
    public Animator creditTextHolderAnimRef;

    TextAsset GE_End_TA;
    TextAsset BE_End_TA;
    TextAsset CreatedBy_TA;
    TextAsset ThankFamily_TA;
    TextAsset ThankPlayer_TA;
    TextAsset ClickToSkip_TA;

    public Animator returnTextAnim;
    /// <summary>
    /// Length in seconds of the return-prompt show clip, read in Awake. It is the window in which a
    /// second press ends the credits.
    /// </summary>
    float returnTextShowLength;
    float returnTextCounter;
    /// <summary>
    /// hasClickedOnce is true while the prompt is showing and the next press will finish the
    /// credits. isPressing latches a held button so it counts only once.
    /// </summary>
    bool hasClickedOnce;
    bool isPressing;

    public GoodEndingHolder WindowScriptRef;

    private void Awake()
    {
        GE_End_TA = Resources.Load("TextAssets/NarrationTexts/Credits/GE_End") as TextAsset;
        BE_End_TA = Resources.Load("TextAssets/NarrationTexts/Credits/BE_End") as TextAsset;
        CreatedBy_TA = Resources.Load("TextAssets/NarrationTexts/Credits/CreatedBy") as TextAsset;
        ThankFamily_TA = Resources.Load("TextAssets/NarrationTexts/Credits/ThankFamily") as TextAsset;
        ThankPlayer_TA = Resources.Load("TextAssets/NarrationTexts/Credits/ThankPlayer") as TextAsset;
        ClickToSkip_TA = Resources.Load("TextAssets/NarrationTexts/Credits/ClickToSkip") as TextAsset;

        AnimationClip returnTextAnimClip = Resources.Load("UI/UI_Objects/Animations/Credits/ReturnToMainText/ShowAnim") as AnimationClip;
        returnTextShowLength = returnTextAnimClip.length;
    }

    myNamespace.EndingTypes currentEnding;
    void Start()
    {
        if (GH == null)
        {
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        }

        // The ending is captured before the handler is reset and saved below.
        currentEnding = GH.EndingHandlerRef.CurrentEnding;

        // The playthrough is counted before ResetAndRemove and Save are called.
        GH.EndingHandlerRef.IncreaseNumOfPlaythroughs();

        //remove ongoing game
        GH.hasOngoingGame = false;
        GH.ResetAndRemove();
        GH.Save();

        createdByTopTextRef.text = CreatedBy_TA.text;
        createdByBotTextRef.text = "Alex Carter";

        // Both bad endings share one quote, and only the alternative one also fires the Movie
        // trigger. Both good endings share the other quote, and any other ending value leaves the
        // quote text unchanged.
        if (currentEnding == myNamespace.EndingTypes.BE_REALITY || currentEnding == myNamespace.EndingTypes.BE_ALT_END)
        {
            quoteTextRef.text = BE_End_TA.text;

            if (currentEnding == myNamespace.EndingTypes.BE_ALT_END)
            {
                creditTextHolderAnimRef.SetTrigger("Movie");
            }
        }
        else if (currentEnding == myNamespace.EndingTypes.GE_NORMAL || currentEnding == myNamespace.EndingTypes.GE_REALITY)
        {
            quoteTextRef.text = GE_End_TA.text;
        }
        thanksFamilyTextRef.text = ThankFamily_TA.text;

        thanksPlayerTextRef.text = ThankPlayer_TA.text;

        clickToSkipTextRef.text = ClickToSkip_TA.text;
    }

    public void AnimStart()
    {
        // CreditsFinished stops all coroutines, so this delay is cancelled if the credits end
        // within the half second.
        StartCoroutine(nameof(AnimStartDelay));
    }
    IEnumerator AnimStartDelay()
    {
        yield return new WaitForSeconds(0.5f);
        if (WindowScriptRef != null)
        {
            WindowScriptRef.RemoveSelf();
        }
        yield return null;
    }

    void Update()
    {
        // Either axis past 0.2 counts as pressed. isPressing turns this into a press edge, so
        // holding the button calls CheckKeyPress once until it is released.
        if (Input.GetAxis("Interact") > 0.2f || Input.GetAxis("EscapeButton") > 0.2f)
        {
            if (!isPressing)
            {
                isPressing = true;
                CheckKeyPress();
            }
        }
        else
        {
            isPressing = false;
        }

        // Example with a 2 s show clip: a press at 0 s shows the prompt and a press at 1.5 s ends
        // the credits. A press at 2.5 s finds the window reset and only shows the prompt again.
        if (hasClickedOnce)
        {
            returnTextCounter += Time.deltaTime;
            if (returnTextCounter >= returnTextShowLength)
            {
                hasClickedOnce = false;
                returnTextCounter = 0;
            }
        }
    }

    void CheckKeyPress()
    {
        if (hasClickedOnce)
        {
            CreditsFinished();
        }
        else
        {
            hasClickedOnce = true;
            returnTextAnim.SetTrigger("ShowAnim");
        }
    }

    public void FadeOutMusic()
    {
        if (GH != null && GH.SoundRef != null)
        {
            GH.SoundRef.StopMusic(myNamespace.Musics.CLEAR_SKIES, true, 5f);
            GH.SoundRef.StopMusic(myNamespace.Musics.BE_CREDITS, true, 5f);
        }
    }

    public void CreditsFinished()
    {
        Debug.Log("REMOVING CREDITS AND LOADING MAIN MENU");

        StopAllCoroutines();

        if (WindowScriptRef != null)
        {
            WindowScriptRef.RemoveSelf();
        }

        GH.SoundRef.StopAmbience(myNamespace.Ambiences.DC_NERVOUS, false, 5f);
        GH.SoundRef.StopAmbience(myNamespace.Ambiences.BE_SOUND_STORY, false, 5f);
        GH.SoundRef.StopMusic(myNamespace.Musics.BE_CREDITS, false, 5f);

        GH.WrapperRef.CreateMainMenu(false);
        GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 0), 0.1f, 1f);
        // Destroying transform.root removes the whole hierarchy this script sits in, not just this
        // object.
        Destroy(transform.root.gameObject);
    }

}
