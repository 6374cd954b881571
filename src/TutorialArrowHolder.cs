/*
 * Shows four arrow keys that follow the player and light up with movement input, then removes
 * them. Awake parks the holder off-screen and reads the show and hide clip lengths; Start staggers
 * the arrows in, and Update follows the player, looking it up by tag until it is found.
 * UpdateArrows turns each direction change into key-release and key-press triggers on the arrow
 * animators. Once hasPressedAnyButton is set from outside, Update counts removeSelfCounterMax
 * seconds and then runs BeginRemoval, which staggers the arrows out and destroys the object.
 */
using myNamespace;
using System.Collections;
using UnityEngine;

public class TutorialArrowHolder : MonoBehaviour {
    public GameHUD hudRef;
    public GameObject playerRef;
    public GameObject downArrowGO;
    public GameObject upArrowGO;
    public GameObject leftArrowGO;
    public GameObject rightArrowGO;
    protected Animator downArrowAnim;
    protected Animator upArrowAnim;
    protected Animator leftArrowAnim;
    protected Animator rightArrowAnim;
    /// <summary>
    /// Set from outside this class; it starts the removal countdown in Update.
    /// </summary>
    public bool hasPressedAnyButton;
    protected float removeSelfCounterMax = 4.0f;
    protected float removeSelfCounter;
    /// <summary>
    /// Keeps BeginRemoval from being started more than once; it is set both in Update and in
    /// BeginRemoval.
    /// </summary>
    public bool hasBegunRemovingSelf;
    protected float showAnimTime;
    protected float hideAnimTime;

    void Awake() {
        // Kept far off-screen until Update first finds the player and moves the holder there.
        transform.position = new Vector3(-10000, -10000, 0);

        downArrowAnim = downArrowGO.GetComponent<Animator>();
        upArrowAnim = upArrowGO.GetComponent<Animator>();
        leftArrowAnim = leftArrowGO.GetComponent<Animator>();
        rightArrowAnim = rightArrowGO.GetComponent<Animator>();

        // Figure out the length of the show animation (probably better to have one, shared, manager-file because replication)
        AnimationClip clip = Resources.Load("UI/UI_Objects/IngameUI/Animations/TutorialArrows/ShowAnim") as AnimationClip;
        // These clip lengths pace the stagger in BeginCreation and BeginRemoval.
        showAnimTime = clip.length;
        clip = Resources.Load("UI/UI_Objects/IngameUI/Animations/TutorialArrows/HideAnim") as AnimationClip;
        hideAnimTime = clip.length;
    }

    void Start() {
        StartCoroutine("BeginCreation");
    }
    
    void Update() {
        if (playerRef == null) {
            // Retried each frame until an object tagged Player exists.
            GetPlayerRef();
        } else {
            transform.position = playerRef.transform.position;
        }

        if (hasPressedAnyButton == true && hasBegunRemovingSelf == false) {
            // Example: with the default 4 seconds, removal starts on the first frame where the
            // summed deltaTime reaches 4.0.
            removeSelfCounter += Time.deltaTime;
            if (removeSelfCounter >= removeSelfCounterMax) {
                hasBegunRemovingSelf = true;
                StartCoroutine("BeginRemoval");
            }
        }
    }

