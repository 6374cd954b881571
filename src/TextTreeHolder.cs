/*
 * Runs a branching dialogue of one or two choice buttons per part for an interaction.
 * StartTextTree loads a table of parts, waits for any narrative to finish, then shows part 0. Each
 * part's buttons get click listeners only after their show animation. A click asks GH.TextTreeRef
 * for the next part: a non-exit answer adds game time and animates to that part, while an exit
 * hands control to hudRef.HideTextTree, and StartHidingTextTree plays the closing animation.
 * Coroutines are started by method name, so those strings must match the method names; Update
 * keeps focus on a live choice button.
 */
using myNamespace;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TextTreeHolder : BaseUI {
    public enum ChoicePlacement { LEFT, MIDDLE, RIGHT };

    public GameHUD hudRef;
    public Animator animRef;
    public Text textRef;
    public BaseVolume volumeScript;
    public bool isActive;

    private InteractionType currentInteraction;
    /// <summary>
    /// Rows are parts: [0] is the prompt text, [1] the first choice, and [2] the second choice or
    /// an empty string when the part has only one choice.
    /// </summary>
    private String[][] currentTextTree;
    private String choiceHolderPath;
    private TextTreeChoiceHolder choiceOneRef;
    private TextTreeChoiceHolder choiceTwoRef;
    private GameObject lastSelectedChoice;
    private int currentPartIndex;
    /// <summary>
    /// Filled by SelectTextTree and passed back to GetNextPart, so both calls refer to the same
    /// tree.
    /// </summary>
    private int currentTextTreeIndex;
    private int numOfPartsAnswered;
    /// <summary>
    /// mfChange and mcChange are written by GetNextPart through ref and applied in
    /// AnimateBetweenParts before the next part is shown.
    /// </summary>
    private int mfChange = -1;
    /// <summary>
    /// One {min, max} pair per part, read at the index of the part just answered.
    /// </summary>
    public int[][] addTimeMinMax;
    public Transform customClockCoord;
    int mcChange;
    public GameObject mentalFortitudeCoord;

    public override void Start() {
        currentInteraction = InteractionType.NONE;
        currentTextTree = null;
        choiceHolderPath = "UI/UI_Objects/IngameUI/TextTree/ChoiceHolder";

        base.Start();
    }

    public void StartTextTree(InteractionType currentInt) {
        currentInteraction = currentInt;
        StartTextTreeSeq();
    }

    private void StartTextTreeSeq() {
        // Locked here and released only at the end of AnimateRemoveTextTree; ResumeFromPaused
        // locks it again.
        Cursor.lockState = CursorLockMode.Locked;
        // Load current Text Tree into array
        if(LoadCurrentTextTree() == false) {
            Debug.Log("Could not load a text tree!");
            return;
        }

        // Fade other things out
        if (volumeScript.InteractionMenuRef.isInMenu) {
            Debug.Log("Interaction Menu was still active. Trying to Fade Out.");
            volumeScript.InteractionMenuRef.AnimateFadeOut(true);
        }
        currentPartIndex = 0; // 0 is always the first part of the text
        numOfPartsAnswered = 0;
        volumeScript.EnterTextTreeIdle();

        // Start Show animations
        // First a wait so that the get down narrative doesnt overlap
        StartCoroutine("WaitForNarrative");
    }

    IEnumerator WaitForNarrative() {
        if(GH.WrapperRef != null && GH.WrapperRef.GameHUDScript != null) {
            // Polls once per frame; if the wrapper or its HUD script is missing, the wait is
            // skipped entirely.
            while (GH.WrapperRef.GameHUDScript.isShowingNarrative) {
                yield return null;
            }
        }

        // Show TextTree background
        animRef.SetTrigger("ShowAnim");
        StartCoroutine("CreateTextTreePart", 0);
        yield return null;
    }

    /// <summary>
    /// The prompt is set before the first yield, so it is already in place when AnimateBetweenParts
    /// fires ShowText in the same frame it starts this coroutine.
    /// </summary>
    IEnumerator CreateTextTreePart(int index) {
        // Update Text
        textRef.text = currentTextTree[index][0];

        // Wait a little
        yield return new WaitForSeconds(0.7f);

        // Start Button Show animations
        if (currentTextTree[index][2] == String.Empty) { // Only one choice available
            CreateChoice(ChoicePlacement.MIDDLE, currentTextTree[index][1], ref choiceOneRef);
        } else {
            CreateChoice(ChoicePlacement.LEFT, currentTextTree[index][1], ref choiceOneRef);
            CreateChoice(ChoicePlacement.RIGHT, currentTextTree[index][2], ref choiceTwoRef);
        }
        // Runs only after the buttons exist, so navigation and the default selection apply to this
        // part's buttons.
        SetNavigationBetweenButtons();
        yield return null;
    }

    public void PressedChoiceOne() {
        ExecuteButtonClick(PossibleTTChoice.CHOICE_ONE);
    }

    public void PressedChoiceTwo() {
        ExecuteButtonClick(PossibleTTChoice.CHOICE_TWO);
    }

    private void ExecuteButtonClick(PossibleTTChoice pressedButton) {
        TextTreeParts nextPart = TextTreeParts.EXIT_TT;
        
        // Also fills mfChange and mcChange through ref, for use in AnimateBetweenParts.
        nextPart = GH.TextTreeRef.GetNextPart(currentInteraction, currentTextTreeIndex, currentPartIndex, pressedButton, ref mfChange, ref mcChange);

        // Cleanup button listeners
        if (choiceOneRef != null) {
            // Listeners are removed at once, so a second click during the transition cannot answer
            // the same part twice; the buttons themselves are destroyed later.
            choiceOneRef.buttonHolder.GetComponent<Button>().onClick.RemoveListener(PressedChoiceOne);
        }
        if (choiceTwoRef != null) { 
            choiceTwoRef.buttonHolder.GetComponent<Button>().onClick.RemoveListener(PressedChoiceTwo);
        }
        numOfPartsAnswered++;

        if (nextPart == TextTreeParts.EXIT_TT) {
            WrapperRef.GameHUDScript.PlayShowTimeSFX();
            // Example: answering parts 0 and 1 and then exiting on the third gives 3, which counts
            // as reaching the final part; exiting after two answers does not.
            if (numOfPartsAnswered >= 3) {
                GH.TextTreeRef.ReachedFinalPart();
                volumeScript.TriggerTextTreeEffect();
            }
            numOfPartsAnswered = 0;
            hudRef.HideTextTree();
        } else {
            // Add time
            int timeAdd = UnityEngine.Random.Range(addTimeMinMax[currentPartIndex][0], addTimeMinMax[currentPartIndex][1]);
            GH.AddTime(timeAdd * 60, false, 3.0f);
            GH.WrapperRef.GameHUDScript.ShowTimeOnHUD(0.5f, false, customClockCoord);
            

            // The enum value doubles as the row index into currentTextTree and addTimeMinMax.
            currentPartIndex = (int)nextPart;
            StartCoroutine("AnimateBetweenParts", currentPartIndex);
        }
    }

    public IEnumerator AnimateBetweenParts(int nextPart) {
        // Start Hide animation
        animRef.SetTrigger("HideText");
        AnimateHideChoice(ref choiceOneRef);
        AnimateHideChoice(ref choiceTwoRef);
        yield return new WaitForSeconds(1.0f);

        // Start Animate MF Change (optional)
        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(mfChange, mcChange, mentalFortitudeCoord, 0);
        if (GH.GetMFUIEnabled()) {
            // Wait for text/MF Change to show for a while before continuing with logic
            yield return new WaitForSeconds(3.5f);
        }
        else {
            yield return new WaitForSeconds(0.5f);
        }

        // Start Show Consequence animation after being done with hide animations
        RemoveChoice(ref choiceOneRef);
        RemoveChoice(ref choiceTwoRef);
        // Blocks until the mental fortitude UI is gone, before the clock resumes and the next part
        // appears.
        while(GH.WrapperRef.GameHUDScript.CheckMentalFortitudeUIExists() == true) { // Wait for mentalfortitudeui to be done
            yield return null;
        }
        GH.WrapperRef.GameHUDScript.ResumeCountingClock();
        yield return new WaitForSeconds(1.5f);
        StartCoroutine("CreateTextTreePart", nextPart);
        // Start Fade in text at the same time as the mentalfortitude number
        animRef.SetTrigger("ShowText");
       
        yield return null;
    }

    /// <summary>
    /// Picks the hide trigger that matches where the button was shown; a null reference does
    /// nothing, so single-choice parts need no special case.
    /// </summary>
    private void AnimateHideChoice(ref TextTreeChoiceHolder choiceRef) {
        if (choiceRef != null) {
            if (choiceRef.placement == ChoicePlacement.LEFT) {
                choiceRef.animRef.SetTrigger("HideLeft");
            } else if (choiceRef.placement == ChoicePlacement.MIDDLE) {
                choiceRef.animRef.SetTrigger("Hide");
            } else if (choiceRef.placement == ChoicePlacement.RIGHT) {
                choiceRef.animRef.SetTrigger("HideRight");
            }
        }
    }

    public void StartHidingTextTree() {
        StartCoroutine("AnimateRemoveTextTree");
    }
    
    public IEnumerator AnimateRemoveTextTree() {
        animRef.SetTrigger("HideAnim");
        AnimateHideChoice(ref choiceOneRef);
        AnimateHideChoice(ref choiceTwoRef);
        yield return new WaitForSeconds(0.6f);
        RemoveChoice(ref choiceOneRef);
        RemoveChoice(ref choiceTwoRef);

        // Done with Text Tree. Play MF Intro if chat or gaming.
        if (currentInteraction == InteractionType.TABLE_EAT || currentInteraction == InteractionType.COMPUTER_CHAT || currentInteraction == InteractionType.COMPUTER_PLAY_GAMES) {
            GH.NarrationTextRef.PlayMFIntro_TT();
        }

        Cursor.lockState = CursorLockMode.None;
        yield return null;
    }

    /// <summary>
    /// Writes the new holder into the caller's field through ref; this is how choiceOneRef and
    /// choiceTwoRef get set.
    /// </summary>
    private void CreateChoice(ChoicePlacement choicePlacement, String text, ref TextTreeChoiceHolder choiceRef) {
        // Spawn ChoiceHolder
        GameObject obj = Instantiate(Resources.Load(choiceHolderPath)) as GameObject;
        obj.transform.SetParent(this.transform);
        choiceRef = obj.GetComponent<TextTreeChoiceHolder>();

        choiceRef.SetText(text);

        // SetParent keeps the world transform by default, which can change the local scale, so
        // scale is reset to 1 afterwards.
        obj.transform.localScale = new Vector3(1, 1, 1);

        choiceRef.SetTextPos();

        choiceRef.placement = choicePlacement;
        choiceRef.SetPosition();

        // Animate button show
        if (choicePlacement == ChoicePlacement.LEFT) {
            choiceRef.animRef.SetTrigger("Left");
        } else if (choicePlacement == ChoicePlacement.MIDDLE) {
            choiceRef.animRef.SetTrigger("Middle");
        } else if (choicePlacement == ChoicePlacement.RIGHT) {
            choiceRef.animRef.SetTrigger("Right");
        }

        // Button OnClick does not work until the show animations are over
        StartCoroutine("CreateButtonListener", choiceRef);
    }

    IEnumerator CreateButtonListener(TextTreeChoiceHolder choiceRef) {
        yield return new WaitForSeconds(0.5f);
        // LEFT and MIDDLE map to choice one and RIGHT to choice two, matching which field
        // CreateTextTreePart fills for each placement.
        if (choiceRef.placement == ChoicePlacement.LEFT || choiceRef.placement == ChoicePlacement.MIDDLE) {
            choiceRef.buttonHolder.GetComponent<Button>().onClick.AddListener(PressedChoiceOne);
        } else {
            choiceRef.buttonHolder.GetComponent<Button>().onClick.AddListener(PressedChoiceTwo);
        }
        yield return null;
    }

    /// <summary>
    /// Also nulls the field, because Update and SetNavigationBetweenButtons test choiceTwoRef for
    /// null to recognise single-choice parts.
    /// </summary>
    void RemoveChoice(ref TextTreeChoiceHolder choiceRef) {
        if (choiceRef != null) {
            Destroy(choiceRef.gameObject);
            choiceRef = null;
        }
    }

    /// <summary>
    /// Returns false when the first row is null, when the table has no rows, or when the first
    /// prompt is an empty string.
    /// </summary>
    private bool LoadCurrentTextTree() {
        // Load correct TextTree
        currentTextTree = GH.TextTreeRef.SelectTextTree(currentInteraction, ref currentTextTreeIndex, ref addTimeMinMax);
        if(currentTextTree[0] != null) {
            if(currentTextTree.GetLength(0) > 0) {
                if(currentTextTree[0][0] == String.Empty) { // check to see that the loaded TT isnt full of empty strings
                    return false;
                }
            } else { // no elements in array
                return false;
            }
        }
        else {
            Debug.Log("Could not find content of Part_0 in loaded TT");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Clears the loaded tree and interaction so the next StartTextTree loads afresh;
    /// currentPartIndex and lastSelectedChoice are not touched here.
    /// </summary>
    public void HideTextTree() {
        // Reset for later use
        currentTextTree = null;
        currentInteraction = InteractionType.NONE;
    }

    /// <summary>
    /// Acts only while isActive is set; on any frame where focus is off the live buttons, focus is
    /// put back on the last selected one.
    /// </summary>
    public void Update() {
        if(isActive == true) {
            // Always save last selected game object
            if(lastSelectedChoice == null && choiceOneRef != null) {
                // Unity's == reports a destroyed object as null, so after RemoveChoice this falls
                // back to the new part's first button.
                lastSelectedChoice = choiceOneRef.buttonHolder;
            }

            // Always make sure a child object is selected
            if (choiceOneRef != null && choiceTwoRef != null) {
                if(EventSystem.current.currentSelectedGameObject != choiceOneRef.buttonHolder &&
                   EventSystem.current.currentSelectedGameObject != choiceTwoRef.buttonHolder) {
                    EventSystem.current.SetSelectedGameObject(lastSelectedChoice);
                }
            }
            else if (choiceOneRef != null) {
                if (EventSystem.current.currentSelectedGameObject != choiceOneRef.buttonHolder) {
                    EventSystem.current.SetSelectedGameObject(lastSelectedChoice);
                }
            }

            // Always update last selected game object
            if (choiceOneRef != null && EventSystem.current.currentSelectedGameObject == choiceOneRef.buttonHolder) {
                lastSelectedChoice = EventSystem.current.currentSelectedGameObject;
            }
            if (choiceTwoRef != null && EventSystem.current.currentSelectedGameObject == choiceTwoRef.buttonHolder) {
                lastSelectedChoice = EventSystem.current.currentSelectedGameObject;
            }
        }
    }

    public void ResumeFromPaused() {
        Debug.Log("RESUMING TT");
        Cursor.lockState = CursorLockMode.Locked;
    }

    private void SetNavigationBetweenButtons() {
        // Set navigation for Button One
        if (choiceTwoRef != null) {
            // Navigation is a struct, so it is copied, edited and assigned back; editing the copy
            // alone would change nothing.
            Navigation choiceOneButtonNav = choiceOneRef.buttonHolder.GetComponent<Selectable>().navigation;
            choiceOneButtonNav.selectOnRight = choiceTwoRef.buttonHolder.GetComponent<Button>();
            choiceOneRef.buttonHolder.GetComponent<Selectable>().navigation = choiceOneButtonNav;

            // Set navigation for Button Two
            Navigation choiceTwoButtonNav = choiceTwoRef.buttonHolder.GetComponent<Selectable>().navigation;
            choiceTwoButtonNav.selectOnLeft = choiceOneRef.buttonHolder.GetComponent<Button>();
            choiceTwoRef.buttonHolder.GetComponent<Selectable>().navigation = choiceTwoButtonNav;
        }

        // Set selected for button one (and enable mouse, always default to one for consistency)
        if (choiceOneRef != null) {
            if(lastSelectedChoice == null) { // Before, the first time showing TextTree, set button one as default
                lastSelectedChoice = choiceOneRef.buttonHolder;
            }
            lastSelectedChoice.GetComponent<Button>().Select();
        }
    }
}
