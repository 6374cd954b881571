/*
 * Drives the player's sprite animations by keeping one of four child sprites (normal, scared, sad,
 * event) active and firing triggers on that sprite's Animator. SetAnimation is the entry point: it
 * reads the scared and sad flags through GH, clears idle flags and pending triggers, enables the
 * matching sprite and passes the requested state to that sprite's setter. While the normal
 * animator sits in a tired or hungry idle, Update counts time and fires yawn or growl triggers at
 * randomized intervals. Facing is held in currentDirection and applied as a z rotation on this
 * transform. Several small public methods set animator parameters or forward calls to input, sound
 * and room scripts.
 */
using UnityEngine;

///<summary>
/// Handles player animator states
///</summary>
public class PlayerAnimationHandler : MonoBehaviour
{
    ///<summary> Normal player states animator </summary>
    public Animator normalAnim;

    ///<summary> Normal (base) sprite</summary>
    public GameObject normalSprite;

    ///<summary> Scared player state animator </summary>
    public Animator scaredAnim;

    ///<summary> Scared player sprite </summary>
    public GameObject scaredSprite;

    ///<summary> Sad player state animator </summary>
    public Animator sadAnim;

    ///<summary> Sad player sprite </summary>
    public GameObject sadSprite;

    ///<summary> Event (animations that do not share with other modes) state animator </summary>
    public Animator eventAnim;

    ///<summary> Event (animations that do not share with other modes) sprite </summary>
    public GameObject eventSprite;

    ///<summary> Player mood </summary>
    protected PlayerMoodHandler PlayerMoodRef;

    ///<summary> Player input </summary>
    protected PlayerInput InputRef;

    ///<summary> Game handler </summary>
    public GameHandler GH;

    /// <summary>
    /// Set only by CheckForSleepy when a tired IDLE starts, and cleared by ResetCheckers; while it
    /// is true, Update advances the yawn timer.
    /// </summary>
    protected bool inTiredIdle;
    /// <summary>
    /// Seconds accumulated from Time.deltaTime. It is zeroed only after a yawn fires, so
    /// ResetCheckers leaves it as it is and a later tired idle continues counting from that value.
    /// </summary>
    protected float tiredYawnCounter;
    /// <summary>
    /// Wait before the first yawn. After each yawn Update replaces it with the yawn clip length
    /// plus a random number of seconds between the two bounds below.
    /// </summary>
    protected float tiredYawnCounterMax = 6.0f;
    /// <summary>
    /// Lower and upper bounds, in seconds, passed to Random.Range for the extra wait; with float
    /// arguments either end can be returned.
    /// </summary>
    protected float tiredYawnCounterMaxMin = 7.0f;
    protected float tiredYawnCounterMaxMax = 15.0f;

    /// <summary>
    /// Hunger counterpart of inTiredIdle: set by CheckForHunger for a hungry IDLE and cleared by
    /// ResetCheckers.
    /// </summary>
    protected bool inHungryIdle;
    protected float hungryGrowlCounter;
    /// <summary>
    /// The first growl comes after 2 seconds of hungry idle; each later growl waits the growl clip
    /// length plus 7 to 15 seconds.
    /// </summary>
    protected float hungryGrowlCounterMax = 2.0f;
    protected float hungryGrowlCounterMaxMin = 7.0f;
    protected float hungryGrowlCounterMaxMax = 15.0f;

    /// <summary>The player character's current direction the player is facing</summary>
    public myNamespace.PlayerDirection currentDirection = myNamespace.PlayerDirection.UP;

    ///<summary> Flag type to check to continue the start setup within the animation handler</summary>
    public bool initDone;

    /// <summary>
    /// Finds the four child sprites by exact name and takes each one's Animator, overwriting
    /// whatever the public fields held before. A missing child makes FindChild return null, and the
    /// .gameObject access then throws. Awake runs before Start, so the animators are ready by the
    /// time Start or SetAnimation uses them.
    /// </summary>
    private void Awake()
    {
        normalSprite = transform.FindChild("NormalSprite").gameObject;
        normalAnim = normalSprite.GetComponent<Animator>();
        scaredSprite = transform.FindChild("ScaredSprite").gameObject;
        scaredAnim = scaredSprite.GetComponent<Animator>();
        sadSprite = transform.FindChild("SadSprite").gameObject;
        sadAnim = sadSprite.GetComponent<Animator>();
        eventSprite = transform.FindChild("EventSprite").gameObject;
        eventAnim = eventSprite.GetComponent<Animator>();

        // Both references come from this same GameObject. InputRef must be present for the sofa
        // and alternate-ending methods further down.
        PlayerMoodRef = GetComponent<PlayerMoodHandler>();
        InputRef = GetComponent<PlayerInput>();
    }

