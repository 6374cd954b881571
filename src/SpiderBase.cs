/*
 * Shared behaviour for the spider components. Awake finds the GameHandler and caches the theme,
 * Start grabs the Animator, and subclasses drive a state machine from their own Update through
 * ChangeState and the movement helpers. ChangeState sets the speed, state timer and looping sounds
 * for the new state. LEAVE_ROOM locks the state, so later changes and trigger reactions are
 * ignored. MoveTowards and MoveInGeneralDirectionOf turn the object so its local down axis points
 * at the target, and they and MoveForward all translate along that axis with the Walk trigger set.
 * An unlocked spider entering a trigger turns passive and, if the collider is the player,
 * registers as the player's interaction object.
 */
using UnityEngine;

using myNamespace;

public class SpiderBase : MonoBehaviour
{

    public GameObject roomGO;
    public GameObject playerGO;

    /// <summary>
    /// Candidate exit points that LEAVE_ROOM picks from at random. It must hold at least one entry
    /// when that state is entered.
    /// </summary>
    public GameObject[] arrayOfSpawnCoords;

    public GameObject volumeRef;

    public SpiderVolume volumeScriptRef;

    protected GameHandler GH;

    protected Vector3 roomCenterOffset;

    public Animator animatorRef;

    public GameObject eventTextCoord;

    public enum SpiderAnims
    {
        IDLE, MOVE, ROTATE
    }

    /// <summary>
    /// Highest SpiderStates value that a random state pick may reach. 3 is LEAVE_ROOM, which leaves
    /// MOVE_TO_CENTER out.
    /// </summary>
    public int lastStateIndex = 3;

    /// <summary>
    /// Speeds are world units per second along the local down axis. Random speeds range from 0.5 to
    /// 1.1, and arrival means being within acceptedDistance, 0.1 units.
    /// </summary>
    protected float currentMoveSpeed = 0.7f;
    protected float moveSpeedOriginal = 0.7f;
    protected float moveSpeedMax = 1.1f;
    protected float moveSpeedMin = 0.5f;
    protected float acceptedDistance = 0.1f;
    protected float rotationSpeed = 6f;

    protected float roomCenterXOffsetMin = -0.6f;
    protected float roomCenterXOffsetMax = 1f;

    protected float roomCenterYOffsetMin = -0.4f;
    protected float roomCenterYOffsetMax = 0.5f;

    public SpiderStates currentState = SpiderStates.MOVE_TO_CENTER;
    protected float roamingDirectionCounter;
    protected float roamingDirectionCounterMax = 2f;
    protected float roamingDirectionCounterRandomMin = 1f;
    protected float roamingDirectionCounterRandomMax = 4f;

    /// <summary>
    /// Every 0.5 s MoveInGeneralDirectionOf re-rolls directionMod within ±30°, which bends the
    /// heading so the path zig-zags around the straight line.
    /// </summary>
    protected float generalDirectionCounter;
    protected float generalDirectionCounterMax = 0.5f;
    protected float generalDirectionMaxOffset = 30f;
    protected float directionMod;

    protected float leaveDistance = 0.5f;

    protected bool hasReachedCenterWhenLeaving;

    /// <summary>
    /// Order matters, because SmallSpider casts random integers from 0 to lastStateIndex to these
    /// values.
    /// </summary>
    public enum SpiderStates
    {
        PASSIVE, ROAM, HUNT, LEAVE_ROOM, MOVE_TO_CENTER
    }

    /// <summary>
    /// Set on entering LEAVE_ROOM. While it is true, ChangeState and OnTriggerEnter2D do nothing.
    /// </summary>
    protected bool lockState;

    protected GameObject leaveCoordGO;

    /// <summary>
    /// State timer that subclasses advance by deltaTime and compare with changeStateCounterMax.
    /// ChangeState re-rolls the max between 10 and 16 s and zeroes the counter.
    /// </summary>
    protected float changeStateCounter;
    protected float changeStateCounterMax = 2f;
    protected float changeStateCounterRangeMax = 16f;
    protected float changeStateCounterRangeMin = 10f;

    public bool inCinematic;

    protected Theme currentTheme;

