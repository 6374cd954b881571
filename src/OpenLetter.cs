/*
 * Drives the escalating letter-reading effects once StartLetterEffects is called. A shared timer
 * unlocks shaking after 4 s, tear spawns after 12 s and a screen blackout after 16 s, and each
 * runs every frame from then on. The shake jitters the object around its start position with
 * growing strength, and tears are prefabs placed at random points inside tearBounds. The blackout
 * moves to a second severity 8 s after it begins. EndLetterEffects stops everything and hides the
 * blackout only if it was shown.
 */
using UnityEngine;

public class OpenLetter : MonoBehaviour
{
    public GameHandler GH;
    public LetterSceneHolder LetterSceneRef;
    /// <summary>
    /// Shake strength starts at 0.5 and grows by 0.1 per second up to 2, which takes about 15 s.
    /// The jitter range is ±0.05 × multiplier / 2, so it grows from ±0.0125 to ±0.05 units.
    /// </summary>
    float shakeMultiplier = 0.5f;
    float shakeMultiplierMax = 2f;
    bool isEffectsActive;
    Vector2 originalPosition;
    Vector2 moveTowards;
    Vector2 lastPosition;
    float shakeMoveCounter;
    public BoxCollider2D tearBounds;
    float spawnTearCounter;
    /// <summary>
    /// Starts at 0, so the first tear appears on the first frame of the tear phase.
    /// </summary>
    float spawnTearCounterMax;
    float spawnTearCounterMaxMax = 8.5f;
    float spawnTearCounterMaxMin = 6f;
    float spawnTearCounterMaxModifier = 1f;
    /// <summary>
    /// The modifier drops by 0.5 per tear while it is above 0. The gap after the first tear is a
    /// random 6 to 8.5 s plus 0.5, and from the second tear on it is plus 0.
    /// </summary>
    float spawnTearCounterMaxModifierChange = -0.5f;
    float blackOutSeverityCounter;
    float blackOutSeverityCounterMax = 8f;
    bool hasSetBlackOutSeverityOne;
    bool hasSetBlackOutSeverityTwo;
    void Start()
    {
        originalPosition = transform.position;
        moveTowards = originalPosition;
        lastPosition = originalPosition;
    }
    float effectActivationCounter;
    float effectActivationCounterShake = 4f;
    float effectActivationCounterTears = 12f;
    float effectActivationCounterBlackOut = 16f;
    public void StartLetterEffects()
    {
        isEffectsActive = true;
    }
    public void EndLetterEffects()
    {
        isEffectsActive = false;
        if (hasSetBlackOutSeverityOne)
        {
            LetterSceneRef.GH.CameraRef.HideBlackOut(true);
            LetterSceneRef.GH.CameraRef.ToggleBlackAndWhiteOutCustomFollow(false, new Vector2(0, 0));
        }
    }
    void Update()
    {
        if (isEffectsActive)
        {
            // Stops advancing once it reaches 16 s, the largest threshold, because every later
            // check only compares against the thresholds.
            if (effectActivationCounter < effectActivationCounterShake || effectActivationCounter < effectActivationCounterTears
                || effectActivationCounter < effectActivationCounterBlackOut)
            {
                effectActivationCounter += Time.deltaTime;
            }

            // shake
            if (effectActivationCounter >= effectActivationCounterShake)
            {
                if (shakeMultiplier < shakeMultiplierMax)
                {
                    shakeMultiplier += (0.1f) * Time.deltaTime;
                }

                // A new jitter target is picked only when the current one is reached. The first
                // frame picks one at once, because moveTowards starts at the original position.
                if (Vector2.Distance(transform.position, moveTowards) < 0.005f)
                {
                    lastPosition = moveTowards;
                    moveTowards = new Vector2(originalPosition.x + UnityEngine.Random.Range(-0.05f, 0.05f) * (shakeMultiplier / 2),
                        originalPosition.y + UnityEngine.Random.Range(-0.05f, 0.05f) * (shakeMultiplier / 2));
                    shakeMoveCounter = 0;
                }

                // Lerp clamps its factor at 1, and shakeMoveCounter rises at 4 × multiplier per
                // second. Each target is therefore reached in 0.5 s at strength 0.5 and in 0.125 s
                // at 2. Assigning a Vector2 sets z to 0.
                transform.position = Vector2.Lerp(lastPosition, moveTowards, shakeMoveCounter);
                shakeMoveCounter += Time.deltaTime * shakeMultiplier * 4;
            }

            //tears
            if (effectActivationCounter >= effectActivationCounterTears)
            {
                spawnTearCounter += Time.deltaTime;
                if (spawnTearCounter >= spawnTearCounterMax)
                {
                    CreateTear();
                    spawnTearCounter = 0;
                    if (spawnTearCounterMaxModifier > 0f) { spawnTearCounterMaxModifier += spawnTearCounterMaxModifierChange; }
                    spawnTearCounterMax = UnityEngine.Random.Range(spawnTearCounterMaxMin, spawnTearCounterMaxMax) + spawnTearCounterMaxModifier;
                }
            }

            //darken screen
            if (effectActivationCounter >= effectActivationCounterBlackOut)
            {
                if (!hasSetBlackOutSeverityOne)
                {
                    LetterSceneRef.GH.CameraRef.ShowBlackOut(false);
                    LetterSceneRef.GH.CameraRef.ToggleBlackAndWhiteOutCustomFollow(true, new Vector2(0, 0));
                    hasSetBlackOutSeverityOne = true;
                }

                if (!hasSetBlackOutSeverityTwo)
                {
                    blackOutSeverityCounter += Time.deltaTime;
                    if (blackOutSeverityCounter >= blackOutSeverityCounterMax)
                    {
                        LetterSceneRef.GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_2();
                        hasSetBlackOutSeverityTwo = true;
                    }
                }
            }
        }
    }
    void CreateTear()
    {
        GameObject tear = Instantiate(Resources.Load("Prefabs/Bad Ending/BE_LetterTear") as GameObject);
        tear.transform.SetParent(tearBounds.transform);

        float randomX = UnityEngine.Random.Range(tearBounds.bounds.min.x, tearBounds.bounds.max.x);
        float randomY = UnityEngine.Random.Range(tearBounds.bounds.min.y, tearBounds.bounds.max.y);

        tear.transform.position = new Vector3(randomX, randomY, 0f);

        GH.SoundRef.SFXRef.PlayBE_LetterFP_Tear();
    }
}