    /// <summary>
    /// Sets the starting facing: LEFT when the current ending is BE_ALT_END, otherwise UP. GH is
    /// read here without any lookup, so it must already be assigned when Start runs.
    /// </summary>
    private void Start()
    {
        if (GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.BE_ALT_END)
        {
            SetLeftDirection();
        }
        else
        {
            SetUpDirection();
        }

        // Set last, so a true value means the starting rotation is already applied.
        initDone = true;
    }

    ///<summary> Main controller of player animation handler. Checks what mood player is in and sets it to a specific state. Can also be used to set event animations as well</summary>
    public void SetAnimation(myNamespace.AnimState_Normal nState = myNamespace.AnimState_Normal.NONE,
        myNamespace.AnimState_Scared scaredState = myNamespace.AnimState_Scared.NONE,
        myNamespace.AnimState_Sad sadState = myNamespace.AnimState_Sad.NONE,
        myNamespace.AnimState_Event eventState = myNamespace.AnimState_Event.NONE)
    {
        //Set checkers
        bool theyScare = GH.PlayerHandlerRef.GetScared();
        // Both flags are read before anything is reset. When both are true, scared wins because
        // its branch is tested before the sad one.
        bool theySad = GH.PlayerHandlerRef.GetSad();

        //Make sure everything is is a base state
        ResetCheckers();
        // ResetCheckers stops any running yawn or growl timer. A tired or hungry idle resumes
        // timing only if CheckForSleepy or CheckForHunger sets its flag again during this call.
        ResetSpritePositions();

        // The tired-needs sound is stopped on every call, whichever sprite ends up active.
        GH.SoundRef.SFXRef.StopNeedsTired();

        //Normal mood
        if (eventState == myNamespace.AnimState_Event.NONE)
        {
            // Any eventState other than NONE skips the mood checks entirely, so event animations
            // take priority over mood. On every path exactly one of the four sprites is left
            // active.
            if (!theyScare && !theySad)
            {
                // Each branch activates its sprite before resetting triggers, because the
                // Reset*Triggers methods do nothing unless the animator isActiveAndEnabled. If the
                // order were reversed, a sprite that had just been activated would keep its stale
                // triggers.
                normalSprite.SetActive(true);
                scaredSprite.SetActive(false);
                sadSprite.SetActive(false);
                eventSprite.SetActive(false);
                ResetNormalTriggers();
                SetNormalAnim(nState);
            }
            //Scared mood
            else if (theyScare)
            {
                // For a player flagged both scared and sad, only the scared sprite and scaredState
                // are used; sadState is ignored.
                normalSprite.SetActive(false);
                scaredSprite.SetActive(true);
                sadSprite.SetActive(false);
                eventSprite.SetActive(false);
                ResetScaredTriggers();
                SetScaredAnim(scaredState);
            }
            //Sad mood
            else if (!theyScare && theySad)
            {
                // Reaching this branch means theyScare is false and theySad is true, so its
                // condition always holds here. Example: theyScare false and theySad true shows the
                // sad sprite and plays sadState.
                normalSprite.SetActive(false);
                scaredSprite.SetActive(false);
                sadSprite.SetActive(true);
                eventSprite.SetActive(false);
                ResetSadTriggers();
                SetSadAnim(sadState);
            }
        }
        else //Event states
        {
            // The event sprite plays regardless of the scared or sad flags; nState, scaredState
            // and sadState are ignored on this path.
            normalSprite.SetActive(false);
            scaredSprite.SetActive(false);
            sadSprite.SetActive(false);
            eventSprite.SetActive(true);
            ResetEventTriggers();
            SetEventAnim(eventState);
        }
    }

    //Set scared state anims
    protected void SetScaredAnim(myNamespace.AnimState_Scared state = myNamespace.AnimState_Scared.NONE)
    {
        // NONE, and any value without a case, fires no trigger. The animator is left wherever it
        // was after its triggers were reset.
        switch (state)
        {
            case myNamespace.AnimState_Scared.IDLE:
                scaredAnim.SetTrigger("Idle");
                break;
            case myNamespace.AnimState_Scared.WALK:
                scaredAnim.SetTrigger("Walk");
                break;
            case myNamespace.AnimState_Scared.BACK_AWAY:
                scaredAnim.SetTrigger("BackAway");
                break;
        }
    }

    //Set sad state anims
    protected void SetSadAnim(myNamespace.AnimState_Sad state = myNamespace.AnimState_Sad.NONE)
    {
        // Only IDLE and WALK have triggers; any other value changes nothing.
        switch (state)
        {
            case myNamespace.AnimState_Sad.IDLE:
                sadAnim.SetTrigger("Idle");
                break;
            case myNamespace.AnimState_Sad.WALK:
                sadAnim.SetTrigger("Walk");
                break;
        }
    }

