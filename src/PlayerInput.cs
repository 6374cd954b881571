/*
 * Turns the Vertical, Horizontal and Interact axes into player movement, interaction-menu
 * navigation and HUD requests each frame. Update first derives per-direction blocked flags from
 * frontBlocked, which PlayerLocationChecker writes, and from the animation handler's
 * currentDirection. It then sends interact presses to the current interactionVolume and keeps an
 * ordered list of held directions, whose newest entry decides the move. SetCurrentDirection keeps
 * CurrentDirection, PlayerAnimRef.currentDirection and the tutorial arrows in step. When the
 * ending is BE_ALT_END, CheckBE_AltEnd switches off normal movement, and Update instead runs a
 * scripted walk that player input interrupts, with each interruption counted on the shared
 * PlayerHandler.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerInput : MonoBehaviour {

    /// <summary>
    /// Overwritten in Awake by a lookup of the object named GameHandler, so any value assigned in
    /// the inspector is replaced.
    /// </summary>
    public GameHandler GH;
    /// <summary>
    /// The volume the player can currently interact with; Update sends interact presses and menu
    /// input to its BaseVolume, CheckBE_AltEnd clears it, and PlayerMoodHandler reads it to leave
    /// the volume when a fear object comes close.
    /// </summary>
    public GameObject interactionVolume;

    /// <summary>
    /// Held directions in press order; the last entry is the one Update moves in. The Contains
    /// checks keep each direction in the list at most once, and since an axis can't be above 0.1
    /// and below -0.1 at the same time, the list holds at most two cardinals and one diagonal; 5 is
    /// only the starting capacity.
    /// </summary>
    private List<myNamespace.PlayerDirection> listOfButtonPresses = new List<myNamespace.PlayerDirection>(5);

    /// <summary>
    /// Base speed in units per second; the per-frame step is axis * moveSpeed * deltaTime, e.g. v =
    /// 1 at deltaTime 0.02 gives 0.08.
    /// </summary>
    protected float moveSpeed = 4f;
    /// <summary>
    /// Sad multiplier, 4 * 0.6 = 2.4 units per second; Start also uses it as the sad animator's
    /// playback speed.
    /// </summary>
    protected float moveSpeedSadMod = 0.6f;
    /// <summary>
    /// Multiplier for the BE_REALITY-after-letter and forced-sleep cases, also giving 2.4 units per
    /// second.
    /// </summary>
    protected float moveSpeedBEMod = 0.6f;

    /// <summary>
    /// Per-frame steps, recomputed each frame before the move switch and signed like their axis.
    /// </summary>
    protected float transY;
    protected float transX;

    /// <summary>
    /// Latch for vertical menu navigation, giving one PressedUp or PressedDown per tilt; it is
    /// cleared only when v returns inside -0.2..0.2 while in the menu.
    /// </summary>
    protected bool isPressingY;
    /// <summary>
    /// Latch on the interact axis so that holding it acts once; cleared at the end of every Update
    /// once f drops below 0.2.
    /// </summary>
    protected bool isPressingInteract;

    /// <summary>
    /// When false, Update skips all directional handling and, if isInBadAltEnd is set, runs the
    /// scripted alt-end branch instead.
    /// </summary>
    public bool canGiveMovementInput = true;
    /// <summary>
    /// Checked only inside the movement-input branch: when false, held directions are still
    /// recorded, but nothing moves or animates.
    /// </summary>
    public bool canMove = true;
    public bool isInInteractionMenu = false;

    /// <summary>
    /// Set and cleared by the PlayerLocationChecker on the child named Front; leftBlocked and
    /// rightBlocked come from the Left and Right children.
    /// </summary>
    public bool frontBlocked;
    public bool leftBlocked;
    public bool rightBlocked;

    /// <summary>
    /// Parent whose direct children each carry a BoxCollider2D that TogglePlayerCollision switches.
    /// </summary>
    public GameObject collisionCheckerGO;

    public PlayerAnimationHandler PlayerAnimRef;
    public PlayerMoodHandler PlayerMoodRef;

    /// <summary>
    /// Set from the result of EnteredInteractionMenu; while true, new interact presses are ignored
    /// and the HUD stats popup is suppressed.
    /// </summary>
    public bool isInteracting = false;

    protected bool canInteract = true;

    /// <summary>
    /// Last direction passed to SetCurrentDirection; NONE after the player stops.
    /// </summary>
    public myNamespace.PlayerDirection CurrentDirection = myNamespace.PlayerDirection.NONE;

    /// <summary>
    /// Limits the idle request and the reset to NONE to once per stop; it is also set while the
    /// front is blocked.
    /// </summary>
    public bool isInIdle = true;

    /// <summary>
    /// Optional; when set, an interact press on a volume starts its removal, and direction changes
    /// update its arrows.
    /// </summary>
    public TutorialArrowHolder TutorialArrowRef;


    public bool isInBadAltEnd = false;   // Used to not queue toggling arrows until we are at the origin. Can mess things up since its a linear seq, and needed with the draining of the battery.
    private bool BE_IsWalking;  // Activated by the battery animation
    private bool BE_IsShaking;  // Same as above, but done when faulty inputs
    private bool BE_ReachedEndPoint;    // Activated at the end
    /// <summary>
    /// Scripted walk speed: 4 * 0.28 = 1.12 units per second.
    /// </summary>
    protected float BE_MoveWithoutInputMod = 0.28f;

    /// <summary>
    /// Set at the end of Start, after CheckBE_AltEnd has run.
    /// </summary>
    public bool initDone;


    /// <summary>
    /// Wires shared references in Awake, so the animation and mood handlers have GH before any
    /// Start runs (PlayerMoodHandler.Start reads GH.PlayerHandlerRef). It requires an active object
    /// named GameHandler, otherwise GetComponent is called on null and throws. canInteract is
    /// restored from PlayerHandler, where SetCanInteract stores it.
    /// </summary>
    private void Awake() {
        GH = GameObject.Find( "GameHandler" ).GetComponent<GameHandler>();

        PlayerAnimRef = this.GetComponent<PlayerAnimationHandler>();
        PlayerMoodRef = this.GetComponent<PlayerMoodHandler>();

        PlayerAnimRef.GH = GH;
        PlayerMoodRef.GH = GH;

        canInteract = GH.PlayerHandlerRef.playerCanInteract;
    }


    /// <summary>
    /// Slows the sad animator by the same 0.6 factor as sad movement, then applies the alt-end
    /// state if that ending is active.
    /// </summary>
    private void Start() {
        if ( PlayerAnimRef != null && PlayerAnimRef.sadAnim != null ) {
            PlayerAnimRef.sadAnim.speed = moveSpeedSadMod;
        }

        CheckBE_AltEnd();

        initDone = true;
    }


    /// <summary>
    /// Each frame runs, in order: blocking and interaction (skipped in the bad alt end), then
    /// either free movement or the alt-end script, then release of the interact latch.
    /// </summary>
    private void Update() {
        float v = Input.GetAxis( "Vertical" );
        float h = Input.GetAxis( "Horizontal" );
        float f = Input.GetAxis( "Interact" );

        // Handle collision logic. Ugly as sin.

        bool down;
        bool left;
        bool right;
        bool up;
        bool downLeft;
        bool leftUp;
        bool upRight;
        bool rightDown;

        // Each flag is false only when the Front child is touching something and the player faces
        // that exact direction, so the player can still turn and walk away from an obstacle.
        // Example: facing UP with frontBlocked true gives up = false and leaves the seven other
        // flags true.
        right       = (       ( frontBlocked == true ) && ( PlayerAnimRef.currentDirection == myNamespace.PlayerDirection.RIGHT ) )       ? false : true;
        left        = (       ( frontBlocked == true ) && ( PlayerAnimRef.currentDirection == myNamespace.PlayerDirection.LEFT ) )        ? false : true;
        up          = (       ( frontBlocked == true ) && ( PlayerAnimRef.currentDirection == myNamespace.PlayerDirection.UP ) )          ? false : true;
        down        = (       ( frontBlocked == true ) && ( PlayerAnimRef.currentDirection == myNamespace.PlayerDirection.DOWN ) )        ? false : true;
        downLeft    = (       ( frontBlocked == true ) && ( PlayerAnimRef.currentDirection == myNamespace.PlayerDirection.DOWN_LEFT ) )   ? false : true;
        leftUp      = (       ( frontBlocked == true ) && ( PlayerAnimRef.currentDirection == myNamespace.PlayerDirection.LEFT_UP ) )      ? false : true;
        upRight     = (       ( frontBlocked == true ) && ( PlayerAnimRef.currentDirection == myNamespace.PlayerDirection.UP_RIGHT ) )     ? false : true;
        rightDown   = (       ( frontBlocked == true ) && ( PlayerAnimRef.currentDirection == myNamespace.PlayerDirection.RIGHT_DOWN ) )   ? false : true;

        PlayerAnimRef.SetDirection();

        if ( !isInBadAltEnd ) {      // Don't want to trigger this in the middle of making it interact with the battery.     // Could probably do better
            // Cleared when the press went to a volume, a text tree is open or an interaction is
            // active, so the stats popup below only opens on a bare press.
            bool shouldCheckIfShouldOpenTextTree = true;

            // Press button
            if ( f > 0.1f && !isInteracting && !isPressingInteract && !isInInteractionMenu ) {
                // Latched before the volume call so a held button doesn't re-enter the volume on
                // the next frame.
                isPressingInteract = true;

                if ( interactionVolume != null ) {
                    if ( interactionVolume.GetComponent<BaseVolume>() != null ) {
                        shouldCheckIfShouldOpenTextTree = false;

                        // The volume reports whether the menu actually opened; if it didn't, the
                        // player stays not interacting and can press again after releasing.
                        isInteracting = interactionVolume.GetComponent<BaseVolume>().EnteredInteractionMenu( this.gameObject );

                        // Some volumes turn off the interaction menu if the player doesn't have the right stuff.
                        // The player still enters, but as "not presing Y".
                        // I hate exceptions. Most, if not all are just volumes, and therefore can just be placed in prefabs.


                        if ( isInteracting ) {
                            // Latching Y on entry means a stick that is already tilted when the
                            // menu opens won't move the selection until it returns to rest.
                            isPressingY = true;
                        }
                    }

                    // With a volume present, any such press starts the arrow's removal once, even
                    // when the volume has no BaseVolume.
                    if ( TutorialArrowRef != null ) {
                        if ( !TutorialArrowRef.hasBegunRemovingSelf ) {
                            TutorialArrowRef.StartCoroutine( "BeginRemoval" );
                        }
                    }
                }
            }

            // If isInInteractionMenu, press up or down
            else if ( isInteracting && isInInteractionMenu ) {
                // Up and down share the isPressingY latch, so one tilt gives one step; selection
                // uses a 0.2 threshold and the isPressingInteract latch. This relies on
                // interactionVolume still holding the BaseVolume that opened the menu.
                if ( v > 0.2f && !isPressingY ) {
                    isPressingY = true;

                    interactionVolume.GetComponent<BaseVolume>().InteractionMenuRef.PressedUp();
                }
                else if ( v < -0.2f && !isPressingY ) {
                    isPressingY = true;

                    interactionVolume.GetComponent<BaseVolume>().InteractionMenuRef.PressedDown();
                }
                else if ( f > 0.2f && !isPressingInteract ) {
                    isPressingInteract = true;

                    interactionVolume.GetComponent<BaseVolume>().InteractionMenuRef.SelectedCurrent();
                }

                // Return to rest position
                if ( v < 0.2f && v > -0.2f ) {
                    // This is the only place isPressingY is released, so outside the menu it stays
                    // latched.
                    isPressingY = false;
                }

            }

            // An open text tree takes precedence over the stats popup.
            if ( GH.WrapperRef != null && GH.WrapperRef.GameHUDScript != null && GH.WrapperRef.GameHUDScript.GetTextTreeIsActive() ) {
                shouldCheckIfShouldOpenTextTree = false;
            }

            if ( isInteracting ) {
                shouldCheckIfShouldOpenTextTree = false;
            }

            // The popup needs the interact axis held, no volume taking the press, a HUD with no
            // clock and no open mental fortitude UI, a player who isn't sad, and no active ending.
            // It doesn't test isPressingInteract, so while the button stays held these conditions
            // are re-tested every frame.
            if ( f > 0.1f
                && shouldCheckIfShouldOpenTextTree == true
                && GH.WrapperRef != null
                && GH.WrapperRef.GameHUDScript != null
                && GH.WrapperRef.GameHUDScript.clockRef == null     // The clock removes itself a frame or two after being destroyed. This causes the Mental fortitude UI to open without anything else. So if the clock exists, don't do it.
                &&    // Hack!hack!hack!
                !GH.WrapperRef.GameHUDScript.CheckMentalFortitudeUIExists() &&
                GH.PlayerHandlerRef != null &&
                GH.PlayerHandlerRef.GetSad() == false &&
                GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.NONE) {

                // Both HUD elements are shown for 3 seconds.
                GH.WrapperRef.GameHUDScript.ShowTimeOnHUD( 3f );
                GH.WrapperRef.GameHUDScript.ShowMentalFortitudeUI( this.gameObject, false, 3f );

                if ( GH.StatRef != null ) {
                    GH.StatRef.DebugAllStats();
                }
            }
        }

        // Check if button was pressed this frame
        if ( canGiveMovementInput ) {
            // Each axis past ±0.1 appends its direction once and removes it on release, so list
            // order is press order. Example: hold right, then add up, and the list becomes RIGHT,
            // UP, UP_RIGHT, so UP_RIGHT moves; releasing up removes UP and UP_RIGHT and leaves
            // RIGHT.
            if ( h > 0.1f ) {
                if ( !listOfButtonPresses.Contains( myNamespace.PlayerDirection.RIGHT ) ) {
                    listOfButtonPresses.Add( myNamespace.PlayerDirection.RIGHT );
                }
            } else if ( listOfButtonPresses.Contains( myNamespace.PlayerDirection.RIGHT ) ) {
                listOfButtonPresses.Remove( myNamespace.PlayerDirection.RIGHT );
            }

            if ( v > 0.1f ) {
                if ( !listOfButtonPresses.Contains( myNamespace.PlayerDirection.UP ) ) {
                    listOfButtonPresses.Add( myNamespace.PlayerDirection.UP );
                }
            } else if ( listOfButtonPresses.Contains( myNamespace.PlayerDirection.UP ) ) {
                listOfButtonPresses.Remove( myNamespace.PlayerDirection.UP );
            }

            if ( h < -0.1f ) {
                if ( !listOfButtonPresses.Contains( myNamespace.PlayerDirection.LEFT ) ) {
                    listOfButtonPresses.Add( myNamespace.PlayerDirection.LEFT );
                }
            } else if ( listOfButtonPresses.Contains( myNamespace.PlayerDirection.LEFT ) ) {
                listOfButtonPresses.Remove( myNamespace.PlayerDirection.LEFT );
            }

            if ( v < -0.1f ) {
                if ( !listOfButtonPresses.Contains( myNamespace.PlayerDirection.DOWN ) ) {
                    listOfButtonPresses.Add( myNamespace.PlayerDirection.DOWN );
                }
            } else if ( listOfButtonPresses.Contains( myNamespace.PlayerDirection.DOWN ) ) {
                listOfButtonPresses.Remove( myNamespace.PlayerDirection.DOWN );
            }

            // Diagonal
            if ( v < -0.1f && h < -0.1f ) {
                // Diagonals are checked after the four cardinals, so when the second axis of a
                // pair comes in, the diagonal is appended after it and becomes the newest entry.
                if ( !listOfButtonPresses.Contains( myNamespace.PlayerDirection.DOWN_LEFT ) ) {
                    listOfButtonPresses.Add( myNamespace.PlayerDirection.DOWN_LEFT );
                }
            } else if ( listOfButtonPresses.Contains( myNamespace.PlayerDirection.DOWN_LEFT ) ) {
                listOfButtonPresses.Remove( myNamespace.PlayerDirection.DOWN_LEFT );
            }

            if ( h < -0.1f && v > 0.1f ) {
                if ( !listOfButtonPresses.Contains( myNamespace.PlayerDirection.LEFT_UP ) ) {
                    listOfButtonPresses.Add( myNamespace.PlayerDirection.LEFT_UP );
                }
            } else if ( listOfButtonPresses.Contains( myNamespace.PlayerDirection.LEFT_UP ) ) {
                listOfButtonPresses.Remove( myNamespace.PlayerDirection.LEFT_UP );
            }

            if ( h > 0.1f && v > 0.1f ) {
                if ( !listOfButtonPresses.Contains( myNamespace.PlayerDirection.UP_RIGHT ) ) {
                    listOfButtonPresses.Add( myNamespace.PlayerDirection.UP_RIGHT );
                }
            } else if ( listOfButtonPresses.Contains( myNamespace.PlayerDirection.UP_RIGHT ) ) {
                listOfButtonPresses.Remove( myNamespace.PlayerDirection.UP_RIGHT );
            }

            if ( h > 0.1f && v < -0.1f ) {
                if ( !listOfButtonPresses.Contains( myNamespace.PlayerDirection.RIGHT_DOWN ) ) {
                    listOfButtonPresses.Add( myNamespace.PlayerDirection.RIGHT_DOWN );
                }
            } else if ( listOfButtonPresses.Contains( myNamespace.PlayerDirection.RIGHT_DOWN ) ) {
                listOfButtonPresses.Remove( myNamespace.PlayerDirection.RIGHT_DOWN );
            }


            // With canMove false, presses are still recorded above, so the newest held direction
            // applies as soon as movement is allowed again.
            if ( canMove ) {
                // Calculate current move speed
                if ( GH != null ) {
                    // Sad takes priority over the BE_REALITY-after-letter or forced-sleep
                    // slowdown; with v = 1 and deltaTime 0.02 the step is 0.08 normally and 0.048
                    // under either modifier. If GH or PlayerHandlerRef is missing, full speed is
                    // used.
                    if ( GH.PlayerHandlerRef != null ) {
                        if ( GH.PlayerHandlerRef.GetSad() == true ) {
                            transY = v * moveSpeed * moveSpeedSadMod * Time.deltaTime;
                            transX = h * moveSpeed * moveSpeedSadMod * Time.deltaTime;
                        } else if ( ( ( GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.BE_REALITY ) && ( GH.EndingHandlerRef.hasOpenedLetter == true ) ) || ( GH.MentalFortitudeHandlerRef.GetForcedSleepEffectsActive() == true ) ) {
                            transY = v * moveSpeed * moveSpeedBEMod * Time.deltaTime;
                            transX = h * moveSpeed * moveSpeedBEMod * Time.deltaTime;
                        } else {
                            transY = v * moveSpeed * Time.deltaTime;
                            transX = h * moveSpeed * Time.deltaTime;
                        }
                    } else {
                        transY = v * moveSpeed * Time.deltaTime;
                        transX = h * moveSpeed * Time.deltaTime;
                    }
                } else {
                    transY = v * moveSpeed * Time.deltaTime;
                    transX = h * moveSpeed * Time.deltaTime;
                }


                // Move player based on button presses
                if ( listOfButtonPresses.Count > 0 ) {
                    // Cleared before the switch so that the frontBlocked check below can return to
                    // idle in the same frame.
                    isInIdle = false;
                    // Only the newest press moves the player. Translate works in the object's own
                    // space, and every case moves along local Y by a step that is negative
                    // whenever the matching axis is held; e.g. UP with v = 1 steps by -transY =
                    // -0.08. The world direction therefore follows the transform's current
                    // rotation, and diagonals take their step size from one axis only.
                    switch ( listOfButtonPresses[ listOfButtonPresses.Count - 1 ] ) {
                        case myNamespace.PlayerDirection.DOWN:
                            // A blocked direction skips both the move and SetCurrentDirection, but
                            // the WALK request after the switch still runs.
                            if ( down ) {
                                this.transform.Translate( 0, transY, 0 );
                                SetCurrentDirection( myNamespace.PlayerDirection.DOWN );
                            }
                            break;
                        case myNamespace.PlayerDirection.DOWN_LEFT:
                            if ( downLeft ) {
                                this.transform.Translate( 0, transY, 0 );
                                SetCurrentDirection( myNamespace.PlayerDirection.DOWN_LEFT );
                            }
                            break;
                        case myNamespace.PlayerDirection.LEFT:
                            if ( left ) {
                                this.transform.Translate( 0, transX, 0 );
                                SetCurrentDirection( myNamespace.PlayerDirection.LEFT );
                            }
                            break;
                        case myNamespace.PlayerDirection.LEFT_UP:
                            if ( leftUp ) {
                                this.transform.Translate( 0, transX, 0 );
                                SetCurrentDirection( myNamespace.PlayerDirection.LEFT_UP );
                            }
                            break;
                        case myNamespace.PlayerDirection.UP:
                            if ( up ) {
                                // UP alone requests its directional animation before moving; the
                                // WALK request after the switch follows in the same frame.
                                PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.UP, myNamespace.AnimState_Scared.UP, myNamespace.AnimState_Sad.UP, myNamespace.AnimState_Event.NONE );

                                this.transform.Translate( 0, -transY, 0 );
                                SetCurrentDirection( myNamespace.PlayerDirection.UP );
                            }
                            break;
                        case myNamespace.PlayerDirection.UP_RIGHT:
                            if ( upRight ) {
                                this.transform.Translate( 0, -transY, 0 );
                                SetCurrentDirection( myNamespace.PlayerDirection.UP_RIGHT );
                            }
                            break;
                        case myNamespace.PlayerDirection.RIGHT:
                            if ( right ) {
                                this.transform.Translate( 0, -transX, 0 );
                                SetCurrentDirection( myNamespace.PlayerDirection.RIGHT );
                            }
                            break;
                        case myNamespace.PlayerDirection.RIGHT_DOWN:
                            if ( rightDown ) {
                                this.transform.Translate( 0, -transX, 0 );
                                SetCurrentDirection( myNamespace.PlayerDirection.RIGHT_DOWN );
                            }
                            break;
                        default:
                            break;
                    }

                    // Requested on every frame that any direction is held, whether or not the move
                    // went through.
                    PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.WALK, myNamespace.AnimState_Scared.WALK, myNamespace.AnimState_Sad.WALK, myNamespace.AnimState_Event.NONE );
                } else if ( isInIdle == false ) {
                    // Runs once when the last held direction is released, because isInIdle then
                    // stays set until the next press.
                    PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.IDLE, myNamespace.AnimState_Scared.IDLE, myNamespace.AnimState_Sad.IDLE, myNamespace.AnimState_Event.NONE );

                    SetCurrentDirection( myNamespace.PlayerDirection.NONE );

                    isInIdle = true;
                }

                // While frontBlocked is true and a direction is held, isInIdle was cleared above,
                // so on every such frame this IDLE request follows the WALK request.
                if ( frontBlocked == true && isInIdle == false ) {
                    isInIdle = true;

                    PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.IDLE, myNamespace.AnimState_Scared.IDLE, myNamespace.AnimState_Sad.IDLE, myNamespace.AnimState_Event.NONE );
                }
            }
        } else if ( isInBadAltEnd == true && BE_ReachedEndPoint == false ) {       // Special case for bad alt end.
            // Shaking part
            if ( h > 0.1f ||
                h < -0.1f ||
                v > 0.1f ||
                v < -0.1f ||
                f > 0.1f ) {
                // Any axis past 0.1, interact included, starts shaking once per continuous input:
                // it plays the input idle, counts an interruption if the scripted walk was
                // running, and raises the white-out to severity 3. If BE_AltEndStoppedShaking
                // clears the flag while input is still held, all of this fires again on the next
                // frame.
                if ( BE_IsShaking == false ) {
                    BE_IsShaking = true;

                    PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.BE_IDLE_INPUT, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, myNamespace.AnimState_Event.NONE );

                    BE_AltEndStopWalking();

                    GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_3();
                }
            } else if ( BE_IsShaking == true ) {
                // Releasing every axis ends the shaking and returns to BE_IDLE; the walk resumes
                // only when BE_AltEndStartWalking sets BE_IsWalking again.
                BE_IsShaking = false;

                PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.BE_IDLE, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, myNamespace.AnimState_Event.NONE );
            }


            // Moving toward the end part
            else if ( BE_IsWalking == true && GH != null && GH.CurrentRoom != null ) {
                // In the bathroom, Y is brought into the band from the target's Y minus 0.3 up to
                // its Y, then the player walks left until X is no longer past the target, then
                // stands still. Example: with the target at y = 2, a player at y = 1.5 moves up
                // until y reaches 1.7.
                if ( GH.CurrentRoom.name == "BathRoom" ) {
                    Transform pointToGoTo = GameObject.Find( "GoToH" ).transform;


                    if ( this.transform.position.y < pointToGoTo.position.y - 0.3f ) {
                        MovePlayerWithoutInput( myNamespace.PlayerDirection.UP, BE_MoveWithoutInputMod, false );
                    } else if ( this.transform.position.y > pointToGoTo.position.y ) {
                        MovePlayerWithoutInput( myNamespace.PlayerDirection.DOWN, BE_MoveWithoutInputMod, false );
                    } else if ( this.transform.position.x > pointToGoTo.position.x ) {
                        MovePlayerWithoutInput( myNamespace.PlayerDirection.LEFT, BE_MoveWithoutInputMod, false );
                    }
                }

                else if ( GH.CurrentRoom.name == "Hallway" ) {
                    // X is brought into the band from target - 0.2 to target + 0.1 first, then Y
                    // is brought down to within target + 1. Example: at x = target + 0.05 and y =
                    // target + 0.8, no check moves the player, so the end point is reached.
                    Transform pointToGoTo = GameObject.Find( "FrontDoorVol" ).transform.Find( "CoordUse" );

                    if ( this.transform.position.x > pointToGoTo.position.x + 0.1f ) {
                        MovePlayerWithoutInput( myNamespace.PlayerDirection.LEFT, BE_MoveWithoutInputMod, false );
                    } else if ( this.transform.position.x < pointToGoTo.position.x - 0.2f ) {
                        MovePlayerWithoutInput( myNamespace.PlayerDirection.RIGHT, BE_MoveWithoutInputMod, false );
                    } else if ( this.transform.position.y > pointToGoTo.position.y + 1f ) {
                        MovePlayerWithoutInput( myNamespace.PlayerDirection.DOWN, BE_MoveWithoutInputMod, false );
                    }
                    // Done.
                    else if ( BE_ReachedEndPoint == false ) {
                        // Snaps exactly onto the point; BE_ReachedEndPoint then shuts off the
                        // whole alt-end branch, so the final sequence starts once.
                        this.transform.position = pointToGoTo.position;

                        BE_ReachedEndPoint = true;

                        PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.BE_OPEN_DOOR, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, myNamespace.AnimState_Event.NONE );

                        GH.EndingHandlerRef.StartBE_AltEndFinalSeq();
                    }
                }

            }

        }

        // Check if any button was released this frame.
        if ( f < 0.2f ) {
            // Runs after both branches, including the alt end, so the interact latch releases
            // whenever the axis is below 0.2.
            isPressingInteract = false;
        }
    }


    /// <summary>
    /// With BE_ALT_END active, this disables normal movement (sending Update to the scripted
    /// branch), plays BE_IDLE, enables the player's colliders, clears the front block and drops the
    /// current volume, so no earlier block or interaction carries into the sequence. Any other
    /// ending leaves everything unchanged.
    /// </summary>
    public void CheckBE_AltEnd() {
        if ( GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.BE_ALT_END ) {
            isInBadAltEnd = true;

            canGiveMovementInput = false;

            PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.BE_IDLE, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, myNamespace.AnimState_Event.NONE );

            TogglePlayerCollision( true );

            frontBlocked = false;

            interactionVolume = null;
        }
    }

    /// <summary>
    /// Resumes the scripted walk and sets the white-out to severity 1.
    /// </summary>
    public void BE_AltEndStartWalking() {
        BE_IsWalking = true;

        GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_1();
    }

    /// <summary>
    /// Counts an interruption only if the walk was actually running, so shaking while already
    /// standing still adds nothing.
    /// </summary>
    public void BE_AltEndStopWalking() {
        if ( BE_IsWalking == true ) {
            BE_IsWalking = false;

            BE_AltEndAddInput();
        }
    }

    /// <summary>
    /// The count is kept on PlayerHandler rather than here, and the new total is passed to the
    /// animation handler.
    /// </summary>
    public void BE_AltEndAddInput() {
        GH.PlayerHandlerRef.BE_NumOfInputs++;

        PlayerAnimRef.BE_SetNumOfInputs( GH.PlayerHandlerRef.BE_NumOfInputs );
    }

    /// <summary>
    /// Lets other code end the shaking state; if input is still held, Update starts shaking again
    /// on the next frame.
    /// </summary>
    public void BE_AltEndStoppedShaking() {
        BE_IsShaking = false;
    }


    /// <summary>
    /// Does nothing when the direction is unchanged, so the arrows update once per change, and the
    /// first non-NONE direction marks that a button was pressed. UpdateArrows receives the new and
    /// the previous direction, which is why it runs before CurrentDirection is overwritten. The
    /// value is also copied to PlayerAnimRef.currentDirection, which Update's blocked flags compare
    /// against.
    /// </summary>
    protected void SetCurrentDirection( myNamespace.PlayerDirection newDirection ) {
        if ( CurrentDirection != newDirection ) {
            if ( TutorialArrowRef != null ) {
                if ( !TutorialArrowRef.hasPressedAnyButton && newDirection != myNamespace.PlayerDirection.NONE ) {
                    TutorialArrowRef.hasPressedAnyButton = true;
                }

                TutorialArrowRef.UpdateArrows( newDirection, CurrentDirection );
            }


            CurrentDirection = newDirection;

            PlayerAnimRef.currentDirection = newDirection;
        }
    }


    //Moves player without getting a confirmed input
    public void MovePlayerWithoutInput( myNamespace.PlayerDirection direction = myNamespace.PlayerDirection.UP, float modifier = 1, bool alsoSetAnim = true ) {
        // The step is modifier * 4 * deltaTime, e.g. 0.28 at deltaTime 0.02 gives 0.0224. Every
        // case translates by -moveAmount along local Y, so the world direction follows the
        // transform's rotation at that moment. With alsoSetAnim true, the Normal state is WALK for
        // every direction; with false, only the direction setter runs. Diagonals and NONE do
        // nothing.
        float moveAmount = modifier * moveSpeed * Time.deltaTime;

        switch ( direction ) {
            case myNamespace.PlayerDirection.RIGHT:
                if ( alsoSetAnim == true ) {
                    PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.WALK, myNamespace.AnimState_Scared.RIGHT, myNamespace.AnimState_Sad.RIGHT, myNamespace.AnimState_Event.NONE );
                } else {
                    PlayerAnimRef.SetRightDirection();
                }

                this.transform.Translate( 0, -moveAmount, 0 );
                break;
            case myNamespace.PlayerDirection.LEFT:
                if ( alsoSetAnim == true ) {
                    PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.WALK, myNamespace.AnimState_Scared.LEFT, myNamespace.AnimState_Sad.LEFT, myNamespace.AnimState_Event.NONE );
                } else {
                    PlayerAnimRef.SetLeftDirection();
                }

                this.transform.Translate( 0, -moveAmount, 0 );
                break;
            case myNamespace.PlayerDirection.UP:
                if ( alsoSetAnim == true ) {
                    PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.WALK, myNamespace.AnimState_Scared.UP, myNamespace.AnimState_Sad.UP, myNamespace.AnimState_Event.NONE );
                } else {
                    PlayerAnimRef.SetUpDirection();
                }


                this.transform.Translate( 0, -moveAmount, 0 );
                break;
            case myNamespace.PlayerDirection.DOWN:
                if ( alsoSetAnim == true ) {
                    PlayerAnimRef.SetAnimation( myNamespace.AnimState_Normal.WALK, myNamespace.AnimState_Scared.DOWN, myNamespace.AnimState_Sad.DOWN, myNamespace.AnimState_Event.NONE );
                } else {
                    PlayerAnimRef.SetDownDirection();
                }

                this.transform.Translate( 0, -moveAmount, 0 );
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Forgets all held directions and sets direction NONE; a key that is still held is re-added on
    /// the next frame that accepts movement input.
    /// </summary>
    public void EmptyPressedButtonsList() {
        listOfButtonPresses.Clear();

        SetCurrentDirection( myNamespace.PlayerDirection.NONE );
    }


    /// <summary>
    /// Sets each direct child of collisionCheckerGO and the player's own BoxCollider2D to the same
    /// state; a child without a BoxCollider2D makes the loop throw.
    /// </summary>
    public void TogglePlayerCollision( bool shouldEnable = true ) {
        foreach ( Transform child in collisionCheckerGO.transform ) {
            child.GetComponent<BoxCollider2D>().enabled = shouldEnable;
        }

        this.GetComponent<BoxCollider2D>().enabled = shouldEnable;
    }


    /// <summary>
    /// Writes the flag both here and on PlayerHandler, from which Awake restores it.
    /// </summary>
    public void SetCanInteract( bool enable ) {
        canInteract = enable;
        GH.PlayerHandlerRef.playerCanInteract = enable;
    }


    /// <summary>
    /// Returns the local copy, which is set in Awake or by SetCanInteract.
    /// </summary>
    public bool GetCanInteract() {
        return canInteract;
    }
}
