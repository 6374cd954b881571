/*
 * A spider that only passes through. Whatever state it starts in, its first Update switches it to
 * LEAVE_ROOM, which locks the state. It then wobbles toward the chosen exit and destroys itself
 * once within 0.5 units.
 */
using UnityEngine;

using myNamespace;

public class PassingSpider : SpiderBase
{
    public override void Awake()
    {
        base.Awake();

        if (currentTheme == Theme.REALITY)
        {
            //lower size if reality
            transform.localScale = new Vector3(0.15f, 0.15f, 1f);
        }
    }

    public override void Start()
    {
        base.Start();

        name = "PassingSpider";
    }

    public override void Update()
    {
        base.Update();

        if (!lockState)
        {
            // Once LEAVE_ROOM locks the state, this counter stops.
            changeStateCounter += Time.deltaTime;
        }

        switch (currentState)
        {
            case SpiderStates.MOVE_TO_CENTER:
                ChangeState(SpiderStates.LEAVE_ROOM);
                break;
            case SpiderStates.PASSIVE:
                ChangeState(SpiderStates.LEAVE_ROOM);
                break;
            case SpiderStates.ROAM:
                ChangeState(SpiderStates.LEAVE_ROOM);
                break;
            case SpiderStates.HUNT:
                ChangeState(SpiderStates.LEAVE_ROOM);
                break;
            case SpiderStates.LEAVE_ROOM:
                MoveInGeneralDirectionOf(leaveCoordGO.transform.position);

                if (Vector2.Distance(gameObject.transform.position, leaveCoordGO.transform.position) < leaveDistance)
                {
                    // Passing false skips removing it from the player's fear list. OnRemove still
                    // stops its sounds before it is destroyed.
                    LeaveRoom(false);
                }

                break;
        }
    }
}