    //Set event state anims
    protected void SetEventAnim(myNamespace.AnimState_Event state = myNamespace.AnimState_Event.NONE)
    {
        // SetAnimation reaches this method only with a non-NONE eventState, but NONE or an
        // unlisted value falls to default and does nothing. Each case maps one enum value to one
        // trigger name. That name must exist in the event sprite's controller, and every name here
        // is also cleared in ResetEventTriggers.
        switch (state)
        {
            default: break;
            case myNamespace.AnimState_Event.FALL_BED:
                eventAnim.SetTrigger("FallBed");
                break;
            case myNamespace.AnimState_Event.KILL_SPIDER:
                eventAnim.SetTrigger("KillSpider");
                break;
            case myNamespace.AnimState_Event.KILL_SPIDER_DO_KILL:
                eventAnim.SetTrigger("KillSpider_DoKill");
                break;
            case myNamespace.AnimState_Event.WAKE_PANIC_DEMO:
                eventAnim.SetTrigger("WakePanic_Demo");
                break;
            case myNamespace.AnimState_Event.SLEEP_N:
                eventAnim.SetTrigger("Sleep_N");
                break;
            case myNamespace.AnimState_Event.DROP_PLATE:
                eventAnim.SetTrigger("DropPlate");
                break;
            case myNamespace.AnimState_Event.CLEAN_PLATE:
                eventAnim.SetTrigger("CleanPlate");
                break;
            case myNamespace.AnimState_Event.HOT_SHOWER_SEV_TWO:
                eventAnim.SetTrigger("HotShowerSevTwo");
                break;
            case myNamespace.AnimState_Event.HOT_SHOWER_SEV_THREE:
                eventAnim.SetTrigger("HotShowerSevThree");
                break;
            case myNamespace.AnimState_Event.SAD_LEAVE_SHOWER:
                eventAnim.SetTrigger("SadShowerLeave");
                break;
            case myNamespace.AnimState_Event.STAND_UP_LEAVE_SHOWER:
                eventAnim.SetTrigger("ShowerStandUpLeave");
                break;
            case myNamespace.AnimState_Event.RM_START_IDLE:
                eventAnim.SetTrigger("RM_StartIdle");
                break;
            case myNamespace.AnimState_Event.RM_START_SEQ:
                eventAnim.SetTrigger("RM_StartSeq");
                break;
            case myNamespace.AnimState_Event.RM_THROW_UP:
                eventAnim.SetTrigger("RM_ThrowUp");
                break;
            case myNamespace.AnimState_Event.RM_TAKE_PILL:
                eventAnim.SetTrigger("RM_TakePill");
                break;
            case myNamespace.AnimState_Event.RM_USE_BATHTUB_BE:
                eventAnim.SetTrigger("RM_UseBathtub");
                break;
            case myNamespace.AnimState_Event.RM_GET_IN_BATHTUB_BE:
                eventAnim.SetTrigger("RM_GetInBathtub");
                break;
            case myNamespace.AnimState_Event.RM_TAKE_OVERDOSE_BE:
                eventAnim.SetTrigger("RM_TakeOverdose");
                break;
        }
    }