    public void UpdateArrows(PlayerDirection newDirection, PlayerDirection lastDirection) {
        // Always reset all triggers in case the last animation was "interrupted"
        if (downArrowAnim != null) {
            downArrowAnim.ResetTrigger("KeyReleased");
            downArrowAnim.ResetTrigger("KeyPressed");
        }

        if (upArrowAnim != null) {
            upArrowAnim.ResetTrigger("KeyReleased");
            upArrowAnim.ResetTrigger("KeyPressed");
        }

        if (leftArrowAnim != null) {
            leftArrowAnim.ResetTrigger("KeyReleased");
            leftArrowAnim.ResetTrigger("KeyPressed");
        }

        if (rightArrowAnim != null) {
            rightArrowAnim.ResetTrigger("KeyReleased");
            rightArrowAnim.ResetTrigger("KeyPressed");
        }

        // Passing the same direction twice only resets triggers; no key is pressed or released.
        if (newDirection != lastDirection) {
            // Releases each key of the old direction unless the new direction still holds it.
            // Example: DOWN to DOWN_LEFT keeps down held, while DOWN_LEFT to LEFT releases only
            // down.
            switch (lastDirection) {
                case PlayerDirection.DOWN:
                    if (downArrowAnim != null && newDirection != PlayerDirection.DOWN_LEFT && newDirection != PlayerDirection.RIGHT_DOWN) {
                        downArrowAnim.SetTrigger("KeyReleased");
                    }
                    break;
                case PlayerDirection.DOWN_LEFT:
                    if (downArrowAnim != null && newDirection != PlayerDirection.DOWN) {
                        downArrowAnim.SetTrigger("KeyReleased");
                    }
                    if (leftArrowAnim != null && newDirection != PlayerDirection.LEFT) {
                        leftArrowAnim.SetTrigger("KeyReleased");
                    }
                    break;
                case PlayerDirection.LEFT:
                    if (leftArrowAnim != null && newDirection != PlayerDirection.DOWN_LEFT && newDirection != PlayerDirection.LEFT_UP) {
                        leftArrowAnim.SetTrigger("KeyReleased");
                    }
                    break;
                case PlayerDirection.LEFT_UP:
                    if (leftArrowAnim != null && newDirection != PlayerDirection.LEFT) {
                        leftArrowAnim.SetTrigger("KeyReleased");
                    }
                    if (upArrowAnim != null && newDirection != PlayerDirection.UP) {
                        upArrowAnim.SetTrigger("KeyReleased");
                    }
                    break;
                case PlayerDirection.UP:
                    if (upArrowAnim != null && newDirection != PlayerDirection.UP_RIGHT && newDirection != PlayerDirection.LEFT_UP) {
                        upArrowAnim.SetTrigger("KeyReleased");
                    }
                    break;
                case PlayerDirection.UP_RIGHT:
                    if (upArrowAnim != null && newDirection != PlayerDirection.UP) {
                        upArrowAnim.SetTrigger("KeyReleased");
                    }
                    if (rightArrowAnim != null && newDirection != PlayerDirection.RIGHT) {
                        rightArrowAnim.SetTrigger("KeyReleased");
                    }
                    break;
                case PlayerDirection.RIGHT:
                    if (rightArrowAnim != null && newDirection != PlayerDirection.UP_RIGHT && newDirection != PlayerDirection.RIGHT_DOWN) {
                        rightArrowAnim.SetTrigger("KeyReleased");
                    }
                    break;
                case PlayerDirection.RIGHT_DOWN:
                    if (rightArrowAnim != null && newDirection != PlayerDirection.RIGHT) {
                        rightArrowAnim.SetTrigger("KeyReleased");
                    }
                    if (downArrowAnim != null && newDirection != PlayerDirection.DOWN) {
                        downArrowAnim.SetTrigger("KeyReleased");
                    }
                    break;
                // Any other direction value releases nothing.
                default:
                    break;
            }

            // Presses every key of the new direction, including a key kept from the old one, so
            // DOWN to DOWN_LEFT sends KeyPressed to down again.
            switch (newDirection) {
                case PlayerDirection.DOWN:
                    if (downArrowAnim != null) {
                        downArrowAnim.SetTrigger("KeyPressed");
                    }
                    break;
                case PlayerDirection.DOWN_LEFT:
                    if (downArrowAnim != null) {
                        downArrowAnim.SetTrigger("KeyPressed");
                    }
                    if (leftArrowAnim != null) {
                        leftArrowAnim.SetTrigger("KeyPressed");
                    }
                    break;
                case PlayerDirection.LEFT:
                    if (leftArrowAnim != null) {
                        leftArrowAnim.SetTrigger("KeyPressed");
                    }
                    break;
                case PlayerDirection.LEFT_UP:
                    if (leftArrowAnim != null) {
                        leftArrowAnim.SetTrigger("KeyPressed");
                    }
                    if (upArrowAnim != null) {
                        upArrowAnim.SetTrigger("KeyPressed");
                    }
                    break;
                case PlayerDirection.UP:
                    if (upArrowAnim != null) {
                        upArrowAnim.SetTrigger("KeyPressed");
                    }
                    break;
                case PlayerDirection.UP_RIGHT:
                    if (upArrowAnim != null) {
                        upArrowAnim.SetTrigger("KeyPressed");
                    }
                    if (rightArrowAnim != null) {
                        rightArrowAnim.SetTrigger("KeyPressed");
                    }
                    break;
                case PlayerDirection.RIGHT:
                    if (rightArrowAnim != null) {
                        rightArrowAnim.SetTrigger("KeyPressed");
                    }
                    break;
                case PlayerDirection.RIGHT_DOWN:
                    if (rightArrowAnim != null) {
                        rightArrowAnim.SetTrigger("KeyPressed");
                    }
                    if (downArrowAnim != null) {
                        downArrowAnim.SetTrigger("KeyPressed");
                    }
                    break;
                // Any other direction value presses nothing.
                default:
                    break;
            }
        }
    }

    public void RemoveSelf() {
        Destroy(gameObject);
    }

    public IEnumerator BeginCreation() {
        downArrowAnim.SetTrigger("ShowAnim");
        // Each arrow starts half a show clip after the one before: with a 1 second clip, down,
        // left, up and right start at 0, 0.5, 1.0 and 1.5 seconds.
        yield return new WaitForSeconds(showAnimTime / 2);

        leftArrowAnim.SetTrigger("ShowAnim");
        yield return new WaitForSeconds(showAnimTime / 2);

        upArrowAnim.SetTrigger("ShowAnim");
        yield return new WaitForSeconds(showAnimTime / 2);

        rightArrowAnim.SetTrigger("ShowAnim");
        yield return null;
    }

    public IEnumerator BeginRemoval() {
        // Set here as well, so starting this coroutine directly also stops Update from starting
        // another.
        hasBegunRemovingSelf = true;
        downArrowAnim.SetTrigger("HideAnim");
        yield return new WaitForSeconds(hideAnimTime / 2);

        leftArrowAnim.SetTrigger("HideAnim");
        yield return new WaitForSeconds(hideAnimTime / 2);

        upArrowAnim.SetTrigger("HideAnim");
        yield return new WaitForSeconds(hideAnimTime / 2);

        rightArrowAnim.SetTrigger("HideAnim");
        // Waits a full hide clip plus 0.1 seconds after the last arrow so its hide can finish;
        // with a 0.8 second clip the triggers fire at 0, 0.4, 0.8 and 1.2 seconds, and the object
        // goes at 2.1 seconds.
        yield return new WaitForSeconds(hideAnimTime + 0.1f);

        RemoveSelf();

        yield return null;
    }

    public void GetPlayerRef() {
        playerRef = GameObject.FindGameObjectWithTag("Player");
        // Registers this holder on the player's PlayerInput, skipping the write when it is already
        // set.
        if(playerRef != null && playerRef.GetComponent<PlayerInput>().TutorialArrowRef != this) {
            playerRef.GetComponent<PlayerInput>().TutorialArrowRef = this;
        }
    }
}
