/*
 * Relays animation-event callbacks from the pause panel holder to PauseMenu. Its CanClick also
 * pauses audio again after re-enabling the buttons.
 */
using UnityEngine;

public class PauseItemHolder : MonoBehaviour
{
    public PauseMenu pauseRef;

    public void ResumeGameAnimFinished()
    {
        pauseRef.ResumeGameAnimFinished();
    }

    public void ComeFromPauseToOptions()
    {
        pauseRef.ComeFromPauseToOptions();
    }

    public void CanClick()
    {
        pauseRef.CanClick();
        pauseRef.PauseAudio();
    }
}