    //Set neutral state anims
    protected void SetNormalAnim(myNamespace.AnimState_Normal state = myNamespace.AnimState_Normal.NONE)
    {
        // Skipped entirely while the normal animator is inactive or disabled, so calling it while
        // another sprite is shown has no effect.
        if (normalAnim.isActiveAndEnabled)
        {
            switch (state)
            {
                case myNamespace.AnimState_Normal.IDLE:
                    // The BE variant takes precedence when the BE_REALITY ending has its letter
                    // opened, or when forced sleep effects are active. In that case neither the
                    // sleepy nor the hunger check runs, so no yawn or growl timer starts.
                    if (((GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.BE_REALITY) && (GH.EndingHandlerRef.hasOpenedLetter == true)) || GH.MentalFortitudeHandlerRef.GetForcedSleepEffectsActive())
                    {
                        normalAnim.SetTrigger("Idle_BE");
                    }
                    else if (((!CheckForSleepy(state)) && (!CheckForHunger(state))))
                    {
                        // CheckForSleepy and CheckForHunger fire their own triggers when they
                        // return true, so Idle_N fires only when neither applies. Because &&
                        // short-circuits, an exhausted and starved player gets only Idle_T:
                        // CheckForHunger is never called and inHungryIdle stays false.
                        normalAnim.SetTrigger("Idle_N");
                    }
                    break;
                case myNamespace.AnimState_Normal.WALK:
                    if (((GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.BE_REALITY) && (GH.EndingHandlerRef.hasOpenedLetter == true)) || GH.MentalFortitudeHandlerRef.GetForcedSleepEffectsActive())
                    {
                        normalAnim.SetTrigger("Walk_BE");
                    }
                    else if (((!CheckForSleepy(state)) && (!CheckForHunger(state))))
                    {
                        // Same order as IDLE: Walk_T first, then Walk_H, then Walk_N. Walking sets
                        // no idle flag, so Update starts no timer.
                        normalAnim.SetTrigger("Walk_N");
                    }
                    break;
                // The cases from here on each fire a single trigger, with no BE, tired or hungry
                // variants.
                case myNamespace.AnimState_Normal.TEXT_TREE_IDLE:
                    normalAnim.SetTrigger("GoToTT_Idle");
                    break;
                case myNamespace.AnimState_Normal.RESUME_FROM_TEXT_TREE:
                    normalAnim.SetTrigger("ResumeFromTT");
                    break;
                case myNamespace.AnimState_Normal.USE_COMPUTER:
                    normalAnim.SetTrigger("UseComp_N");
                    break;
                case myNamespace.AnimState_Normal.COMPUTER_CHAT_IDLE:
                    normalAnim.SetTrigger("CompChat");
                    break;
                case myNamespace.AnimState_Normal.COMPUTER_GAME_IDLE:
                    normalAnim.SetTrigger("CompGame");
                    break;
                case myNamespace.AnimState_Normal.COMPUTER_STARE_IDLE:
                    normalAnim.SetTrigger("CompStareIdle");
                    break;
                case myNamespace.AnimState_Normal.EXIT_COMPUTER:
                    normalAnim.SetTrigger("ExitComp_N");
                    break;
                case myNamespace.AnimState_Normal.COMPUTER_MIDDLE:
                    normalAnim.SetTrigger("CompMiddle");
                    break;
                case myNamespace.AnimState_Normal.BED_SLEEP:
                    normalAnim.SetTrigger("Bed_N");
                    break;
                case myNamespace.AnimState_Normal.BED_MIDDLE:
                    normalAnim.SetTrigger("BedMiddle");
                    break;
                case myNamespace.AnimState_Normal.BED_FALL_ASLEEP:
                    normalAnim.SetTrigger("Bed_FallAsleep");
                    break;
                case myNamespace.AnimState_Normal.BED_LEAVE:
                    normalAnim.SetTrigger("Bed_Leave");
                    break;
                case myNamespace.AnimState_Normal.BED_WAKE:
                    normalAnim.SetTrigger("Bed_WakeUp");
                    break;
                case myNamespace.AnimState_Normal.USE_TV:
                    normalAnim.SetTrigger("WatchTV");
                    // WatchTV_State is set right after the trigger, so the variant depends on
                    // theme and exhaustion at the moment of this call.
                    UpdateWatchTVState();
                    break;
                case myNamespace.AnimState_Normal.EXIT_TV:
                    normalAnim.SetTrigger("WatchTV_Exit");
                    break;
                case myNamespace.AnimState_Normal.USE_SOFA_NAP:
                    normalAnim.SetTrigger("SofaNapEnter");
                    break;
                case myNamespace.AnimState_Normal.FALL_ASLEEP_SOFA_NAP:
                    normalAnim.SetTrigger("SofaNapFallAsleep");
                    break;
                case myNamespace.AnimState_Normal.EXIT_SOFA_NAP:
                    normalAnim.SetTrigger("SofaNapExit");
                    break;
                case myNamespace.AnimState_Normal.USE_COUNTER:
                    normalAnim.SetTrigger("PrepareFood_N");
                    break;
                case myNamespace.AnimState_Normal.CARRY_FOOD:
                    normalAnim.SetTrigger("CarryFood");
                    break;
                case myNamespace.AnimState_Normal.USE_TABLE:
                    normalAnim.SetTrigger("EatFood_N");
                    break;
                case myNamespace.AnimState_Normal.EXIT_TABLE:
                    normalAnim.SetTrigger("ExitEat");
                    break;
                case myNamespace.AnimState_Normal.USE_SHOWER:
                    normalAnim.SetTrigger("UseShower_N");
                    break;
                case myNamespace.AnimState_Normal.SHOWER_MIDDLE:
                    normalAnim.SetTrigger("ShowerMiddle");
                    break;
                case myNamespace.AnimState_Normal.EXIT_SHOWER:
                    normalAnim.SetTrigger("ExitShower");
                    break;
                case myNamespace.AnimState_Normal.USE_TOILET:
                    normalAnim.SetTrigger("ToiletUse_N");
                    break;
                case myNamespace.AnimState_Normal.EXIT_TOILET:
                    normalAnim.SetTrigger("ToiletExit_N");
                    break;
                case myNamespace.AnimState_Normal.USE_WASH_HANDS:
                    normalAnim.SetTrigger("WashHandsEnter");
                    break;
                case myNamespace.AnimState_Normal.EXIT_WASH_HANDS:
                    normalAnim.SetTrigger("WashHandsExit");
                    break;
                case myNamespace.AnimState_Normal.USE_BRUSH_TEETH:
                    normalAnim.SetTrigger("BrushTeeth_Use");
                    break;
                case myNamespace.AnimState_Normal.EXIT_BRUSH_TEETH:
                    normalAnim.SetTrigger("BrushTeeth_Exit");
                    break;
                case myNamespace.AnimState_Normal.GO_TO_SEV_BRUSH_TEETH:
                    normalAnim.SetTrigger("BrushTeeth_GoToSev");
                    break;
                case myNamespace.AnimState_Normal.CLEAN_TABLE:
                    normalAnim.SetTrigger("CleanTable");
                    break;
                case myNamespace.AnimState_Normal.CLEAN_COUNTER:
                    normalAnim.SetTrigger("CleanCounter");
                    break;
                case myNamespace.AnimState_Normal.WASH_DISHES:
                    normalAnim.SetTrigger("WashDishes");
                    break;
                case myNamespace.AnimState_Normal.USE_PHONE:
                    normalAnim.SetTrigger("UsePhone");
                    break;
                case myNamespace.AnimState_Normal.PHONE_IDLE_SAD:
                    normalAnim.SetTrigger("PhoneIdleSad");
                    break;
                case myNamespace.AnimState_Normal.EXIT_PHONE:
                    normalAnim.SetTrigger("ExitPhone");
                    break;
                case myNamespace.AnimState_Normal.GE_OPEN_DOOR:
                    normalAnim.SetTrigger("GE_OpenDoor");
                    break;
                case myNamespace.AnimState_Normal.BE_OPEN_LETTER:
                    normalAnim.SetTrigger("BE_PickUpLetter");
                    break;
                case myNamespace.AnimState_Normal.BE_IDLE:
                    normalAnim.SetTrigger("BE_Idle");
                    break;
                case myNamespace.AnimState_Normal.BE_IDLE_INPUT:
                    normalAnim.SetTrigger("BE_IdleInput");
                    break;
                case myNamespace.AnimState_Normal.BE_OPEN_DOOR:
                    // Facing is forced to DOWN before the door trigger. SetDownDirection rotates
                    // this transform, so the player's orientation changes together with the
                    // animation.
                    SetDownDirection();
                    normalAnim.SetTrigger("BE_OpenDoor");
                    break;
                case myNamespace.AnimState_Normal.CONTINUE:
                    normalAnim.SetTrigger("Continue");
                    break;

            }
        }
    }

