/*
 * Fires the animator's Ripple trigger at random intervals.
 */
using UnityEngine;

public class RainGroundRipple : MonoBehaviour
{
    public Animator animRef;

    float counter;
    float counterMax = 0.2f;
    float counterMaxMin = 0.1f;
    float counterMaxMax = 1f;

    float animTime = 0.7f;

    private void Awake()
    {
        counterMax = Random.Range(counterMaxMin, counterMaxMax);
    }

    private void Update()
    {
        counter += Time.deltaTime;

        if(counter >= counterMax)
        {
            counter = 0;
            // Later gaps are 0.7 plus 0.1 to 1 seconds, so triggers after the first are at least
            // 0.8 seconds apart.
            counterMax = animTime + Random.Range(counterMaxMin, counterMaxMax);
            animRef.SetTrigger("Ripple");
        }
    }
}
