/*
 * Animates one drifting steam puff. Awake picks a life of 5 to 7 s and a speed of 0.03 to 0.13,
 * and Start picks a drift target up to 4 units from spawnCoordinate on each axis. Update eases
 * toward that target and fires the End trigger on both animators when the life runs out. It
 * destroys the object once the End clip's length has also passed.
 */
using UnityEngine;

public class ShowerSteam : MonoBehaviour
{
    public GameObject lightRef;
    protected Animator lightAnimRef;
    protected Animator spriteAnimRef;
    protected float lifeTimeCounter;
    protected float lifeTimeCounterMax;
    protected float lifeTimeCounterMaxMax = 7f;
    protected float lifeTimeCounterMaxMin = 5f;
    protected float endAnimLength;
    protected float moveSpeed = 0.1f;
    protected float moveSpeedMax = 0.13f;
    protected float moveSpeedMin = 0.03f;
    protected bool hasStartedFadeOut;
    protected Vector3 moveTowardsCoord;
    /// <summary>
    /// Must be set before the first frame, because Start reads it to place the drift target.
    /// </summary>
    public Vector3 spawnCoordinate;

    protected void Awake()
    {
        AnimationClip endAnimClip = Resources.Load("Prefabs/Events/Loneliness/HotShower/Animations/Sprite/End") as AnimationClip;
        endAnimLength = endAnimClip.length;

        lightAnimRef = lightRef.GetComponent<Animator>();
        spriteAnimRef = GetComponent<Animator>();

        lifeTimeCounterMax = UnityEngine.Random.Range(lifeTimeCounterMaxMin, lifeTimeCounterMaxMax);

        moveSpeed = UnityEngine.Random.Range(moveSpeedMin, moveSpeedMax);
    }

    protected void Start()
    {
        float offset = 4f;

        moveTowardsCoord = new Vector3(UnityEngine.Random.Range(-offset, offset),
                                    UnityEngine.Random.Range(-offset, offset),
                                    0)
                                    + spawnCoordinate;
    }

    protected void Update()
    {
        lifeTimeCounter += Time.deltaTime;

        // Each frame covers a Time.deltaTime × moveSpeed fraction of the remaining distance. At 60
        // fps with speed 0.1 that is about 9.5% per second, so the puff slows as it nears the
        // target.
        transform.position = Vector3.Lerp(transform.position, moveTowardsCoord, Time.deltaTime * moveSpeed);

        if (lifeTimeCounter >= lifeTimeCounterMax && !hasStartedFadeOut)
        {
            hasStartedFadeOut = true;
            StartFadeOut();
        }

        // Example: with a 6 s life, the fade starts at 6 s and the object is destroyed at 6 s plus
        // the End clip length.
        if (lifeTimeCounter >= lifeTimeCounterMax + endAnimLength)
        {
            RemoveSelf();
        }
    }

    public void StartFadeOut()
    {
        lightAnimRef.SetTrigger("End");
        spriteAnimRef.SetTrigger("End");
    }

    public void RemoveSelf()
    {
        Destroy(gameObject);
    }
}