    //Check for sleepiness
    protected bool CheckForSleepy(myNamespace.AnimState_Normal state)
    {
        // Returns true whenever the player is exhausted, whatever the state, but fires Idle_T or
        // Walk_T only for IDLE or WALK. IDLE also sets inTiredIdle, so Update starts counting
        // toward a yawn.
        if (GH.StatRef.GetIsExhausted())
        {
            if (state == myNamespace.AnimState_Normal.IDLE)
            {
                inTiredIdle = true;
                normalAnim.SetTrigger("Idle_T");
            }
            else if (state == myNamespace.AnimState_Normal.WALK)
            {
                normalAnim.SetTrigger("Walk_T");
            }

            return true; 
        }

        return false;
    }

    //Check for hunger
    protected bool CheckForHunger(myNamespace.AnimState_Normal state)
    {
        // Mirrors CheckForSleepy for starvation, and IDLE sets inHungryIdle so Update counts
        // toward a growl. SetNormalAnim only reaches this check after CheckForSleepy has returned
        // false.
        if (GH.StatRef.GetIsStarved())
        {
            if (state == myNamespace.AnimState_Normal.IDLE)
            {
                inHungryIdle = true;
                normalAnim.SetTrigger("Idle_H");
            }
            else if (state == myNamespace.AnimState_Normal.WALK)
            {
                normalAnim.SetTrigger("Walk_H");
            }

            return true;
        }

        return false;
    }

    ///<summary>Sets food type index for anim variable that is used for the entire gut-eating animation</summary>
    public void SetTypeOfFoodIndex(int index)
    {
        normalAnim.SetInteger("TypeOfFood", index);
    }

    ///<summary>Sets integer for brush teeth anim variable to determine which idle to be in during animation</summary>
    public void SetBrushTeethIdleState(int index)
    {
        normalAnim.SetInteger("BrushTeeth_State", index);
    }

