    /*
     * Runs the bathroom toilet interaction as a timed sequence driven by returnInputCounter in
     * Update. ChoiceSelection calls CheckForEvent, which in the REALITY theme may turn the visit
     * into a throw-up event that follows its own clip timeline. Otherwise the normal use plays and
     * the bowl turns yellow halfway through. Both paths end in CounterReached, which flushes and
     * resets the per-visit flags. LeaveVolume then applies time and stat changes, restores the
     * normal duration after a throw-up and marks the toilet as used.
     */
    using UnityEngine;
using myNamespace;

public class ToiletVolume : BathroomVolume
{

    public GameObject ToiletGO;
    protected Toilet ToiletScript;
    protected float exitAnimDuration;
    protected bool hasRunExitAnim;
    protected bool changedColorInToilet;
    protected bool isThrowingUp;
    /// <summary>
    /// Seconds into the throw-up clip at which each step fires, and how long each throw-up lasts.
    /// </summary>
    protected float throwUpFirstTime = 11.7f;
    protected float throwUpFirstDuration = 1.3f;
    protected float throwUpSecondTime = 15f;
    protected float throwUpSecondDuration = 1.0f;
    protected float sitDownTime = 22.0f;
    protected bool hasThrownUpFirst;
    protected bool hasThrownUpSecond;
    protected bool hasSatDown;

    public override void Awake()
    {
        base.Awake();

        ToiletScript = ToiletGO.GetComponent<Toilet>();

        AnimationClip exit = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Toilet/Toilet_ExitN") as AnimationClip;
        exitAnimDuration = exit.length;
    }

    public override void Start()
    {
        base.Start();
        // Int Random.Range excludes the upper bound, so a normal visit lasts 5 or 6 seconds.
        returnInputCounterMax = Random.Range(5, 7);


        // Visits add no hours and 2 to 7 minutes.
        hourModifierMax = 0;
        hourModifierMin = 0;
        minuteModifierMax = 7;
        minuteModifierMin = 2;

        textTreeCounterMax = 3f;
    }

    public override void Update()
    {
        base.Update();

        if (doUpdate)
        {
            returnInputCounter += Time.deltaTime;

            // Throw-up timeline: first throw-up at 11.7 s, green at 12.2 s, second throw-up at 15
            // s and blackout at 22 s. The visit ends when the counter reaches the clip length set
            // in CheckForEvent.
            if (isThrowingUp)
            {
                if (hasThrownUpFirst == false && returnInputCounter >= throwUpFirstTime)
                {
                    ToiletScript.StartThrowingUp(throwUpFirstDuration);
                    hasThrownUpFirst = true;
                }

                if (changedColorInToilet == false && returnInputCounter >= (throwUpFirstTime + 0.5f))
                {
                    ToiletScript.SetGreen();
                    changedColorInToilet = true;
                }

                if (hasThrownUpSecond == false && returnInputCounter >= throwUpSecondTime)
                {
                    ToiletScript.StartThrowingUp(throwUpSecondDuration);
                    hasThrownUpSecond = true;
                }

                if (hasSatDown == false && returnInputCounter >= sitDownTime)
                {
                    GH.CameraRef.ShowBlackOut(false);
                    GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_3();
                    hasSatDown = true;
                }


                if (returnInputCounter >= returnInputCounterMax)
                {
                    CounterReached();
                }
            }
            else
            {
                // Normal visit: the bowl turns yellow after half the duration and the exit clip
                // starts after the full duration. The visit ends once the exit clip has also run;
                // for example, 6 s plus a 1 s exit clip ends at 7 s.
                if (returnInputCounter > (returnInputCounterMax / 2) && changedColorInToilet == false)
                {
                    ToiletScript.SetYellow();
                    changedColorInToilet = true;
                }

                if (returnInputCounter > returnInputCounterMax && hasRunExitAnim == false)
                {
                    hasRunExitAnim = true;
                    PAH.SetAnimation(AnimState_Normal.EXIT_TOILET, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
                }

                if (returnInputCounter >= returnInputCounterMax + exitAnimDuration)
                {
                    CounterReached();
                }
            }
        }
    }

    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        if (GH.InteractionChoiceRef.ToiletSelection.canTakeInteraction == false)
        {
            
            return false;
        }

        bool canUseVolume = base.EnteredInteractionMenu(playerGO);


        if (canUseVolume == false)
        {
            return false;
        }

        PAH.SetDownDirection();
        
        return true;
    }

    public override void ChoiceSelection(InteractionType type)
    {
        base.ChoiceSelection(type);
        
        CheckForEvent();
    }

    protected void CheckForEvent()
    {
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            // Only REALITY rolls for the event; in other themes the normal use animation always
            // plays.
            if (GH.EventChanceRef.RollEventChance(EventDepressionType.THROW_UP, EventLonelinessType.NONE, EventPhobiaType.NONE) == true)
            {
                isThrowingUp = true;

                AnimationClip throwUp = Resources.Load("Prefabs/Player_And_Handlers/Animations/Reality/RM_ThrowUp") as AnimationClip;
                // The duration is replaced by the clip length; LeaveVolume restores 5 or 6 seconds
                // afterward.
                returnInputCounterMax = throwUp.length;
                PAH.SetAnimation(AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.RM_THROW_UP);

                GH.StatRef.StatChangeDepEvent(EventDepressionType.THROW_UP, EventSeverityLevel.NONE);

                // The text tree is skipped for a throw-up visit.
                shouldCheckTextTree = false;
            }
        }

        if (isThrowingUp == false)
        {
            PAH.SetAnimation(AnimState_Normal.USE_TOILET, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
        }
    }

    public override void CounterReached()
    {
        // Per-visit flags are cleared here so the next visit starts fresh.
        hasRunExitAnim = false;
        changedColorInToilet = false;
        if (isThrowingUp)
        {
            GH.PlayerHandlerRef.SetSad(true, true, true);
            hasThrownUpFirst = false;
            hasThrownUpSecond = false;
            hasSatDown = false;
            ToiletScript.StartFlushingGreen();
        }
        else
        {
            ToiletScript.StartFlushingYellow();
        }
        LeaveVolume();
    }

    public override void LeaveVolume(bool wasInterrupted = false)
    {

        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.toiletFlush, GH.SoundRef.SFXRef.toiletFlushVolume, 0);

        SetTimeIncrease();

        GH.StatRef.StatChangeInteraction(InteractionType.TOILET_USE, timeIncrease);
        
        base.LeaveVolume(wasInterrupted);
        GH.AddTime(timeIncrease, true, 3f, true);

        if (isThrowingUp)
        {
            PAH.SetDownDirection();
            // Restores a normal duration, because CheckForEvent overwrote it with the throw-up
            // clip length.
            returnInputCounterMax = Random.Range(5, 7);
            isThrowingUp = false;
        }
        else
        {
            PAH.SetUpDirection();
        }

        

        // Cleared before the menu update below, which runs CheckToilet.
        GH.PlayerHandlerRef.canUseToilet = false;

        if (GH.EndingHandlerRef.EndingChosen == false)
        {
            UpdateInteractionMenues();
        }

        LeaveVolumeFinal();
    }

    public override void UpdateInteractionMenues()
    {
        if (GH.MentalFortitudeHandlerRef.GetIsForcedSleep() == false)
        {
            // CheckToilet runs before the base update; both are skipped during a forced sleep.
            GH.InteractionChoiceRef.CheckToilet();
            base.UpdateInteractionMenues();
        }
    }


}
