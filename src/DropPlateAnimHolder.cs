/*
 * Forwards a crash-sound call to the KDropPlateVolume on the configured object.
 */
using UnityEngine;

public class DropPlateAnimHolder : MonoBehaviour
{
    public GameObject dropPlateVolumeGO;
    public void PlayCrashSound()
    {
        dropPlateVolumeGO.GetComponent<KDropPlateVolume>().PlayCrashSound();
    }
}
