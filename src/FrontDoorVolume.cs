/*
 * Handles the front door: opening it spawns the good-ending holder, and going to work runs
 * LeaveHomeSequence. That coroutine opens the door, pauses (longer while narration shows), waits
 * for doUpdate, and then either closes the door and stays home if a text tree tagged it, or walks
 * the player down, turns off the hallway light, hides the player, resets moods and switches to
 * DAY_TIME_COUNTER. TriggerTextTreeEffect supplies the stay-home tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using myNamespace;

public class FrontDoorVolume : BaseVolume {

    public GameObject DoorGO;
    /// <summary>
    /// Set by TriggerTextTreeEffect, read by LeaveHomeSequence and cleared in StayHome.
    /// </summary>
    private bool taggedToStayHome;

    IEnumerator LeaveHomeSeq_CR;

    public override void Awake() {
        // override

        base.Awake();

        // The same enumerator instance is later given to both StartCoroutine and StopCoroutine.
        LeaveHomeSeq_CR = LeaveHomeSequence();
        checkForNarrationOnSelection = false;
        textTreeCounterMax = 0.5f;

        // Under the BE_REALITY ending, the door's collider is disabled.
        if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.BE_REALITY) {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    public override void Start() {
        base.Start();
    }

    public override bool EnteredInteractionMenu(GameObject playerGO) {
        // override

        if (!GH.InteractionChoiceRef.FrontDoorSelection.canTakeInteraction) {
            return false;
        }
        var enteredLegally = base.EnteredInteractionMenu(playerGO);
        if (!enteredLegally) {
            return false;
        }

        PAH.SetDownDirection();

        return true;
    }

    public override void ChoiceSelection(InteractionType type) {
        // override
        base.ChoiceSelection(type);
        // LeaveHomeSequence waits for this flag to be true after its first pause, then clears it.
        doUpdate = true;

        if (GH.WrapperRef != null && GH.WrapperRef.GameHUDScript != null) {
            GH.WrapperRef.GameHUDScript.RemoveRoomTexts();
        }

        if (chosenIntType == InteractionType.OPEN_DOOR) {
            InitiateGoodEnding();
        }
        else if (chosenIntType == InteractionType.GO_TO_WORK) {
            GoToWork();
        }
    }

    public override void Update() {
        base.Update();
    }

    public void GoToWork() {
        GH.WrapperRef.SetCanPauseGame(false);
        GH.WrapperRef.GameHUDScript.RemoveTimeFromHUD();
        GH.WrapperRef.GameHUDScript.RemovePromptText();

        GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval(true);
        // Example: a 5 s voice clip at 2 s, a 0.5 s removal animation and 1 s after the text give
        // 3 + 1.5 + 0.3 = 4.8, so the sequence pauses 5.3 s.
        if (GH.WrapperRef.GameHUDScript.isShowingNarrative) {
            float totalVoiceTimeRemaining = 0;
            float endingWait = GH.WrapperRef.GameHUDScript.removeNarrationTextAnimTime + GH.WrapperRef.GameHUDScript.timeAfterText;

            // Only the first voice clip counts; an empty array leaves 0 s of voice.
            if (GH.WrapperRef.GameHUDScript.currentNarrationVoiceArray.Length > 0) {
                var audioSource = GH.WrapperRef.GameHUDScript.currentNarrationVoiceArray[0];
                totalVoiceTimeRemaining = (audioSource.clip.length - audioSource.time);
            }
            textTreeCounterMax = totalVoiceTimeRemaining + endingWait + 0.3f;
        }

        StartCoroutine(LeaveHomeSeq_CR);
    }

    IEnumerator LeaveHomeSequence() {
        // The cast throws if the current room script is not a Hallway.
        Hallway hallwayScript = (Hallway)GH.CurrentRoomScript;

        float counter = 0.0f;
        bool hasTurnedOffLights = false;
        float pause = 1;

        GH.SoundRef.StopCDFinaleMusicSeq();

        if (GH.WrapperRef.GameHUDScript.isShowingNarrative) {
            pause = textTreeCounterMax + 0.5f;
        }

        hallwayScript.OpenFrontDoor();
        yield return new WaitForSeconds(pause);

        // player stop talking
        while (!doUpdate) {
            yield return null;
        }
        doUpdate = false;

        // A text tree adds another 1.5 s before the stay-or-leave decision.
        if (gotTextTree) {
            yield return new WaitForSeconds(1.5f);
        }

        // Stay home: the door closes, StayHome runs, and the coroutine is stopped with the stored
        // enumerator.
        if (taggedToStayHome) {
            hallwayScript.CloseFrontDoor();
            StayHome();
            StopCoroutine(LeaveHomeSeq_CR);
            yield return null;
        }

        // Walks the player down for about 0.6 s, turning the ceiling light off once, at 0.3 s.
        while (counter <= 0.6f) {
            counter += Time.deltaTime;
            LeaveHomeWalkDown();

            if (!hasTurnedOffLights && counter >= 0.3f) {
                hallwayScript.ceilingLightGO.GetComponent<Animator>().ResetTrigger("TurnOn");
                hallwayScript.ceilingLightGO.GetComponent<Animator>().SetTrigger("TurnOff");
                hasTurnedOffLights = true;
            }

            yield return null;
        }

        hallwayScript.CloseFrontDoor();
        // The player is hidden, and after one more second, fear and sadness are cleared before the
        // state change.
        playerRef.SetActive(false);

        yield return new WaitForSeconds(1.0f);

        GH.PlayerHandlerRef.SetScared(false);
        GH.PlayerHandlerRef.SetSad(false, false, false, false, true);

        GH.ChangeGameState(GameState.DAY_TIME_COUNTER);
        yield return null;
    }

    /// <summary>
    /// Staying home marks work as unavailable, blocks work through the text tree, re-enables
    /// pausing and leaves through the base class.
    /// </summary>
    public void StayHome() {
        GH.InteractionChoiceRef.CanNotGoToWork();
        GH.PlayerHandlerRef.hasInteractedWithFrontDoor = true;
        if (!GH.EndingHandlerRef.EndingChosen) {
            UpdateInteractionMenues();
        }
        taggedToStayHome = false;

        GH.WrapperRef.SetCanPauseGame(true);

        GH.WorkHandlerRef.textTreeBlockedWork = true;

        base.LeaveVolume();
    }

    public void LeaveHomeWalkDown() {
        PI.MovePlayerWithoutInput(myNamespace.PlayerDirection.DOWN, 0.5f, true);
    }

    public override void UpdateInteractionMenues() {
        if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep()) {
            base.UpdateInteractionMenues();
        }
    }

    public void InitiateGoodEnding() {
        Debug.Log("COMMENCE GOOD ENDING");

        // Puts the player 0.5 units above the entry point when one is set.
        if ((enterCoord != null)) {
            PAH.transform.position = enterCoord.transform.position + new Vector3(0, 0.5f, 0);
        }

        GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/Good Ending/GoodEndingHolder") as GameObject);
        var script = go.GetComponent<GoodEndingHolder>();

        if (GH.WrapperRef != null) {
            GH.WrapperRef.SetCanPauseGame(false);
        }

        // The holder gets the game handler, the door and the HUD's letter timing; pausing is
        // disabled and the HUD is removed.
        script.GH = GH;
        script.FrontDoorGO = DoorGO;
        script.timeBetweenLetters = GH.WrapperRef.GameHUDScript.timeBetweenLetters;

        GH.WrapperRef.RemoveHUD(3f);
    }

    public override void TriggerTextTreeEffect() {
        base.TriggerTextTreeEffect();
        taggedToStayHome = true;
    }
}
