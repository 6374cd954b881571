/*
 * Runs the dropped-plate event and the later floor cleaning. StartDropPlateSequence stores the
 * player and starts a coroutine that plays the drop, waits for the drop clip's length and calls
 * CounterReached. With GH.plateIsDropped set, CounterReached makes the player sad, records the
 * drop stat and leaves the volume. Choosing the clean interaction later plays the cleaning
 * animation. Update then counts up to the clean clip's length, clears plateIsDropped and calls
 * CounterReached again, whose other branch adds time, stats and mental fortitude.
 * GH.plateIsDropped decides which branch runs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using myNamespace;

public class KDropPlateVolume : KitchenVolume
{
    public GameObject plateRef;
    protected Animator plateAnimRef;

    public GameObject ExitDroppedCoord, ExitCleanedCoord, StatCoordClean;

    protected float iconCounter;
    protected float iconCounterMax = 3f;


    public override void Start()
    {
        base.Start();
        plateAnimRef = plateRef.GetComponent<Animator>();
        // These bounds, 17 to 33 minutes and no hours, are read by SetTimeIncrease when the
        // cleaning branch of CounterReached runs.
        minuteModifierMin = 17;
        minuteModifierMax = 33;
        hourModifierMin = 0;
        hourModifierMax = 0;

        // Brings back the plate on the floor when the scene starts with a plate still dropped.
        if (GH.plateIsDropped)
        {
            plateAnimRef.SetTrigger("Show");
        }
    }

    public override void Update()
    {
        // Counts only while doUpdate is set. base.Update is not called here.
        if (doUpdate)
        {
            returnInputCounter += Time.deltaTime;

            if (returnInputCounter >= returnInputCounterMax)
            {
                returnInputCounter = 0f;
                // Clearing the flag before CounterReached sends it down the cleaning branch
                // instead of the dropped-plate branch.
                GH.plateIsDropped = false;
                CounterReached();
            }
        }
    }

    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        // Turns the player away early when the floor selection cannot take interaction, so
        // base.EnteredInteractionMenu is never reached.
        if (!GH.InteractionChoiceRef.FloorSelection.canTakeInteraction) return false;
        bool tookInteraction = base.EnteredInteractionMenu(playerGO);
        if (!tookInteraction) return false;
        return true;
    }

    /////////////////////
    // Choice Selection /
    /////////////////////

    public override void ChoiceSelection(InteractionType type)
    {
        base.ChoiceSelection(type);

        // The wait equals the clean clip's length, so Update ends the interaction when the
        // cleaning animation finishes.
        AnimationClip clip = Resources.Load("Prefabs/Events/Depression/Animations/DropPlate/CleanAnim") as AnimationClip;
        returnInputCounterMax = clip.length;

        // Snaps the player onto the cleaning spot before the event animation starts.
        playerRef.transform.position = StatCoordClean.transform.position;

        PAH.SetAnimation(AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.CLEAN_PLATE);

        plateAnimRef.ResetTrigger("DropAnim");
        plateAnimRef.ResetTrigger("Show");
        plateAnimRef.SetTrigger("CleanAnim");

        GH.WrapperRef.GameHUDScript.TurnOffInteractionText(MyNamespace.interactionTextArray[6], false, false);
        GH.WrapperRef.GameHUDScript.TurnOffInteractionText(MyNamespace.interactionTextArray[3], false, false);

        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.cleanFloorAmb, GH.SoundRef.SFXRef.cleanFloorVolume, 1.2f);
    }

    public void StartDropPlateSequence(GameObject PlayerGO)
    {
        playerRef = PlayerGO;
        StartCoroutine("DropPlateSequence");
    }

    IEnumerator DropPlateSequence()
    {
        // Takes the animation handler straight from the stored player. The cached PI and PAH are
        // assigned later, in CounterReached's drop branch.
        playerRef.GetComponent<PlayerAnimationHandler>().SetAnimation(AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.DROP_PLATE);

        plateAnimRef.ResetTrigger("Show");
        plateAnimRef.SetTrigger("DropAnim");

		// Lifts the plate to sorting layer Level5 during the drop. CounterReached puts it back on
		// Level4.
		plateRef.GetComponent<SpriteRenderer>().sortingLayerName = "Level5";

        GH.SoundRef.PauseCurrentMusic(true, 2);
        GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval(true);

        AnimationClip dropAnimClip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Event/DropPlate") as AnimationClip;

        // Waits out the player's drop clip, so CounterReached runs once the drop animation has
        // played.
        yield return new WaitForSeconds(dropAnimClip.length);
        CounterReached();

        yield return null;
    }

    public override void CounterReached()
    {
        if (GH.plateIsDropped)
        {
            PI = playerRef.GetComponent<PlayerInput>();
            PAH = playerRef.GetComponent<PlayerAnimationHandler>();

            GH.PlayerHandlerRef.SetSad(true, true, true, false, true, true);

            // Moves the player out of the event spot, facing left, after the drop.
            playerRef.transform.position = ExitDroppedCoord.transform.position;

            PAH.SetLeftDirection();

			plateRef.GetComponent<SpriteRenderer>().sortingLayerName = "Level4";

            // will only be called once when plate is not yet picked up
            GH.StatRef.StatChangeDepEvent(EventDepressionType.DROP_PLATE, EventSeverityLevel.NONE);
            GH.PlayerHandlerRef.addDropPlateMF = true;

            // add interaction info
            GH.WrapperRef.GameHUDScript.EnableInteractionText(MyNamespace.interactionTextArray[6]);


            LeaveVolume(false);
        }
        else
        {
            // SetTimeIncrease fills timeIncrease from the minute bounds set in Start. The same
            // value feeds both the stat change and AddTime below.
            SetTimeIncrease();
            GH.WrapperRef.GameHUDScript.TurnOffInteractionText(MyNamespace.interactionTextArray[6], false, true);

            GH.StatRef.StatChangeInteraction(InteractionType.FLOOR_CLEAN, timeIncrease);
            GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(GH.MentalFortitudeHandlerRef.cleanFloorMF, GH.MentalFortitudeHandlerRef.cleanFloorMC, playerRef, 0, true);

            playerRef.transform.position = ExitCleanedCoord.transform.position;

            PAH.SetRightDirection();

            GH.AddTime(timeIncrease, false, 3f, true, null, true);

            GH.SoundRef.SFXRef.StopSFX(GH.SoundRef.SFXRef.cleanFloorAmb);

            LeaveVolume(false);
        }
    }

    public override void LeaveVolume(bool wasInterrupted = false)
    {
        base.LeaveVolume(wasInterrupted);

        // Menus are refreshed only when no ending is chosen. LeaveVolumeFinal runs either way.
        if (!GH.EndingHandlerRef.EndingChosen)
        {
            UpdateInteractionMenues();
        }

        LeaveVolumeFinal();
    }

    public override void UpdateInteractionMenues()
    {
        // when clean floor was clicked, we need to make sure that a dropped plate will not be counted!

        if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep() && chosenIntType == InteractionType.FLOOR_CLEAN)
        {
            // Only a floor-clean choice outside forced sleep rechecks the clean-floor option and
            // refreshes the base menus. Any other chosen type leaves the menus untouched.
            GH.InteractionChoiceRef.CheckAndSetCleanFloor();
            base.UpdateInteractionMenues();
        }
        else
        {
            // it must be a dropped plate interaction - with a plate on floor
        }
    }


    // This function is triggered by the animation event when plate drops
    public void PlayCrashSound()
    {
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.dropPlate, GH.SoundRef.SFXRef.dropPlateVolume, 0f);
    }
}
