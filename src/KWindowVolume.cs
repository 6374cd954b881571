using UnityEngine;
using myNamespace;

/// <summary>
/// Kitchen window spot. Looking out hands over to the window view (GH.SwitchToWindowSeq), which
/// removes the room and brings the player back at SpawnWindow. Calling Dad is a phone call here
/// that lasts as long as its narration; it is made once a game and decides the good ending.
/// </summary>
public class KWindowVolume : KitchenVolume
{
    protected bool hasStartedExitAnim;
    protected float exitAnimDuration = 1f;  // The time taken to put the phone away

    public override void Start()
    {
        base.Start();
        // A call adds 15 to 30 minutes and no hours of game time.
        hourModifierMin = 0;
        hourModifierMax = 0;
        minuteModifierMin = 15;
        minuteModifierMax = 31;
    }

    /// <summary>
    /// The call waits for any narration on screen to go, plays its own, and puts the phone away
    /// once that narration is over. callDad_Checker is set when the call text has started.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (doUpdate && chosenIntType == InteractionType.WINDOW_CALL_DAD)
        {
            if (!GH.NarrationTextRef.callDad_Checker)
            {
                GH.NarrationTextRef.PlayCallDad();
            }
            else if (!GH.WrapperRef.GameHUDScript.isShowingNarrative && !hasStartedExitAnim)
            {
                hasStartedExitAnim = true;
                PAH.SetAnimation(AnimState_Normal.EXIT_PHONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
            }

            if (hasStartedExitAnim)
            {
                returnInputCounter += Time.deltaTime;

                if (returnInputCounter >= exitAnimDuration)
                {
                    CounterReached();
                }
            }
        }
    }

    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        if (!GH.InteractionChoiceRef.WindowSelection.canTakeInteraction) return false;
        // The call's fortitude gate is checked afresh: Story mode makes no fortitude changes
        // that would check it.
        GH.InteractionChoiceRef.CheckWindow();
        bool tookInteraction = base.EnteredInteractionMenu(playerGO);
        if (!tookInteraction) return false;

        // face the window
        PAH.SetUpDirection();

        return true;
    }

    /////////////////////
    // Choice Selection /
    /////////////////////

    public override void ChoiceSelection(InteractionType type)
    {
        // The call brings its own narration, so nothing else is started on selection.
        checkForNarrationOnSelection = type != InteractionType.WINDOW_CALL_DAD;
        base.ChoiceSelection(type);

        if (type == InteractionType.WINDOW_LOOK)
        {
            // The window view takes over from here and this volume goes with the room.
            // ReturnToKitchenFromWindow changes MF and allows pausing again.
            doUpdate = false;
            PAH.SetUpDirection();
            GH.InteractionChoiceRef.UsedLook();
            GH.WrapperRef.SetCanPauseGame(false);
            GH.SwitchToWindowSeq();
        }
        else if (type == InteractionType.WINDOW_CALL_DAD)
        {
            hasStartedExitAnim = false;
            PAH.SetAnimation(AnimState_Normal.USE_PHONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
            GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval(true);

            // Once a game; the good ending takes its normal branch from here on.
            GH.InteractionChoiceRef.SetHasCalledDad(true);
            GH.PlayerHandlerRef.SetReachedOutToDad(true);
            GH.AchievementHandlerRef.CallDad_SetAchiev();
            GH.SoundRef.StartCDFinaleMusicSeq();
        }
    }

    /// <summary>
    /// Only the call leaves through here; the look ends in the window view.
    /// </summary>
    public override void LeaveVolume(bool wasInterrupted = false)
    {
        SetTimeIncrease();
        GH.StatRef.StatChangeInteraction(InteractionType.WINDOW_CALL_DAD, timeIncrease);
        GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.callDadMF, GH.MentalFortitudeHandlerRef.callDadMC, playerRef, 0, true);

        // IMPORTANT!!! - place base method here! After checks have been performed!
        base.LeaveVolume(wasInterrupted);

        GH.AddTime(timeIncrease, true, 3f, true, null, true);
        if (!GH.EndingHandlerRef.EndingChosen)
        {
            UpdateInteractionMenues();
        }
        LeaveVolumeFinal();
    }
}
