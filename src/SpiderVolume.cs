/*
 * Runs the kitchen spider event. ActivateVolume spawns a spider once the event-chance handler
 * allows it, and ActivateInteraction offers the kill choice. Update withdraws the choice and sends
 * the spider away after a random 10 to 37 seconds. Choosing KILL_SPIDER starts the
 * KillSpiderSequence coroutine, which waits out the enter clip and any text-tree pause, removes
 * the spider partway through the kill clip and then leaves the volume. isActive marks a running
 * event and canTakeInteractions marks an offered choice; both must be true for the timeout to
 * count.
 */
using UnityEngine;
using System.Collections;
using myNamespace;

public class SpiderVolume : KitchenVolume
{
    
    private bool isActive = false;
    private bool canTakeInteractions = false;
    private GameObject spiderRef;
    public GameObject[] spawnGOs;
    private float activeCounter = 0f;
    /// <summary>
    /// Timeout for the current offer, redrawn by ResetCounters between the min and max below.
    /// </summary>
    private float activeCounterMax = 15f;
    private float activeCounterMaxMin = 10f;
    private float activeCounterMaxMax = 37f;
    private float enterTime;
    private float killTime;
    /// <summary>
    /// Delay in seconds after the text-tree pause before the spider is removed and the kill sound
    /// plays.
    /// </summary>
    private float killWaitTime = 1.5f;

    public override void Awake()
    {
        base.Awake();

        AnimationClip enter = Resources.Load("Prefabs/Player_And_Handlers/Animations/Event/KillSpider/Kill_Spider_Enter") as AnimationClip;
        enterTime = enter.length;

        AnimationClip kill = Resources.Load("Prefabs/Player_And_Handlers/Animations/Event/KillSpider/Kill_Spider") as AnimationClip;
        killTime = kill.length;
    }

    public override void Start()
    {
        base.Start();
        checkForNarrationOnSelection = false;
        ResetCounters();

        // Set 0.1 s before the end of the enter clip.
        textTreeCounterMax = enterTime - 0.1f;
    }

    public override void Update()
    {
        base.Update();

        if (this.isActive  && this.canTakeInteractions)
        {
            activeCounter += Time.deltaTime;

            if (activeCounter >= activeCounterMax)
            {
                DeactivateInteraction();
                ResetCounters();
            }
        }
    }

    public override bool EnteredInteractionMenu(GameObject playerGO)
    {
        if (GH.InteractionChoiceRef.SpiderSelection.canTakeInteraction == false)
        {
            
            return false;
        }
        
        bool canUseVolume = base.EnteredInteractionMenu(playerGO);


        if (canUseVolume == false)
        {
            return false;
        }

        // The player shows the scared idle as soon as the menu is entered.
        PAH.SetAnimation(AnimState_Normal.NONE, AnimState_Scared.IDLE, AnimState_Sad.NONE, AnimState_Event.NONE);


        // set directions
        if (spiderRef && playerGO)
        { 
            // Horizontal position decides facing first; vertical position is used only when both x
            // values are exactly equal.
            if (spiderRef.transform.position.x < playerGO.transform.position.x)
            {
                PAH.SetLeftDirection();
            }
            else if (spiderRef.transform.position.x > playerGO.transform.position.x)
            {
                PAH.SetRightDirection();
            }
            else if(spiderRef.transform.position.y < playerGO.transform.position.y)
            {
                PAH.SetDownDirection();
            }
            else if (spiderRef.transform.position.y > playerGO.transform.position.y)
            {
                PAH.SetUpDirection();
            }
        }

        Debug.Log("ENTERED SPIDER VOLUME");

        return true;
    }

    public override void ChoiceSelection(InteractionType type)
    {
        base.ChoiceSelection(type);

        if (this.chosenIntType == InteractionType.KILL_SPIDER) // KICHEN KILL SPIDER 
        {

            GH.StatRef.StatChangePhobEvent(EventPhobiaType.KILL_SPIDER, EventSeverityLevel.NONE);
            // The spider stays for now: no leave order is sent and no menu animation plays.
            // DeactivateVolume(false) below keeps spiderRef, so the coroutine can remove the
            // spider at the kill moment.
            DeactivateInteraction(false, false);
            PAH.SetAnimation(AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.KILL_SPIDER);
            // Started by name, so the string must match the coroutine method.
            StartCoroutine("KillSpiderSequence");
            DeactivateVolume(false);
        }


    }

