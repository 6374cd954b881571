/*
 * A spider tied to a SpiderVolume. It wobbles to the volume's position, turns passive and
 * activates the volume's interaction, and while roaming it later jumps to a random state. HUNT
 * walks straight at the player until within 0.1 units. LEAVE_ROOM walks toward a random spawn
 * point and asks the volume to deactivate once within 0.5 units.
 */
using UnityEngine;

using myNamespace;

public class SmallSpider : SpiderBase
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

        name = "SmallSpider";
    }

    public override void Update()
    {
        base.Update();

        if (!lockState)
        {
            changeStateCounter += Time.deltaTime;
        }

        switch (currentState)
        {
            case SpiderStates.MOVE_TO_CENTER:
                bool movedInDirectionOfCenter = MoveInGeneralDirectionOf(volumeRef.transform.position);

                if (movedInDirectionOfCenter)
                {
                    ChangeState(SpiderStates.PASSIVE);
                    volumeScriptRef.ActivateInteraction();
                }
                break;
            case SpiderStates.PASSIVE:

                break;
            case SpiderStates.ROAM:
                roamingDirectionCounter += Time.deltaTime;
                MoveForward();

                if (roamingDirectionCounter >= roamingDirectionCounterMax)
                {
                    roamingDirectionCounter = 0;
                    SetRandomMoveSpeed();
                    // The first heading lasts 2 s. Each later one lasts a random 1 to 4 s with a
                    // fresh speed of 0.5 to 1.1.
                    roamingDirectionCounterMax = UnityEngine.Random.Range(roamingDirectionCounterRandomMin, roamingDirectionCounterRandomMax);
                    // RotateTo takes a position, so this faces a random point within one unit of
                    // the world origin on each axis.
                    RotateTo(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0f));
                }

                if (changeStateCounter >= changeStateCounterMax)
                {
                    // The integer range excludes its top, so with lastStateIndex at 3 this picks
                    // PASSIVE, ROAM, HUNT or LEAVE_ROOM but not MOVE_TO_CENTER. Picking ROAM again
                    // re-rolls and restarts the timer.
                    int tempInt = UnityEngine.Random.Range(0, lastStateIndex + 1);
                    ChangeState((SpiderStates)tempInt);
                }
                break;
            case SpiderStates.HUNT:
                MoveTowards(playerGO.transform.position);
                if (Vector3.Distance(transform.position, playerGO.transform.position) < acceptedDistance)
                {
                    ChangeState(SpiderStates.PASSIVE);
                }
                break;
            case SpiderStates.LEAVE_ROOM:
                MoveInGeneralDirectionOf(leaveCoordGO.transform.position);

                if (Vector2.Distance(gameObject.transform.position, leaveCoordGO.transform.position) < leaveDistance)
                {
                    volumeScriptRef.DeactivateVolume(true);
                }
                break;
        }
    }
}