    /// <summary>
    /// A subclass that clears this before base.Awake stops ChangeState from starting or stopping
    /// the looping spider sounds.
    /// </summary>
    public bool playSounds = true;

    public virtual void Awake()
    {
        GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        currentTheme = GH.ThemeHandlerRef.CurrentTheme;
    }

    public virtual void Start()
    {
        animatorRef = GetComponent<Animator>();
        roomCenterOffset = new Vector3(Random.Range(roomCenterXOffsetMin, roomCenterXOffsetMax), Random.Range(roomCenterYOffsetMin, roomCenterYOffsetMax), 0f);
    }

    public virtual void Update()
    {

    }

    public void ChangeState(SpiderStates newState)
    {
        // Once lockState is set the call is ignored entirely, timer reset included.
        if (!lockState)
        {
            SetRandomChangeStateMax();
            changeStateCounter = 0f;

            switch (newState)
            {
                case SpiderStates.MOVE_TO_CENTER:
                    currentState = SpiderStates.MOVE_TO_CENTER;
                    currentMoveSpeed = moveSpeedMax;
                    // Moving to the centre and leaving the room both get the full 16 s instead of
                    // the random value set above.
                    changeStateCounterMax = changeStateCounterRangeMax;
                    if (playSounds)
                    {
                        StopIdleCalm();
                        StopIdleLoud();
                        PlayMove();
                    }
                    break;
                case SpiderStates.PASSIVE:
                    currentState = SpiderStates.PASSIVE;

                    StopMoving();
                    SetRandomMoveSpeed();
                    if (playSounds)
                    {
                        StopMove();
                        StopIdleLoud();
                        PlayIdleCalm();
                    }
                    break;
                case SpiderStates.ROAM:
                    currentState = SpiderStates.ROAM;
                    SetRandomMoveSpeed();
                    if (playSounds)
                    {
                        StopIdleCalm();
                        StopIdleLoud();
                        PlayMove();
                    }
                    break;
                case SpiderStates.HUNT:
                    currentState = SpiderStates.HUNT;
                    SetRandomMoveSpeed();
                    if (playSounds)
                    {
                        StopIdleCalm();
                        PlayMove();
                        PlayIdleLoud();
                    }
                    break;
                case SpiderStates.LEAVE_ROOM:
                    currentState = SpiderStates.LEAVE_ROOM;
                    currentMoveSpeed = moveSpeedMax;
                    changeStateCounterMax = changeStateCounterRangeMax;

                    // Integer Random.Range excludes its top, so any index from 0 to Length - 1 can
                    // be chosen.
                    leaveCoordGO = arrayOfSpawnCoords[UnityEngine.Random.Range(0, arrayOfSpawnCoords.Length)];

                    lockState = true;

                    if (playSounds)
                    {
                        StopIdleCalm();
                        StopIdleLoud();
                        PlayMove();
                    }
                    break;
            }
        }
    }
    public void PlayMove()
    {
        GH.SoundRef.SFXRef.PlaySpiderWalk();
    }
    public void StopMove()
    {
        GH.SoundRef.SFXRef.StopSpiderWalk();
    }
    public void PlayIdleCalm()
    {
        GH.SoundRef.SFXRef.PlaySpiderIdleCalm();
    }

    public void StopIdleCalm()
    {
        GH.SoundRef.SFXRef.StopSpiderIdleCalm();
    }
    public void PlayIdleLoud()
    {
        GH.SoundRef.SFXRef.PlaySpiderIdleLoud();
    }

    public void StopIdleLoud()
    {
        GH.SoundRef.SFXRef.StopSpiderIdleLoud();
    }

    public void SetRandomChangeStateMax()
    {
        changeStateCounterMax = UnityEngine.Random.Range(changeStateCounterRangeMin, changeStateCounterRangeMax);
    }

    public bool MoveTowards(Vector3 loc)
    {
        Vector3 targetDir = loc - transform.position;
        targetDir.Normalize();
        // Example: a target straight to the right gives angle 0 and a rotation of 90°. That turns
        // local (0, -1) to point along +x, so the Translate below moves toward the target.
        float angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0, 0, angle + 90);

        SetAnimation(SpiderAnims.MOVE);