    /// <summary>
    /// Runs every frame. Each flagged idle adds Time.deltaTime to its counter; once the counter
    /// reaches its limit, the idle trigger is swapped for the one-shot variant and a new limit is
    /// drawn.
    /// </summary>
    public void Update()
    {
        //Check to see if it's time for idle anim to yawn
        if (inTiredIdle)
        {
            tiredYawnCounter += Time.deltaTime;

            if (tiredYawnCounter >= tiredYawnCounterMax)
            {
                // Idle_T is cleared first, so an idle trigger that is still pending cannot compete
                // with the yawn on the same animator.
                normalAnim.ResetTrigger("Idle_T");
                normalAnim.SetTrigger("IdleYawn_T");

                //Get length of idle to reset counter, done to be less random and make trigger less spammable
                AnimationClip clip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Tired/IdleYawn_T") as AnimationClip;
                // The clip is loaded on every yawn. It must exist at this path under a Resources
                // folder, otherwise clip is null and clip.length throws. Example: a 2.5 s clip and
                // a random draw of 10 give a 12.5 s wait before the next yawn.
                tiredYawnCounterMax = clip.length + Random.Range(tiredYawnCounterMaxMin, tiredYawnCounterMaxMax);
                // Zeroing the counter after drawing the new limit measures the next wait from this
                // yawn.
                tiredYawnCounter = 0.0f;
            }
        }

        //Check to see if it's time for idle anim to growl
        if (inHungryIdle)
        {
            hungryGrowlCounter += Time.deltaTime;

            if (hungryGrowlCounter >= hungryGrowlCounterMax)
            {
                // Idle_H is cleared before the growl trigger for the same reason Idle_T is cleared
                // before the yawn.
                normalAnim.ResetTrigger("Idle_H");
                normalAnim.SetTrigger("IdleGrowl_H");

                //Get length of idle to reset counter, done to be less random and make trigger less spammable
                AnimationClip clip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Interactions/Hungry/IdleGrowl_H") as AnimationClip;
                // Same scheme as the yawn. Example: a 1.5 s growl clip and a draw of 8 put the
                // next growl 9.5 s away; the clip must exist at this Resources path or clip.length
                // throws.
                hungryGrowlCounterMax = clip.length + Random.Range(hungryGrowlCounterMaxMin, hungryGrowlCounterMaxMax);
                hungryGrowlCounter = 0.0f;
            }
        }
    }

    /// <summary>
    /// Clears both idle flags so Update stops counting; both counters keep their accumulated
    /// values.
    /// </summary>
    public void ResetCheckers()
    {
        inTiredIdle = false;
        inHungryIdle = false;
    }

    ///<summary>Sets sprite positions to player's position. Called when transitioning between states</summary>
    public void ResetSpritePositions()
    {
        // Snaps the three mood sprites back onto the root's position, dropping any offset they had
        // from it.
        normalSprite.transform.position = transform.position;
        scaredSprite.transform.position = transform.position;
        sadSprite.transform.position = transform.position;
    }

    ///<summary>Resets all triggers in normal anim. Called when transitioning between states</summary>
    public void ResetNormalTriggers()
    {
        // Does nothing while the normal animator is inactive. Clearing pending triggers stops one
        // queued by an earlier request from firing after the new one.
        if (normalAnim.isActiveAndEnabled)
        {
            normalAnim.ResetTrigger("Walk_N");
            normalAnim.ResetTrigger("Idle_N");
            normalAnim.ResetTrigger("GoToTT_Idle");
            normalAnim.ResetTrigger("ResumeFromTT");
            normalAnim.ResetTrigger("Walk_T");
            normalAnim.ResetTrigger("Idle_T");
            normalAnim.ResetTrigger("IdleYawn_T");
            normalAnim.ResetTrigger("Walk_H");
            normalAnim.ResetTrigger("Idle_H");
            normalAnim.ResetTrigger("IdleGrowl_H");
            normalAnim.ResetTrigger("UseComp_N");
            normalAnim.ResetTrigger("CompGame");
            normalAnim.ResetTrigger("CompChat");
            normalAnim.ResetTrigger("CompStareIdle");
            normalAnim.ResetTrigger("Bed_N");
            normalAnim.ResetTrigger("Bed_WakeUp");
            normalAnim.ResetTrigger("Bed_FallAsleep");
            normalAnim.ResetTrigger("Bed_Leave");
            normalAnim.ResetTrigger("UseShower_N");
            normalAnim.ResetTrigger("ExitShower");
            normalAnim.ResetTrigger("CleanTable");
            normalAnim.ResetTrigger("CleanCounter");
            normalAnim.ResetTrigger("PrepareFood_N");
            normalAnim.ResetTrigger("CarryFood");
            normalAnim.ResetTrigger("WashDishes");
            normalAnim.ResetTrigger("UsePhone");
            normalAnim.ResetTrigger("PhoneIdleSad");
            normalAnim.ResetTrigger("ExitPhone");
            normalAnim.ResetTrigger("ShowerMiddle");
            normalAnim.ResetTrigger("CompMiddle");
            normalAnim.ResetTrigger("BedMiddle");
            normalAnim.ResetTrigger("Continue");
            normalAnim.ResetTrigger("WatchTV");
            normalAnim.ResetTrigger("WatchTV_Exit");
            normalAnim.ResetTrigger("SofaNapEnter");
            normalAnim.ResetTrigger("SofaNapExit");
            normalAnim.ResetTrigger("SofaNapFallAsleep");
            normalAnim.ResetTrigger("ToiletUse_N");
            normalAnim.ResetTrigger("ToiletExit_N");
            normalAnim.ResetTrigger("WashHandsEnter");
            normalAnim.ResetTrigger("WashHandsExit");
            normalAnim.ResetTrigger("BrushTeeth_Use");
            normalAnim.ResetTrigger("BrushTeeth_Exit");
            normalAnim.ResetTrigger("GE_OpenDoor");
            normalAnim.ResetTrigger("BE_PickUpLetter");
            normalAnim.ResetTrigger("BE_Idle");
            normalAnim.ResetTrigger("BE_IdleInput");
            normalAnim.ResetTrigger("BE_OpenDoor");
            normalAnim.ResetTrigger("Walk_BE");
            normalAnim.ResetTrigger("Idle_BE");

        }
    }

