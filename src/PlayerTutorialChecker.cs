/*
 * Decides whether the HUD's interact tutorial is shown for the player's current volume.
 * UpdateTutorials shows it, or interrupts a hide in progress, when tutorials are on, it hasn't
 * been seen, the player may interact and the volume allows interaction outside the menu; otherwise
 * it removes it.
 */
using UnityEngine;

public class PlayerTutorialChecker : MonoBehaviour {
    public GameObject currentVolume;

    public GameHandler GH;
    public GameHUD hudRef;

    public void Start() {
        // Lets just grab these here seems much easier.
        GetReferences();
    }


    /// <summary>
    /// Does nothing at all under the REALITY theme, and removes nothing when
    /// GetShowInteractTutorial is false.
    /// </summary>
    public void UpdateTutorials( GameObject interactionVolume ) {
        // BE reality has no interact tutorial.
        if ( GH.ThemeHandlerRef.CurrentTheme != myNamespace.Theme.REALITY ) {
            currentVolume = interactionVolume;

            if ( hudRef == null ) {
                // hudRef is fetched again whenever it is still missing.
                GetReferences();
            }

            if ( GH.GetShowInteractTutorial() ) {
                // Don't show interact tutorial if the volume is readon only or the player can't interact.
                if ( !GH.hasSeenInteractTutorial && hudRef != null && currentVolume != null && GH.PlayerHandlerRef.playerCanInteract ) {
                    BaseVolume volBs = currentVolume.GetComponent<BaseVolume>();

                    if ( volBs.CanInteractCheck() && !GH.CurrentRoomScript.player.GetComponent<PlayerInput>().isInInteractionMenu ) {
                        if ( hudRef.InteractTutorialRef != null ) {    // Already exists
                            if ( hudRef.InteractTutorialRef.GetComponent<InteractTutorial>().isAnimatingHide ) {  // Ongoing, in progress of being removed. Interrupt
                                hudRef.InteractTutorialRef.GetComponent<InteractTutorial>().InterruptHide();
                            }
                        } else {
                            // Does not exist -> Create
                            hudRef.CreateInteractTutorial();
                        }

                        // Returning here keeps the removal below from running once the tutorial is
                        // shown.
                        return;
                    }
                }


                // Should remove
                if ( hudRef ) {
                    hudRef.RemoveInteractTutorial( false );
                }
            }
        }
    }


    /// <summary>
    /// Looks up PlayerInput only while GH is unset, then takes its GH or else finds the GameHandler
    /// object by name; if this object has no PlayerInput, GH stays unset. The HUD reference is
    /// taken from the wrapper only if it is still empty.
    /// </summary>
    public void GetReferences() {
        PlayerInput script = null;

        if ( GH == null ) {
            script = this.GetComponent<PlayerInput>();
        }

        if ( script != null ) {
            if ( script.GH != null ) {
                GH = script.GH;
            } else {
                GH = GameObject.Find( "GameHandler" ).GetComponent<GameHandler>();
            }
        }

        if ( hudRef == null && GH != null && GH.WrapperRef != null && GH.WrapperRef.GameHUDScript != null ) {
            hudRef = GH.WrapperRef.GameHUDScript;
        }
    }
}
