/*
 * A silent spider that first wobbles, within ±30°, at minimum speed toward the room object's
 * position. It then chases the player in a straight line at the original speed and turns passive
 * once within 0.1 units. Outside cinematics, touching the player makes it face the player, turn
 * passive with a 10 s state timer, and report a KILL_SPIDER phobia event of severity ONE.
 */
using UnityEngine;

public class HuntSpider : SpiderBase
{
    public override void Awake()
    {
        playSounds = false;

        base.Awake();
    }

    public override void Start()
    {
        base.Start();

        name = "HuntSpider";
    }
    public override void Update()
    {
        base.Update();

        changeStateCounter += Time.deltaTime;

        switch (currentState)
        {
            case SpiderStates.MOVE_TO_CENTER:
                currentMoveSpeed = moveSpeedMin;
                bool reachedCenter = MoveInGeneralDirectionOf(roomGO.transform.position);

                if (reachedCenter)
                {
                    ChangeState(SpiderStates.HUNT);
                }
                break;
            case SpiderStates.HUNT:
                currentMoveSpeed = moveSpeedOriginal;
                MoveTowards(playerGO.transform.position);
                if (Vector3.Distance(transform.position, playerGO.transform.position) < acceptedDistance)
                {
                    ChangeState(SpiderStates.PASSIVE);
                }
                break;
        }
    }

    public override void OnTriggerEnter2D(Collider2D col)
    {
        if (!inCinematic)
        {
            base.OnTriggerEnter2D(col);

            if (col.gameObject.tag == "Player")
            {
                RotateTo(col.transform.position);

                ChangeState(SpiderStates.PASSIVE);
                // Set after ChangeState, which would otherwise leave a random 10 to 16 seconds
                // here.
                changeStateCounterMax = 10f;

                GameHandler GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
                GH.StatRef.StatChangePhobEvent(myNamespace.EventPhobiaType.KILL_SPIDER, myNamespace.EventSeverityLevel.ONE);
            }
        }
    }
}