    ///<summary>Resets all triggers in scared anim. Called when transitioning between states</summary>
    public void ResetScaredTriggers()
    {
        // Clears all three triggers that SetScaredAnim can fire.
        if (scaredAnim.isActiveAndEnabled)
        {
            scaredAnim.ResetTrigger("Idle");
            scaredAnim.ResetTrigger("Walk");
            scaredAnim.ResetTrigger("BackAway");
        }
    }
    
    ///<summary>Resets all triggers in sad anim. Called when transitioning between states</summary>
    public void ResetSadTriggers()
    {
        // Clears both triggers that SetSadAnim can fire.
        if (sadAnim.isActiveAndEnabled)
        {
            sadAnim.ResetTrigger("Idle");
            sadAnim.ResetTrigger("Walk");
        }
    }

    ///<summary>Resets all triggers in event anim. Called when transitioning between states</summary>
    public void ResetEventTriggers()
    {
        // Clears every trigger name that SetEventAnim can fire, so an event queued earlier cannot
        // replay when the event sprite is shown again.
        if (eventAnim.isActiveAndEnabled)
        {
            eventAnim.ResetTrigger("KillSpider");
            eventAnim.ResetTrigger("KillSpider_DoKill");
            eventAnim.ResetTrigger("FallBed");
            eventAnim.ResetTrigger("Sleep_N");
            eventAnim.ResetTrigger("WakePanic_Demo");
            eventAnim.ResetTrigger("DropPlate");
            eventAnim.ResetTrigger("CleanPlate");
            eventAnim.ResetTrigger("HotShowerSevTwo");
            eventAnim.ResetTrigger("HotShowerSevThree");
            eventAnim.ResetTrigger("SadShowerLeave");
            eventAnim.ResetTrigger("ShowerStandUpLeave");
            eventAnim.ResetTrigger("RM_StartIdle");
            eventAnim.ResetTrigger("RM_StartSeq");
            eventAnim.ResetTrigger("RM_ThrowUp");
            eventAnim.ResetTrigger("RM_TakePill");
            eventAnim.ResetTrigger("RM_UseBathtub");
            eventAnim.ResetTrigger("RM_GetInBathtub");
            eventAnim.ResetTrigger("RM_TakeOverdose");
        }

    }

    //Sets the direction the player should be facing in animation states (Place Holder)
    public void SetDirection()
    {
        // Starts from the current Euler angles, so x and y are kept and only z is replaced.
        Vector3 modRotation = transform.rotation.eulerAngles;
	    
        // Directions map to z in 45 degree steps: NONE and DOWN 0, RIGHT_DOWN 45, RIGHT 90, UP_RIGHT
        // 135, UP 180, LEFT_UP 225, LEFT 270, DOWN_LEFT 315.
        if(currentDirection == myNamespace.PlayerDirection.NONE || currentDirection == myNamespace.PlayerDirection.DOWN)
	    {
		    modRotation.z = 0.0f;
	    }
	    else if (currentDirection == myNamespace.PlayerDirection.DOWN_LEFT)
	    {
		    modRotation.z = 315.0f;
	    }
	    else if (currentDirection == myNamespace.PlayerDirection.LEFT)
	    {
		    modRotation.z = 270.0f;
	    }
	    else if (currentDirection == myNamespace.PlayerDirection.LEFT_UP)
	    {
		    modRotation.z = 225.0f;
	    }
	    else if (currentDirection == myNamespace.PlayerDirection.UP)
	    {
		    modRotation.z = 180.0f;
	    }
	    else if (currentDirection == myNamespace.PlayerDirection.UP_RIGHT)
	    {
		    modRotation.z = 135.0f;
	    }
	    else if (currentDirection == myNamespace.PlayerDirection.RIGHT)
	    {
		    modRotation.z = 90.0f;
	    }
	    else if (currentDirection == myNamespace.PlayerDirection.RIGHT_DOWN)
	    {
		    modRotation.z = 45.0f;
	    }
	
	    // A currentDirection with no matching branch leaves z unchanged. Example: UP sets z to
	    // 180, half a turn from the DOWN orientation.
	    transform.rotation = Quaternion.Euler(modRotation);
    }
    
