/*
 * Relays animation-event calls from the options panel holder to the PauseMenu in pauseRef.
 */
using UnityEngine;

public class OptionsItemHolder : MonoBehaviour
{
    public PauseMenu pauseRef;

    public void ComeFromOptionsToPause()
    {
        pauseRef.ComeFromOptionsToPause();
    }

    public void CanClick()
    {
        pauseRef.CanClick();
    }
}
