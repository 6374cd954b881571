/*
 * Two MonoBehaviours that each forward Call_PlayFootstepSFX to PlayFootstepSFX on their assigned
 * PlayerAnimationHandler; animRef must be set before the call.
 */
using UnityEngine;

public class ScaredAnimFuncInterface : MonoBehaviour {
    public PlayerAnimationHandler animRef;

    public void Call_PlayFootstepSFX() {
        animRef.PlayFootstepSFX();
    }
}


public class SadAnimFuncInterface : MonoBehaviour {
    public PlayerAnimationHandler animRef;

    public void Call_PlayFootstepSFX() {
        animRef.PlayFootstepSFX();
    }
}
