/*
 * Lets the player open a letter, but only in the BE_REALITY ending. In any other ending Awake
 * disables the box collider. Choosing the interaction clears room texts, removes sadness, and
 * plays the opening animation and pickup sound. After two seconds of updates, LoadLetterScene
 * stops counting, marks the letter opened and hands over to the ending handler's letter sequence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using myNamespace;

public class LetterVolume : BaseVolume
{
    public Animator letterAnimRef;

    public override void Awake()
    {
        base.Awake();

        checkForNarrationOnSelection = false;
        shouldCheckTextTree = false;

        if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.BE_REALITY)
        {
            // On later visits hasOpenedLetter, set in LoadLetterScene, shows the letter already
            // open.
            if (GH.EndingHandlerRef.hasOpenedLetter)
            {
                letterAnimRef.SetTrigger("OpenWithLetter");
            }
            else
            {
                letterAnimRef.SetTrigger("Closed");
            }
        }

        returnInputCounterMax = 2f;

        if (GH.EndingHandlerRef.CurrentEnding != EndingTypes.BE_REALITY)
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    public override void Start()
    {
        base.Start();
    }

    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        if (!GH.InteractionChoiceRef.LetterSelection.canTakeInteraction) return false;
        bool tookInteraction = base.EnteredInteractionMenu(playerGO);
        if (!tookInteraction) return false;
        PAH.SetDownDirection();

        return true;
    }

    public override void ChoiceSelection(InteractionType type)
    {
        base.ChoiceSelection(type);

        // remove narration and location texts
        GH.WrapperRef.GameHUDScript.RemoveRoomTexts();

        GH.PlayerHandlerRef.SetSad(false, false, false, false, false, false);

        PAH.SetAnimation(AnimState_Normal.BE_OPEN_LETTER, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
        GH.SoundRef.SFXRef.PlayBE_Letter_PickUp();
    }

    public override void Update()
    {
        // base.Update runs only while doUpdate is set, unlike in the sink volume.
        if (doUpdate)
        {
            base.Update();

            returnInputCounter += Time.deltaTime;

            if (returnInputCounter >= returnInputCounterMax)
            {
                // Load letter sequence scene
                LoadLetterScene();
            }
        }
    }

    public void LoadLetterScene()
    {
        Debug.Log("LOADING LETTER SCENE");
        // Clearing doUpdate and the counter first keeps Update from calling this again on later
        // frames.
        doUpdate = false;
        returnInputCounter = 0f;
        GH.EndingHandlerRef.hasOpenedLetter = true;
        GH.WrapperRef.SetCanPauseGame(false);

        GH.EndingHandlerRef.SwitchToLetterSeq();
    }

}