    /// <summary>
    /// Each Set*Direction method stores the enum and applies it at once, keeping currentDirection
    /// and the transform's z rotation in step.
    /// </summary>
    public void SetDownDirection()
    {
	    currentDirection = myNamespace.PlayerDirection.DOWN;
	    SetDirection();
    }
    public void SetRightDirection()
    {
	    currentDirection = myNamespace.PlayerDirection.RIGHT;
	    SetDirection();
    }

    public void SetLeftDirection()
    {
        currentDirection = myNamespace.PlayerDirection.LEFT;
        SetDirection();
    }

    public void SetUpDirection()
    {
        currentDirection = myNamespace.PlayerDirection.UP;
        SetDirection();
    }

    ///<summary>Sets movable items in Sofa 8 volume to being tucked away</summary>
    public void SofaNap_MovedItems()
    {
        // Does nothing without a current interaction volume. When one is set, it must carry a
        // SofaVolume component, or GetComponent returns null and the call throws.
        if (InputRef.interactionVolume != null)
        {
            InputRef.interactionVolume.GetComponent<SofaVolume>().MovedSofaItems();
        }
    }

    ///<summary>Sets movable items in Sofa 8 volume back to normal pos</summary>
    public void SofaNap_NormalItems()
    {
        // Counterpart of SofaNap_MovedItems, with the same null guard and the same SofaVolume
        // requirement.
        if (InputRef.interactionVolume != null)
        {
            InputRef.interactionVolume.GetComponent<SofaVolume>().NormalSofaItems();
        }
    }

    ///<summary>Triggers bool for Text tree idle anim (determines idle to play when in TT)</summary>
    public void SetTextTreeIsActive(bool active)
    {
        // The bool is written to the normal and event animators only while each is active and
        // enabled; an animator that is inactive at that moment is not updated.
        if (normalAnim.isActiveAndEnabled)
        {
            normalAnim.SetBool("TextTreeIsActive", active);
        }

        if (eventAnim.isActiveAndEnabled)
        {
            eventAnim.SetBool("TextTreeIsActive", active);
        }
    }

    ///<summary>Updates watch TV state (needs to be looped because blend trees dont work well with dictionaries).</summary>
    public void UpdateWatchTVState()
    {
        // WatchTV_State is 1 whenever the player is exhausted, in any theme. Otherwise it is 2 in
        // the REALITY theme and 0 in any other theme. Example: REALITY and not exhausted gives 2.
        if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
        {
            if (GH.StatRef.GetIsExhausted())
            {
                normalAnim.SetInteger("WatchTV_State", 1);
            }
            else
            {
                normalAnim.SetInteger("WatchTV_State", 2);  //For laugh at joke state
            }

        }
        else
        {
            if (GH.StatRef.GetIsExhausted())
            {
                normalAnim.SetInteger("WatchTV_State", 1);
            }
            else
            {
                normalAnim.SetInteger("WatchTV_State", 0);
            }
        }
    }

    ///<summary>BE FUNCTION, needed to set number of inputs head shake is called (loop/trigger)</summary>
    public void BE_SetNumOfInputs(int num)
    {
        // Written with no active check, unlike the text-tree bool.
        normalAnim.SetInteger("BE_NumOfInputs", num);
    }

    public void PlayFootstepSFX()
    {
        GH.SoundRef.SFXRef.PlayRandomFootstep();
    }

    /// <summary>
    /// Forwards to InputRef first, then tells the sound handler that the character's input has
    /// ended.
    /// </summary>
    public void BE_AltEndStartWalking()
    {
        InputRef.BE_AltEndStartWalking();
        GH.SoundRef.BE_CharInputEnded();
    }

    public void BE_AltEndStoppedShaking()
    {
        // Only forwards to InputRef; no sound call is made here.
        InputRef.BE_AltEndStoppedShaking();
    }

    public void BE_AltEndStartShaking()
    {
        // Only notifies the sound handler; no input state changes here.
        GH.SoundRef.BE_CharInputGiven();
    }

    public void BE_AltEndOpenDoor()
    {
        // The explicit cast throws InvalidCastException unless the current room script is a
        // Hallway, so this method must only be called while the hallway is the current room.
        Hallway hallwayScrpt = (Hallway)GH.CurrentRoomScript;
        hallwayScrpt.OpenFrontDoor();
    }
}
