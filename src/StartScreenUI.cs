/*
 * Start screen checklist. After a one-second delay the headphones text fades in, then its toggle
 * and the quit button appear. Toggling headphones reveals the light text and then its toggle, and
 * toggling light does the same for the time text. The start button shows only while all three
 * flags are on. Starting hides the controls, shows a quote, fades the texts out and asks the
 * wrapper to remove the screen. GH and WrapperRef come from SetGH and SetWrapper and must be set
 * before any click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartScreenUI : MonoBehaviour
{
    /// <summary>
    /// Not assigned in Awake; set from outside through SetGH and SetWrapper.
    /// </summary>
    protected GameHandler GH;
    protected UIWrapper WrapperRef;

    public GameObject headphonesImg;
    public GameObject lightImg;
    public GameObject timeImg;

    protected Animator headphonesAnim, lightAnim, timeAnim;

    public GameObject headphonesText;
    public GameObject lightText;
    public GameObject timeText;

    protected Animator headphonesTextAnim, lightTextAnim, timeTextAnim;

    public GameObject headphonesToggle;
    public GameObject lightToggle;
    public GameObject timeToggle;

    protected bool headphoneEnabled;
    protected bool lightEnabled;
    protected bool timeEnabled;
    protected bool lightIsVisible;
    protected bool timeIsVisible;

    public GameObject quitButton;
    public GameObject startButton;

    /// <summary>
    /// Caches the animators and hides the toggles and buttons so each appears only when the reveal
    /// sequence reaches it.
    /// </summary>
    private void Awake()
    {
        this.name = "StartScreenCanvas";

        headphonesAnim = headphonesImg.GetComponent<Animator>();
        lightAnim = lightImg.GetComponent<Animator>();
        timeAnim = timeImg.GetComponent<Animator>();

        headphonesTextAnim = headphonesText.GetComponent<Animator>();
        lightTextAnim = lightText.GetComponent<Animator>();
        timeTextAnim = timeText.GetComponent<Animator>();

        headphonesToggle.SetActive(false);
        lightToggle.SetActive(false);
        timeToggle.SetActive(false);

        quitButton.SetActive(false);
        startButton.SetActive(false);
    }

    // Use this for initialization
    void Start ()
    {
        StartCoroutine("DelayedStart");
	}

    public void SetInspirationalQuote()
    {
        headphonesText.GetComponent<Text>().text = "Don't judge people.";
        lightText.GetComponent<Text>().text = "You never know what kind of battle";
        timeText.GetComponent<Text>().text = "they are fighting.";
    }

    private IEnumerator DelayedStart()
    {
        yield return new WaitForSeconds(1f);
        headphonesTextAnim.SetTrigger("ShowAnim");
        AnimationClip clip = Resources.Load("UI/UI_Objects/Animations/FadeInOutText/ShowAnim") as AnimationClip;
        // Waits the clip length minus 0.5 s so the controls appear just before the fade-in ends; a
        // 2 s clip gives a 1.5 s wait.
        yield return new WaitForSeconds(clip.length - 0.5f);
        headphonesToggle.SetActive(true);
        quitButton.SetActive(true);
        yield return null;
    }

    public void OnQuitClick()
    {
        WrapperRef.PlayClickButtonSFX();
        quitButton.SetActive(false);
        startButton.SetActive(false);
        GH.ExitGame();
    }

    public void OnStartClick()
    {
        WrapperRef.PlayClickButtonSFX();
        quitButton.SetActive(false);
        startButton.SetActive(false);
        headphonesToggle.SetActive(false);
        lightToggle.SetActive(false);
        timeToggle.SetActive(false);
        StartCoroutine("OnStart");
    }

    /// <summary>
    /// Shows the quote for 3 s, clears pending show triggers, fades the texts out, then waits the
    /// hide clip length plus 2 s before removing the screen.
    /// </summary>
    private IEnumerator OnStart()
    {
        GH.WrapperRef.ToggleMouse(false);
        SetInspirationalQuote();
        yield return new WaitForSeconds(3f);
        // Clearing any ShowAnim trigger not yet consumed keeps it from firing after HideAnim is
        // set.
        headphonesTextAnim.ResetTrigger("ShowAnim");
        lightTextAnim.ResetTrigger("ShowAnim");
        timeTextAnim.ResetTrigger("ShowAnim");

        headphonesTextAnim.SetTrigger("HideAnim");
        lightTextAnim.SetTrigger("HideAnim");
        timeTextAnim.SetTrigger("HideAnim");
        AnimationClip clip = Resources.Load("UI/UI_Objects/Animations/FadeInOutText/HideAnim") as AnimationClip;
        yield return new WaitForSeconds(clip.length + 2f);
        WrapperRef.RemoveStartScreen();
        yield return null;
    }

    #region Button Click Methods
    public void OnHeadphoneToggleClick(bool value)
    {
        WrapperRef.PlayClickButtonSFX();
        // The flag flips on each call; the value argument is not read.
        headphoneEnabled = !headphoneEnabled;

        // lightIsVisible makes the light text animate only on the first headphones toggle, not on
        // each one.
        if (!lightIsVisible)
        {
            // Started by name so the animator can be passed as the coroutine's argument.
            StartCoroutine("AnimateText", lightTextAnim);
            lightIsVisible = true;
        }

        CheckStartButton();
    }

    public void OnLightToggleClick(bool value)
    {
        WrapperRef.PlayClickButtonSFX();
        lightEnabled = !lightEnabled;

        if (!timeIsVisible)
        {
            StartCoroutine("AnimateText", timeTextAnim);
            timeIsVisible = true;
        }

        CheckStartButton();
    }

    public void OnTimeToggleClick(bool value)
    {
        WrapperRef.PlayClickButtonSFX();
        timeEnabled = !timeEnabled;

        CheckStartButton();
    }
    #endregion

    private IEnumerator AnimateText(Animator animRef)
    {
        animRef.SetTrigger("ShowAnim");
        AnimationClip clip = Resources.Load("UI/UI_Objects/Animations/FadeInOutText/ShowAnim") as AnimationClip;
        yield return new WaitForSeconds(clip.length - 0.5f);

        // Which toggle to enable depends on the animator's GameObject name; any other name enables
        // nothing.
        if(animRef.name == "Light_text")
        {
            lightToggle.SetActive(true);
        }

        if (animRef.name == "Time_text")
        {
            timeToggle.SetActive(true);
        }

        yield return null;
    }

    /// <summary>
    /// Same pattern as AnimateText but uses the image show clip and waits its full length.
    /// </summary>
    private IEnumerator AnimateImage(Animator animRef)
    {
        animRef.SetTrigger("ShowAnim");
        AnimationClip clip = Resources.Load("UI/UI_Objects/Animations/Helpscreen Images/ShowAnim") as AnimationClip;
        yield return new WaitForSeconds(clip.length);

        if (animRef.name == "Light_img")
        {
            lightToggle.SetActive(true);
        }

        if (animRef.name == "Time_img")
        {
            timeToggle.SetActive(true);
        }

        yield return null;
    }

    /// <summary>
    /// Example: headphones and light on with time off keeps start hidden; turning time on shows it,
    /// and turning any flag off hides it again.
    /// </summary>
    protected void CheckStartButton()
    {
        if(headphoneEnabled && lightEnabled && timeEnabled)
        {
            startButton.SetActive(true);
        }
        else
        {
            startButton.SetActive(false);
        }
    }

    #region Getter/Setter Methods
    public void SetGH(GameHandler gh)
    {
        this.GH = gh;
    }

    public void SetWrapper(UIWrapper wrapper)
    {
        this.WrapperRef = wrapper;
    }
    #endregion
}