    IEnumerator KillSpiderSequence()
    {
        PAH.SetLeftDirection();
        GH.PlayerHandlerRef.SetScaredCounter(0, true);
        yield return new WaitForSeconds(enterTime);

        // Waits while a text tree has paused the volume; ResumeFromTextTree sets doUpdate back to
        // true and plays the kill clip.
        while (doUpdate == false) //sequence pause check
        {
            yield return null;
        }

        yield return new WaitForSeconds(killWaitTime);
        GH.PlayerHandlerRef.SetScaredCounter(-10f, true);
        RemoveSpider();
        GH.SoundRef.SFXRef.PlayKillSpiderSFX();

        // Waits out the rest of the kill clip; for example, a 3 s clip leaves 1.5 s after the
        // spider is removed.
        yield return new WaitForSeconds(killTime - killWaitTime);

        GH.PlayerHandlerRef.SetScaredCounter(0f, true);
        GH.PlayerHandlerRef.SetScared(true, true, true);

        GH.PlayerHandlerRef.addKillSpiderMF = true;

        LeaveVolume();


        yield return null;
        
    }

    public void ActivateInteraction()
    {
        canTakeInteractions = true;
        // The kill choice is enabled only when a spider exists.
        GH.InteractionChoiceRef.CheckKillSpider((spiderRef != null) ? true : false);
        GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
    }

    public void DeactivateInteraction(bool spiderLeaves = true, bool animateMenu = true)
    {
        // Runs only while the choice is offered, so a repeat call after the timeout or the kill
        // choice does nothing.
        if (canTakeInteractions)
        {
            canTakeInteractions = false;
            GH.InteractionChoiceRef.CheckKillSpider(false);
            if (animateMenu)
            {
                // An open menu is backed out first and closed 0.3 s later by DeactivateDelayed; a
                // closed one is deactivated at once.
                if (InteractionMenuRef.isMenuActive)
                {
                    InteractionMenuRef.BackPressed();
                    StartCoroutine("DeactivateDelayed");
                }
                else
                {
                    InteractionMenuRef.Deactivate(false);
                }
            }
            if (spiderLeaves)
            {
                // Needs spiderRef to be set; the kill path passes false here.
                spiderRef.GetComponent<SpiderBase>().ChangeState(SpiderBase.SpiderStates.LEAVE_ROOM);
            }
            
        }
    }

    IEnumerator DeactivateDelayed()
    {
        yield return new WaitForSeconds(0.3f);
        InteractionMenuRef.Deactivate(false);
        yield return null;
    }

    public void ActivateVolume()
    {
        // The event flag is consumed before spawning, so a second call does nothing until the flag
        // is set again.
        if (GH.EventChanceRef.GetCanGetSpider())
        {
            GH.EventChanceRef.SetCanGetSpider(false);
            isActive = true;
            // Player references are refreshed from the current room at each activation.
            playerRef = GH.CurrentRoomScript.player;
            PAH = playerRef.GetComponent<PlayerAnimationHandler>();
            PI = playerRef.GetComponent<PlayerInput>();
            CreateSpider();
        }
    }

    public void DeactivateVolume(bool alsoRemoveSpider = true)
    {
        isActive = false;
        ResetCounters();

        if (alsoRemoveSpider)
        {
            RemoveSpider(); 
        }
    }

    public void CreateSpider()
    {
        // At most one spider exists at a time; a call while one is alive does nothing.
        if (spiderRef == null)
        {
            spiderRef = Instantiate(Resources.Load("Prefabs/Events/Phobia/SmallSpider")) as GameObject;
            playerRef.GetComponent<PlayerMoodHandler>().AddFearObjectToList(spiderRef);
            spiderRef.transform.SetParent(this.transform);

            SpiderBase sb = spiderRef.GetComponent<SpiderBase>();

            sb.roomGO = GH.CurrentRoom;
            sb.playerGO = playerRef;
            sb.volumeRef = this.gameObject;
            sb.volumeScriptRef = this;

            sb.ChangeState(SpiderBase.SpiderStates.MOVE_TO_CENTER);

            // Random.Range on ints excludes the upper bound, so any index of spawnGOs can be
            // picked; an empty array would throw here.
            int randomChoice = Random.Range(0, spawnGOs.Length);
            spiderRef.transform.position = spawnGOs[randomChoice].transform.position;

            sb.arrayOfSpawnCoords = spawnGOs;
        }
    }

    public void RemoveSpider()
    {
        if (spiderRef != null)
        {
            // Clearing the reference right after telling the spider to leave lets CreateSpider
            // spawn a new one later.
            spiderRef.GetComponent<SpiderBase>().LeaveRoom(true);
            spiderRef = null;
        }
    }

    public void ResetCounters()
    {
        activeCounter = 0f;
        // Float Range, so any value from 10 to 37 seconds.
        activeCounterMax = Random.Range(activeCounterMaxMin, activeCounterMaxMax);
    }

    public override void ResumeFromTextTree()
    {
        // Replaces the base resume: clears the pause that KillSpiderSequence waits on and plays
        // the kill clip.
        doUpdate = true;
        PAH.SetTextTreeIsActive(false);
        PAH.SetAnimation(AnimState_Normal.NONE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.KILL_SPIDER_DO_KILL);
    }

    /// <summary>
    /// Empty override: entering text-tree idle leaves the current animation as it is.
    /// </summary>
    public override void EnterTextTreeIdle()
    {
        //do nothing!
    }
}
