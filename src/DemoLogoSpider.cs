/*
 * A spider with no sounds that keeps roaming toward one random far-off point at 1.3 times the
 * maximum speed, drawn at 0.4 scale.
 */
using UnityEngine;

public class DemoLogoSpider : SpiderBase
{
    public Vector3 targetPos;

    public override void Awake()
    {
        playSounds = false;

        base.Awake();
    }

    public override void Start()
    {
        base.Start();

        name = "DemoLogoSpider";

        // Integer Random.Range excludes the top, so each coordinate is a whole number from -2000
        // to 1999.
        targetPos = new Vector3(Random.Range(-2000, 2000), Random.Range(-2000,2000), 0f);
        transform.localScale = new Vector3(0.4f, 0.4f, 1);
    }
    public override void Update()
    {
        base.Update();

        if (currentState != SpiderStates.ROAM)
        {
            ChangeState(SpiderStates.ROAM);
        }

        switch (currentState)
        {
            case SpiderStates.ROAM:
                // This replaces the random speed ChangeState just set: 1.1 × 1.3 = 1.43.
                currentMoveSpeed = moveSpeedMax * 1.3f;
                MoveTowards(targetPos);
                break;
        }
    }
}
