using UnityEngine;
using myNamespace;

/// <summary>
/// Base for room areas: takes the player into a menu, moves them to a spot, and starts helper
/// dialogue after a pause.
/// </summary>
public class BaseVolume : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Whether the volume's per-frame logic runs
    /// </summary>
    public bool doUpdate;
    public GameObject playerRef;    //The Object of the player
    public PlayerAnimationHandler PAH;  //The Playeranimationhandler
    public PlayerInput PI;  //the Playerinput
    public bool taggedForRemoval;

    /// <summary>
    /// Reset on leave; not counted up in this class.
    /// </summary>
    protected float returnInputCounter; //base for the return counter
    protected float returnInputCounterMax = 5f; //maximum of the return counter
    protected int timeIncrease;//How much time should pass in this volume
    protected float hourModifierMin;//how many hours at minimum
    /// <summary>
    /// Random.Range on floats excludes the max, so after flooring hours are 0..1 and minutes 0..60.
    /// </summary>
    protected float hourModifierMax = 2;//how many hours at most
    protected float minuteModifierMin;//how many minutes at least
    protected float minuteModifierMax = 61;//how many minutes at most
    protected bool wasInterruptedSave; //Was Interrupted by call etc. Save state for LeaveVolumeFinal()
    /// <summary>
    /// Cleared only by LeaveVolumeFinal, which then calls SetNormalTime.
    /// </summary>
    protected bool ResetTimeAfterFinish;//For late night activity. Only canceling it will reset the time
    
    #region ReferencesAndSelections
    protected GameHandler GH;   //Reference to the GH
    protected InteractionType chosenIntType;
    #endregion
    #region NarrationHolder
    public InteractionMenu InteractionMenuRef;  //Reference to the InteractionMenu Script
    public GameObject enterCoord; //coordinate on which you should spawn when pressing any button
    public GameObject exitCoord; //coordinate on which you should spawn when you leave the scene
    public GameObject narrationHolderCoord; //Coordinate where the narration balloon should be
        #endregion

    #region First Time
    public bool enteredFromMainMenu;
    protected float textTreeCounter;
    protected float textTreeCounterMax = 4f;
    protected bool hasCheckedTextTree;
    protected bool checkForNarrationOnSelection = true;
    protected bool ttOverridesNH;
    protected bool shouldCheckTextTree = true;
    protected bool gotTextTree;
    public Transform textTreeCoord;
    protected bool gotSpider;
    #endregion
    #endregion
    #region Generall Setup
    public virtual void Awake()
    {
        // Needs an object named "GameHandler" in the scene when this wakes; otherwise GH stays
        // unset.
        GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
    }

    public virtual void Start()
    {
        
    }   
    #endregion
    #region Enter and Exit
    /// <summary>
    /// When entering this volume
    /// </summary>
    /// <param name="col">The Player</param>
    public virtual void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {

            // Latest volume entered wins; OnTriggerStay2D keeps re-claiming it each frame while
            // overlapped.
            col.GetComponent<PlayerInput>().interactionVolume = gameObject;

			if (!GH.hasSeenInteractTutorial)
			{
				col.GetComponent<PlayerTutorialChecker>().UpdateTutorials (gameObject);
			}
        }
    }
    /// <summary>
    /// When leaving this volume
    /// </summary>
    /// <param name="col">The Player</param>
    public virtual void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            PlayerInput piRef = col.GetComponent<PlayerInput>();
            // While the menu is open the reference is kept and only tagged, so ExitedMenu can drop
            // it once the menu closes.
            if (piRef.interactionVolume == gameObject && !piRef.isInInteractionMenu)
            {
                col.GetComponent<PlayerInput>().interactionVolume = null;

                if (!GH.hasSeenInteractTutorial)
				{
					col.GetComponent<PlayerTutorialChecker>().UpdateTutorials (null); 
				}
            }
            else if(piRef.interactionVolume == gameObject)
            {
                taggedForRemoval = true;
                Debug.Log("Tagged for removal");
            }
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "Player")
        {
            col.GetComponent<PlayerInput>().interactionVolume = gameObject;
        }
    }
    #endregion
    #region Choice Selections and Leaving

    /// <summary>
    /// Returns false without changing state when the menu is missing, fading out while taking input
    /// and active, or when forced sleep blocks every volume but "BedVol".
    /// </summary>
    public virtual bool EnteredInteractionMenu(GameObject playerGO)
    {
        //If any reference is not setup properly
        if(InteractionMenuRef == null)
        {
            return false;
        }

        //If the menu is fading out, cannot take any interactions
        if (InteractionMenuRef.isFadingOut && InteractionMenuRef.Selections.canTakeInteraction && InteractionMenuRef.isMenuActive)
        {
            return false;
        }
        if (name != "BedVol" && GH.MentalFortitudeHandlerRef.GetIsForcedSleep())
        {
            return false;
        }

        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
            GH.PlayerHandlerRef.CheckForIncreasingMinutes();
        //Sets up the references
        //Player Done In Case we dont have Game Object References. The References are set on Player


        if (playerGO != null)
        //If our reference exists, use our reference
        { playerRef = playerGO; }
        //Otherwise, seek the reference via GameHandler 
        else if (GH && GH.CurrentRoomScript)
        { playerRef = GH.CurrentRoomScript.player; }

        // Warns whenever no player was passed, even when the room's player was used instead.
        if (playerGO == null)
        {
            Debug.LogWarning("WE DID NOT FIND A PLAYER OBJECT IN THE VOLUME.");
        }

        // If neither a player was passed nor a room script found, playerRef keeps its old value;
        // null here throws.
        PAH = playerRef.GetComponent<PlayerAnimationHandler>();
        PI = playerRef.GetComponent<PlayerInput>();

        //Set important Bools
        PAH.SetAnimation(AnimState_Normal.IDLE, AnimState_Scared.IDLE, AnimState_Sad.IDLE, AnimState_Event.NONE);
        PI.canMove = false;
        PI.canGiveMovementInput = false;
        PI.isInInteractionMenu = true;
        InteractionMenuRef.EnteredMenu();
        
		if (!GH.hasSeenInteractTutorial)
		{
			GH.WrapperRef.GameHUDScript.RemoveInteractTutorial(true);
		}
        return true;

    }
    /// <summary>
    /// After Leaving the Volume. Setting all relevant variables
    /// </summary>
    public void ExitedMenu()
    {
        // PI may be unset if the menu was never entered through this volume.
        CheckForPI();
        PI.isInteracting = false;
        PI.canMove = true;
        PI.canGiveMovementInput = true;
        PI.isInInteractionMenu = false;

        if(taggedForRemoval)
        {
            PI.interactionVolume = null;
            taggedForRemoval = false;
            Debug.Log("Removed Volume Reference due to Tag");
        }

    }
    /// <summary>
    /// Checks if the player made a selection. Based on it does specific actions in a volume
    /// </summary>
    /// <param name="type">Type of interaction</param>
    public virtual void ChoiceSelection(InteractionType type)
    {
        chosenIntType = type;
        GH.WrapperRef.GameHUDScript.DeactivateInteractionMenues(false);
        CheckForPI();
        PI.isInInteractionMenu = false;
        PI.EmptyPressedButtonsList();
        // Starts the text-tree wait in Update; no time skip happens until the player is at the
        // entering coordinate.
        doUpdate = true; // no time skip until arrived at entering coord
        // Collision is off during the activity and turned back on in LeaveVolume.
        PI.TogglePlayerCollision(false);
        PAH.SetDownDirection();

        if (enterCoord != null)
        {
            PAH.transform.position = enterCoord.transform.position;
        }
        else { Debug.LogWarning("No enterCoord has been set in " + name + ". Apply a gameObject coordinate to the enterCoord var in the editor!"); }


        //Narration for this interaction
        if(checkForNarrationOnSelection)
        GH.CheckNarrationOnSelection(type);
    }
    #endregion
    #region Leaving and counter reached


    /// <summary>
    /// After textTreeCounterMax (4) seconds of activity the text tree is checked once;
    /// hasCheckedTextTree stops more checks until LeaveVolume resets it.
    /// </summary>
    public virtual void Update()
    {
        //Only when we do something
        if (doUpdate && shouldCheckTextTree && !hasCheckedTextTree)
        {

            textTreeCounter += Time.deltaTime;
            //After some time, when we didnt get input, we start dialogue that tells us what to do
            if (textTreeCounter >= textTreeCounterMax)
            {
                textTreeCounter = 0f;
                CheckForTextTree();
                hasCheckedTextTree = true;
            }
        }

    }
    /// <summary>
    /// After a while without any input, it automatically takes back its control
    /// </summary>
    public virtual void CounterReached()
    {
        LeaveVolume();
    }
    /// <summary>
    /// Leaving the volume
    /// </summary>
    /// <param name="wasInterrupted">If we leaved the volume earlier for any reason we need to know why</param>
    public virtual void LeaveVolume(bool wasInterrupted = false)
    {
        //Saving Interruption State
        wasInterruptedSave = wasInterrupted;

        // EnteredFromMain checks the flag again and clears it, so the game UI is built only once.
        if (enteredFromMainMenu)
        {
            EnteredFromMain();
        }

        /// FUNCTIONS OVERWRITTEN IN SPECIFIC SUBCLASS ///

        if(!GH.MentalFortitudeHandlerRef.GetIsForcedSleep())
            GH.WrapperRef.GameHUDScript.ActivateInteractionMenues();

        //Back to the standard animation. In some cases you would be walking rigth, eating or other out-of-idle stuff
        //Idle and going back to the exitCoordinate
        if (exitCoord != null) PI.gameObject.transform.position = exitCoord.transform.position;

        //Setting Booleans
        PI.isInteracting = false;
        doUpdate = false;
        shouldCheckTextTree = true;
        gotTextTree = false;
        PI.canMove = true;
        hasCheckedTextTree = false;
        textTreeCounter = 0f;
        PI.canGiveMovementInput = true;
        PAH.SetAnimation(myNamespace.AnimState_Normal.IDLE, AnimState_Scared.IDLE, AnimState_Sad.IDLE, AnimState_Event.NONE);
        returnInputCounter = 0f;
        PI.TogglePlayerCollision(true);
        PI.frontBlocked = false;
        PI.interactionVolume = null;
        // The hospital check runs only on a normal finish while neither sad nor scared.
        if (!wasInterrupted && !GH.PlayerHandlerRef.GetSad() && !GH.PlayerHandlerRef.GetScared()) {GH.StatRef.CheckIfHospitalTriggers();}
    }
    /// <summary>
    /// Making sure that once the volume closes and stuff, that the relevant stuff is resettd like time.
    /// </summary>
    public void LeaveVolumeFinal()
    {
        if (ResetTimeAfterFinish)
        {
            ResetTimeAfterFinish = false;
            SetNormalTime();
        }
        // Saves on every call, whether or not the time was reset.
        GH.Save();
    }
    /// <summary>
    /// Sets up the interaction menues again to whatever the room requires. Only called by GameHUD
    /// </summary>
    public virtual void UpdateInteractionMenues()
    {
        if (!GH.PlayerHandlerRef.GetScared() && !GH.PlayerHandlerRef.GetSad())
        {
            GH.InteractionChoiceRef.SetPossibleInteractions();
            GH.PlayerHandlerRef.SetCanUseToilet(true);
            GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
        }
       
    }
    #endregion
    #region Textrees

    /// <summary>
    /// Puts the player straight into the activity. With shouldPause true, Update stays off until
    /// ResumeInteraction sets doUpdate.
    /// </summary>
    public virtual void EnterMiddle(GameObject playerGO, bool shouldPause = true, bool enteredFromMain = false)
    {
        playerRef = playerGO;
        enteredFromMainMenu = enteredFromMain;
        PAH = playerRef.GetComponent<PlayerAnimationHandler>();
        PI = playerRef.GetComponent<PlayerInput>();

        PI.EmptyPressedButtonsList();
        PI.canGiveMovementInput = false;
        PI.canMove = false;
        PI.isInteracting = true;
        doUpdate = !shouldPause;
        PAH.SetDownDirection();

        if (enterCoord != null)
        {
            PAH.transform.position = enterCoord.transform.position;
        
          
        }
        else { Debug.LogWarning("No enterCoord has been set in " + name + ". Apply a gameObject coordinate to the enterCoord var in the editor!"); }


        PI.interactionVolume = gameObject;
        
    }

    /// <summary>
    /// Checks for text tree
    /// </summary>
    protected virtual void CheckForTextTree()
    {
        //Sets a text tree based on the interactionVolume, interaction type, daily choices and maybe even the day!
        if ( GH.TextTreeRef.CheckForTextTree(chosenIntType, ttOverridesNH))
        {
            Debug.Log("GIVING CONTROL TO TEXT TREE");
            PAH.SetTextTreeIsActive(true);
            // Update stops while the text tree runs; ResumeFromTextTree turns it back on.
            doUpdate = false;
            gotTextTree = true;
            GH.WrapperRef.GameHUDScript.ShowTextTree(chosenIntType, this, textTreeCoord.position);
        }
    }
    /// <summary>
    /// Apply the effect of the Text Tree
    /// </summary>
    public virtual void EnterTextTreeIdle()
    {
        PAH.SetAnimation(AnimState_Normal.TEXT_TREE_IDLE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
    }
    /// <summary>
    /// Returns Controll to the room after Text Tree End
    /// </summary>
    public virtual void ResumeFromTextTree()
    {
        doUpdate = true;
        PAH.SetTextTreeIsActive(false);
        PAH.SetAnimation(AnimState_Normal.RESUME_FROM_TEXT_TREE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
    }
    public virtual void TriggerTextTreeEffect()
    {
        Debug.Log("Triggered Text Tree Effect");
    }
    /// <summary>
    /// When rolling the interaction Time. How long it should take
    /// </summary>
    protected virtual void SetTimeIncrease()
    {
        //Randomizes the time increase by hours and minutes
        timeIncrease = 3600 * Mathf.FloorToInt(Random.Range(hourModifierMin, hourModifierMax)) + 60 * Mathf.FloorToInt(Random.Range(minuteModifierMin, minuteModifierMax));
    }
    #endregion


    public bool CanInteractCheck()
    {
        if(InteractionMenuRef != null && InteractionMenuRef.Selections.canTakeInteraction)
        {
            return true;
        }
        return false;
    }
    #region Overrides
    public virtual void SetNormalTime()
    {
        //Go back to standard time per second
    }
    public virtual void ResumeInteraction(bool resetTimeAfterFinish)
    {
        ResetTimeAfterFinish = resetTimeAfterFinish;
        doUpdate = true;
        GH.CurrentRoomScript.player.GetComponent<PlayerAnimationHandler>().SetAnimation(AnimState_Normal.CONTINUE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
    }

    #endregion

    public void EnteredFromMain()
    {
        if (enteredFromMainMenu)
        {
           
            enteredFromMainMenu = false;
            GH.WrapperRef.GameHUDScript.CreateGameUI();
            GH.WrapperRef.GameHUDScript.CreateTutorialArrows();
        }
    }

    /// <summary>
    /// Falls back to the object tagged "Player"; throws if none exists.
    /// </summary>
    public void CheckForPI()
    {
        if (PI == null)
        { if (playerRef != null)
            {
                PI = playerRef.GetComponent<PlayerInput>();
               }
            else { PI = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerInput>(); }
        }
    }

    public InteractionType GetChosenInteractionType()
    {
        return chosenIntType;
    }
}
