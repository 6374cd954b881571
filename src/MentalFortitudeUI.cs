/*
 * Shows a popup that counts an MF value from lastMFValue to newMFValue and an MC value from
 * lastMCValue to newMCValue one unit per animated step, then hides itself and asks the HUD to
 * remove it. Start reads animation clip lengths, builds every sequence once and runs
 * AnimateShowSequence. AnimateShowSequence hands off to AddSequence when doAdd is set, or to
 * CountSequence otherwise. Both run CountMFSequence, and CountSequence then runs CountMCSequence.
 * The steps coordinate through shared flags: hasCountedMF and hasCountedMC mark finished counters,
 * isChangingText pauses the MF counter while ShowOrChangeText swaps the caption, and
 * waitForHudExitTrigger holds the hide, while Update keeps the popup on its target and runs an
 * optional timed removal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;
using System.Collections;

using System.Collections.Generic;
using myNamespace;

public class MentalFortitudeUI : MonoBehaviour {

    /// <summary>
    /// Source of the handlers, stats, sound and room read throughout, so it must be set before
    /// Start.
    /// </summary>
    public GameHandler GH;
    /// <summary>
    /// Supplies the player offset used in Update and removes this popup at the end of
    /// RemoveSequence.
    /// </summary>
    public GameHUD hudRef;

    /// <summary>
    /// Start and target of the MF counter; CountMFSequence steps by 1 from the first to the second.
    /// </summary>
    public int lastMFValue;
    public int newMFValue;
    /// <summary>
    /// Start and target of the MC counter, shown with a leading + when zero or above; lastMCValue
    /// also picks the doAdd caption in Start.
    /// </summary>
    public int lastMCValue;
    public int newMCValue;

    /// <summary>
    /// Object the popup follows; a Player tag at Start lets Update pick up the room's player again
    /// if this reference is lost.
    /// </summary>
    public GameObject coordinate;
    /// <summary>
    /// Selects AddSequence instead of CountSequence and makes CountMFSequence skip centering and
    /// status captions.
    /// </summary>
    public bool doAdd;
    /// <summary>
    /// While true, CountSequence holds before hiding and the Update timer stops advancing.
    /// </summary>
    public bool waitForHudExitTrigger;

    public Animator holderAnimRef;
    public Animator mfAnimRef;
    public Animator mcAnimRef;
    public Animator textAnimRef;

    public Text mfTextRef;
    public Text mcTextRef;
    public Text textTextRef;

    /// <summary>
    /// Completion flags polled by CountSequence and AddSequence, set by the counters or directly
    /// when a value is unchanged.
    /// </summary>
    private bool hasCountedMF;
    private bool hasCountedMC;
    /// <summary>
    /// Set for the whole of ShowOrChangeText; CountMFSequence waits on it before each step.
    /// </summary>
    private bool isChangingText;
    private bool isFollowingPlayer;

    /// <summary>
    /// Clip lengths read in Start, used to wait out the holder show and hide and each counter step.
    /// </summary>
    private float showHolderTime;
    private float hideHolderTime;

    private float countMFTime;
    private float countMCTime;

    // Counter time vars
    private IEnumerator CountMainSeqRef;
    private IEnumerator CountMFSeqRef;
    private IEnumerator CountMCSeqRef;
    private IEnumerator AddSeqRef;
    private IEnumerator RemoveSeqRef;
    private IEnumerator AnimateShowSeqRef;

    /// <summary>
    /// Seconds before Update removes the popup on its own; 0 turns the timer off, and it is reset
    /// to 0 after firing so it fires once.
    /// </summary>
    public float showCounterMax;
    private float showCounter;
    /// <summary>
    /// Pauses in seconds: 3 s shown after CountSequence, 1 s after AddSequence, 0.3 s before each
    /// step, and 0.33 s into a step before its digit changes.
    /// </summary>
    private float counterStayTime = 3f;
    private float counterAddStayTime = 1f;
    private float counterPauseTime = 0.3f;
    private float timeUntilUICounterChanges = 0.33f;



    // Use this for initialization
    void Start () {
        // MC is written with a sign, so 0 shows +0 and -2 shows -2.
        mfTextRef.text = (lastMFValue).ToString ();

        if (lastMCValue >= 0) {
            mcTextRef.text = ("+" + lastMCValue);
        } else {
            mcTextRef.text = (lastMCValue).ToString ();
        }
            
        // Anim times
        AnimationClip clip;

        // These lengths time every later wait, so the clips must exist at these Resources paths or
        // reading length fails here.
        clip = (AnimationClip)Resources.Load ("UI/UI_Objects/IngameUI/Animations/MentalFortitude/MainHolder/ShowAnim");
        showHolderTime = clip.length;
        clip = (AnimationClip)Resources.Load ("UI/UI_Objects/IngameUI/Animations/MentalFortitude/MainHolder/HideAnim");
        hideHolderTime = clip.length;

        clip = (AnimationClip)Resources.Load ("UI/UI_Objects/IngameUI/Animations/MentalFortitude/MFHolder/CountUp");
        countMFTime = clip.length;
        clip = (AnimationClip)Resources.Load ("UI/UI_Objects/IngameUI/Animations/MentalFortitude/MCHolder/CountUp");
        countMCTime = clip.length;
            
        //Set coord
        if (coordinate.tag == "Player") {
            isFollowingPlayer = true;
        }


        // Start seq
        CountMainSeqRef = CountSequence ();
        // Each sequence object is built once and reused by StartCoroutine and StopCoroutine, so
        // CloseAllEnumerators targets the same instances that were started.
        CountMFSeqRef = CountMFSequence ();
        CountMCSeqRef = CountMCSequence();
        AddSeqRef = AddSequence ();
        RemoveSeqRef = RemoveSequence ();
        AnimateShowSeqRef = AnimateShowSequence ();

        // First run test
        if ((GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY) && (GH.currentWeekday == WeekDay.SUNDAY) && textTextRef.text == string.Empty) {
            // An empty caption starts as the name text, which CountMFSequence later leaves
            // visible.
            textTextRef.text = GH.MentalFortitudeHandlerRef.mfTextName;
        }

        if (doAdd) {
            // Branches are checked top to bottom: higher positive limit first, then equality with
            // the neutral limit, then the negative limits with <=, and anything between falls to
            // the neutral text. E.g. with limits 5, 2, 0, -5, -2, a value of 3 gets the PosLow
            // text and -3 gets the NegLow text.
            if (lastMCValue >= GH.MentalFortitudeHandlerRef.mfAddLimit_PosHigh) {
                textTextRef.text = GH.MentalFortitudeHandlerRef.mfTextMCAdd_PosHigh;
            } else if (lastMCValue >= GH.MentalFortitudeHandlerRef.mfAddLimit_PosLow) {
                textTextRef.text = GH.MentalFortitudeHandlerRef.mfTextMCAdd_PosLow;
            } else if (lastMCValue == GH.MentalFortitudeHandlerRef.mfAddLimit_Neutral) {
                textTextRef.text = GH.MentalFortitudeHandlerRef.mfTextMCAdd_Neutral;
            } else if (lastMCValue <= GH.MentalFortitudeHandlerRef.mfAddLimit_NegHigh) {
                textTextRef.text = GH.MentalFortitudeHandlerRef.mfTextMCAdd_NegHigh;
            } else if (lastMCValue <= GH.MentalFortitudeHandlerRef.mfAddLimit_NegLow) {
                textTextRef.text = GH.MentalFortitudeHandlerRef.mfTextMCAdd_NegLow;
            } else {
                textTextRef.text = GH.MentalFortitudeHandlerRef.mfTextMCAdd_Neutral;
            }
        }

        StartCoroutine (AnimateShowSeqRef);
    }

    private IEnumerator AnimateShowSequence() {
        // Counting waits the show clip plus 0.1 s. With no change and no doAdd, no sequence
        // starts, so removal is left to the Update timer or an outside DoRemoveSequence call.
        holderAnimRef.SetTrigger ("Show");
        yield return new WaitForSeconds (showHolderTime + 0.1f);

        if ((lastMFValue != newMFValue) || (lastMCValue != newMCValue) || doAdd) {
            if (doAdd) {
                StartCoroutine (AddSeqRef);
            } else {
                StartCoroutine (CountMainSeqRef);
            }
        }

        yield return null;
    }

    private IEnumerator CountSequence() {
        // Test for which start else just true
        if (lastMFValue != newMFValue) {
            // Counters run one after the other: MF first, and MC only once hasCountedMF is set.
            StartCoroutine (CountMFSeqRef);
        } else {
            hasCountedMF = true;
        }

        while (!hasCountedMF) {
            yield return null;
        }

        // Test to see if MF is done counting first
        if (lastMCValue != newMCValue) {
            StartCoroutine (CountMCSeqRef);
        } else {
            hasCountedMC = true;
        }

        while (!hasCountedMC || !hasCountedMF) {
            yield return null;
        }

        // The counting has been made, all fine and dandy!
        holderAnimRef.SetTrigger ("ShowIdle");

        // Wait a few seconds until trigger the bar to hide
        yield return new WaitForSeconds (counterStayTime);

        // Held past the 3 s stay until waitForHudExitTrigger is cleared from outside.
        while (waitForHudExitTrigger) {
            yield return null;
        }

        DoRemoveSequence ();
        yield return null;
    }

    private IEnumerator CountMFSequence() {
        int currentValue = lastMFValue;
        bool hasChangedEffects = false;

        // Direction is fixed at the start; status captions and the forced sleep branch both depend
        // on it.
        bool isCountingUp = (currentValue < newMFValue) ? true : false;

        bool isHungry = false;
        bool isTired = false;
        bool isDirty = false;

        // Stat flags are read only for normal counts; with doAdd they stay false, so no status
        // captions appear and the holder is not centered.
        if (!doAdd) {
            isHungry = GH.StatRef.GetIsStarved ();
            isTired = GH.StatRef.GetIsExhausted ();
            isDirty = GH.StatRef.GetIsDirty ();

            // Let the text move to the center
            holderAnimRef.SetTrigger ("CenterMF");
            yield return new WaitForSeconds (1.0f);
        }


        // Each countToStart value is the remaining distance to newMFValue at which a status
        // caption appears while counting down, giving the order starved, exhausted, dirty. E.g.
        // with changes -3, -2, -1 and all flags set, hunger shows 6 away, exhausted 3 away and
        // dirty 1 away.
        int countToStartHunger = GH.MentalFortitudeHandlerRef.starvedMFChange;
        if (isTired) {
            countToStartHunger += GH.MentalFortitudeHandlerRef.exhaustedMFChange;
        }
        if (isDirty) {
            countToStartHunger += GH.MentalFortitudeHandlerRef.dirtyMFChange;
        }
        // Normalize number
        countToStartHunger = Mathf.Abs (countToStartHunger);

        int countToStartExhausted = GH.MentalFortitudeHandlerRef.exhaustedMFChange;
        if (isDirty) {
            countToStartExhausted += GH.MentalFortitudeHandlerRef.dirtyMFChange;
        }
        countToStartExhausted = Mathf.Abs (countToStartExhausted);

        int countToStartDirty = GH.MentalFortitudeHandlerRef.dirtyMFChange; 
        countToStartDirty = Mathf.Abs (countToStartDirty);


        while (currentValue != newMFValue) {
            yield return new WaitForSeconds (counterPauseTime);

            // if starved
            if (!isCountingUp) {
                if (isHungry) {
                    // Checked before the step with equality, so a start closer than this distance
                    // never shows the caption.
                    if ((currentValue - newMFValue) == countToStartHunger) {
                        // Show text
                        StartCoroutine ("ShowOrChangeText", GH.MentalFortitudeHandlerRef.mfTextStarved);
                    }
                }
                if (isTired) {
                    if ((currentValue - newMFValue) == countToStartExhausted) {
                        // Show text
                        StartCoroutine ("ShowOrChangeText", GH.MentalFortitudeHandlerRef.mfTextExhausted);
                    }
                }

                if (isDirty) {
                    if ((currentValue - newMFValue) == countToStartDirty) {
                        StartCoroutine ("ShowOrChangeText", GH.MentalFortitudeHandlerRef.mfTextDirty);
                    }
                }
            }

            // Holds the step until a caption change finishes, so the digits and caption do not
            // animate at once.
            while (isChangingText) {
                yield return null;
            }

            // Count!
            if (currentValue < newMFValue) {
                currentValue += 1;

                mfAnimRef.SetTrigger ("CountUp");
                Play_MFIncreaseSFX();
            } else {
                currentValue -= 1;

                mfAnimRef.SetTrigger ("CountDown");
                Play_MFDecreaseSFX();
            }

            yield return new WaitForSeconds (timeUntilUICounterChanges);
            // The digit changes timeUntilUICounterChanges after the step trigger; the animator is
            // off while the text and forced sleep state are updated.
            mfAnimRef.enabled = false;
            mfTextRef.text = (currentValue).ToString ();

            int forcedSleepLimit = GH.MentalFortitudeHandlerRef.forcedSleepLimit;
            // hasChangedEffects allows one forced sleep change per sequence. Counting up
            // deactivates at the first value at or above the limit. Counting down activates at the
            // first value below it, even when the start was already below.
            if (currentValue >= forcedSleepLimit && isCountingUp) {
                if (!hasChangedEffects) {
                    GH.MentalFortitudeHandlerRef.DeactivateForcedSleepBackend (false);
                    GH.MentalFortitudeHandlerRef.DeactivateForcedSleepEffects ();
                    hasChangedEffects = true;
                }
            } else if (currentValue < forcedSleepLimit && !isCountingUp) {
                if (!hasChangedEffects) {
                    GH.MentalFortitudeHandlerRef.ActivateForcedSleepEffects ();
                    hasChangedEffects = true;
                }
            }

            mfAnimRef.enabled = true;

            // Waits the rest of the clip and until the animator leaves both count states, so each
            // step takes at least 0.3 s plus countMFTime.
            yield return new WaitForSeconds (countMFTime - timeUntilUICounterChanges);
            while (mfAnimRef.GetCurrentAnimatorStateInfo (0).IsName ("CountUp") || mfAnimRef.GetCurrentAnimatorStateInfo (0).IsName ("CountDown")) {
                yield return null;
            }
        }

        // A maxed value also sets the HUD's text and adds 1.5 s before finishing.
        if (GH.MentalFortitudeHandlerRef.CheckIfMentalFortitudeIsMaxed ()) {
            GH.WrapperRef.GameHUDScript.SetMentalFortitudeText (GH.MentalFortitudeHandlerRef.mfTextMax);
            yield return new WaitForSeconds (1.5f);
        }

        // Status captions are hidden 0.5 s after counting; the name caption set in Start stays.
        if (textTextRef.text != string.Empty) {
            if (textTextRef.text != GH.MentalFortitudeHandlerRef.mfTextName) {
                yield return new WaitForSeconds (0.5f);
                HideText ();
            }
        }

        hasCountedMF = true;
        yield return null;
    }

    public void ShowText(string newText) {
        // Started by name so CloseAllEnumerators can stop it with StopCoroutine by name.
        StartCoroutine ("ShowOrChangeText", newText);
    }

    private IEnumerator ShowOrChangeText(string newText) {
        isChangingText = true;
        AnimationClip clip;

        // An empty caption plays the show clip with the new text set at once; a filled one plays
        // the change clip and swaps the text halfway. Either way isChangingText stays set for the
        // clip plus 0.5 s.
        if (textTextRef.text == string.Empty) {
            textAnimRef.SetTrigger ("ShowAnim");
            textTextRef.text = newText;

            clip = (AnimationClip)Resources.Load ("UI/UI_Objects/IngameUI/Animations/MentalFortitude/TextHolder/ShowAnim");
            yield return new WaitForSeconds (clip.length);
        } else {
            clip = (AnimationClip)Resources.Load ("UI/UI_Objects/IngameUI/Animations/MentalFortitude/TextHolder/ChangeAnim");
            textAnimRef.SetTrigger ("Change");
            yield return new WaitForSeconds (clip.length / 2f);
            textTextRef.text = newText;
            yield return new WaitForSeconds (clip.length / 2);
        }

        yield return new WaitForSeconds (0.5f);
        isChangingText = false;
        yield return null;
    }

    private void HideText() {
        // Only the hide trigger plays and the text is kept, so a later ShowOrChangeText takes the
        // change path.
        if (textTextRef.text != string.Empty) {
            textAnimRef.SetTrigger("HideAnim");
        }
    }

    private IEnumerator CountMCSequence() {
        // Steps like CountMFSequence without status captions or forced sleep checks, reusing the
        // MF sounds, after centering MC and waiting 1 s.
        int currentValue = lastMCValue;

        // Let the text move to the center
        holderAnimRef.SetTrigger ("CenterMC");
        yield return new WaitForSeconds (1.0f);

        while (currentValue != newMCValue) {
            yield return new WaitForSeconds (counterPauseTime);

            // Count!
            if (currentValue < newMCValue) {
                currentValue += 1;

                mcAnimRef.SetTrigger ("CountUp");
                Play_MFIncreaseSFX();
            } else {
                currentValue -= 1;

                mcAnimRef.SetTrigger ("CountDown");
                Play_MFDecreaseSFX();
            }

            yield return new WaitForSeconds (timeUntilUICounterChanges);
            // Zero and above get a + sign, so stepping from -1 to 0 shows +0.
            if (currentValue >= 0) {
                mcTextRef.text = ("+" + currentValue);
            } else {
                mcTextRef.text = (currentValue).ToString ();
            }

            yield return new WaitForSeconds (countMCTime - timeUntilUICounterChanges);
            while (mcAnimRef.GetCurrentAnimatorStateInfo (0).IsName ("CountUp") || mcAnimRef.GetCurrentAnimatorStateInfo (0).IsName ("CountDown")) {
                yield return null;
            }
        }

        hasCountedMC = true;
        yield return null;
    }

    private IEnumerator AddSequence() {
        holderAnimRef.SetTrigger ("AddMC");
        Play_MFAddMCSFX();

        yield return new WaitForSeconds (2.3f);

        // The text got saturated with 0-9 already, Idecouldn't fix it
        if (newMCValue >= 0) {
            // Writes newMCValue in the signed format only when the text differs; MC is not counted
            // in this sequence.
            if (mcTextRef.text != ("+" + newMCValue)) {
                mcTextRef.text = ("+" + newMCValue);
            }
        } else {
            if (mcTextRef.text != (newMCValue).ToString()) {
                mcTextRef.text = (newMCValue).ToString();
            }
        }


        // Test for which start else just true
        if (lastMFValue != newMFValue) {
            StartCoroutine (CountMFSeqRef);
        } else {
            hasCountedMF = true;
            // With no MF change, this 1 s pause takes the place of counting time.
            yield return new WaitForSeconds (1.0f);
        }

        while (!hasCountedMF) {
            yield return null;
        }

        // The counting has been made, all fine and dandy!
        holderAnimRef.SetTrigger ("ShowIdle");

        // Wait a few seconds until trigger the bar to hide
        yield return new WaitForSeconds (counterAddStayTime);

        // Hides after 1 s without checking waitForHudExitTrigger, unlike CountSequence.
        DoRemoveSequence ();
        yield return null;
    }

    private void Play_MFIncreaseSFX() {
        // Each sound helper checks GH, SoundRef and SFXRef in turn and skips the sound when any is
        // null, so counting goes on silently.
        if (GH != null) {
            if (GH.SoundRef != null) {
                if (GH.SoundRef.SFXRef != null) {
                    GH.SoundRef.SFXRef.PlayUI_MFIncrease ();
                }
            }
        }
    }

    private void Play_MFDecreaseSFX() {
        if (GH != null) {
            if (GH.SoundRef != null) {
                if (GH.SoundRef.SFXRef != null) {
                    GH.SoundRef.SFXRef.PlayUI_MFDecrease ();
                }
            }
        }
    }

    private void Play_MFAddMCSFX() {
        if (GH != null) {
            if (GH.SoundRef != null) {
                if (GH.SoundRef.SFXRef != null) {
                    GH.SoundRef.SFXRef.PlayUI_MFAddMC ();
                }
            }
        }
    }

    public void DoRemoveSequence() {
        // Called by both sequences, the Update timer and outside callers, always with the one
        // RemoveSequence instance made in Start.
        StartCoroutine (RemoveSeqRef);
    }

    private IEnumerator RemoveSequence() {
        holderAnimRef.SetTrigger ("Hide");
        yield return new WaitForSeconds (hideHolderTime + 0.1f);

        // The HUD removal runs only after the hide clip plus 0.1 s.
        hudRef.ExecuteRemoveMentalFortitudeUI ();
        yield return null;
    }

    // Update is called once per frame
    void Update () {
        // Unity's null check is also true for a destroyed object, so a lost player target is
        // picked up again from the current room when isFollowingPlayer was set.
        if (coordinate != null) {
            if (coordinate.tag == "Player") {
                transform.position = coordinate.transform.position + hudRef.MentalFortitudePlayerOffset;
            } else {
                transform.position = coordinate.transform.position;
            }
        } else {
            if (isFollowingPlayer && (GH.CurrentRoomScript != null) && (GH.CurrentRoomScript.player != null)) {
                coordinate = GH.CurrentRoomScript.player;
            }
        }

        // The timer advances only while waitForHudExitTrigger is false and keeps its progress
        // while paused; e.g. showCounterMax 2 removes the popup after 2 s of unpaused frames.
        if (showCounterMax != 0 && !waitForHudExitTrigger) {
            showCounter += Time.deltaTime;

            if (showCounter >= showCounterMax) {
                DoRemoveSequence ();
                showCounterMax = 0;
            }
        }
    }

    public void CloseAllEnumerators() {
        // Stops each stored sequence and the named caption coroutine, then StopAllCoroutines ends
        // anything else running on this component.
        StopCoroutine (CountMainSeqRef);
        StopCoroutine (CountMFSeqRef);
        StopCoroutine (CountMCSeqRef);
        StopCoroutine (AddSeqRef);
        StopCoroutine (RemoveSeqRef);
        StopCoroutine (AnimateShowSeqRef);
        StopCoroutine ("ShowOrChangeText");

        StopAllCoroutines ();
    }
}