        // On arrival it returns true without moving that frame. At speed 0.7 and 60 fps one step
        // is about 0.012 units, well inside the 0.1 radius, so it settles instead of jumping past.
        if (Vector3.Distance(transform.position, loc) < acceptedDistance)
        {
            return true;
        }
        else
        {
            transform.Translate((new Vector3(0f, -1f, 0f)) * Time.deltaTime * currentMoveSpeed);
            return false;
        }
    }

    public bool MoveInGeneralDirectionOf(Vector3 loc)
    {
        Vector3 targetDir = loc - transform.position;
        targetDir.Normalize();
        float angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;

        generalDirectionCounter += Time.deltaTime;
        if (generalDirectionCounter >= generalDirectionCounterMax)
        {
            directionMod = Random.Range(-generalDirectionMaxOffset, generalDirectionMaxOffset);
            generalDirectionCounter = 0;
        }
        // Same facing rule as MoveTowards plus the current random offset, so arrival can take
        // longer. The arrival test still uses the true distance.
        transform.rotation = Quaternion.Euler(0, 0, angle + 90 + directionMod);

        SetAnimation(SpiderAnims.MOVE);

        if (Vector3.Distance(transform.position, loc) < acceptedDistance)
        {
            return true;
        }
        else
        {
            transform.Translate((new Vector3(0f, -1f, 0f)) * Time.deltaTime * currentMoveSpeed);
            return false;
        }
    }

    public void MoveForward()
    {
        // Moves along whatever way the spider currently faces.
        transform.Translate((new Vector3(0f, -1f, 0f)) * Time.deltaTime * currentMoveSpeed);
        SetAnimation(SpiderAnims.MOVE);
    }

    public void StopMoving()
    {
        SetAnimation(SpiderAnims.IDLE);
    }

    public bool RotateTo(Vector3 loc)
    {
        bool isFinished = false;
        Vector3 targetDir = loc - transform.position;
        targetDir.Normalize();
        float angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle + 90));

        SetAnimation(SpiderAnims.ROTATE);

        return isFinished;
    }

    public void SetAnimation(SpiderAnims anim)
    {
        // Animator triggers stay set until consumed. Clearing Idle and Walk first keeps an earlier
        // request from firing after the new one.
        ResetTriggers();
        switch (anim)
        {
            case SpiderAnims.IDLE:
                animatorRef.SetTrigger("Idle");
                break;
            case SpiderAnims.MOVE:
                animatorRef.SetTrigger("Walk");
                break;
            case SpiderAnims.ROTATE:
                animatorRef.SetTrigger("Rotate");
                break;
        }
    }

    public void ResetTriggers()
    {
        animatorRef.ResetTrigger("Idle");
        animatorRef.ResetTrigger("Walk");
    }

    public void SetRandomMoveSpeed()
    {
        currentMoveSpeed = UnityEngine.Random.Range(moveSpeedMin, moveSpeedMax);
    }

    /// <summary>
    /// Stops all three looping spider sounds, whatever playSounds is.
    /// </summary>
    public void OnRemove()
    {
        StopIdleCalm();
        StopIdleLoud();
        StopMove();
    }

    public void LeaveRoom(bool alsoRemoveFromFearList = true)
    {
        // By default the spider is also removed from the player's PlayerMoodHandler fear list
        // before its sounds stop and it is destroyed.
        if (alsoRemoveFromFearList)
        {
            playerGO.GetComponent<PlayerMoodHandler>().RemoveFearObjectFromList(gameObject);
        }

        OnRemove();
        Destroy(gameObject);
    }

    public virtual void OnTriggerEnter2D(Collider2D col)
    {
        if (!lockState)
        {
            // Any collider entering, not only the player, makes an unlocked spider passive.
            ChangeState(SpiderStates.PASSIVE);

            if (col.tag == "Player")
            {
                col.GetComponent<PlayerInput>().interactionVolume = gameObject;
            }
        }
    }

    public virtual void OnTriggerExit2D(Collider2D col)
    {
        // Clears the player's interaction object on exit even when the state is locked, so a
        // leaving spider does not stay registered.
        if (col.tag == "Player")
        {
            col.GetComponent<PlayerInput>().interactionVolume = null;
        }
    }
}
