/*
 * Follows the tagged player at an HUD-supplied offset and runs a hide sequence that can be
 * cancelled. RemoveTutorialBox starts a coroutine that triggers the hide animation, waits the clip
 * length, then clears the HUD's reference and destroys the object. InterruptHide can stop that
 * coroutine first and trigger the interrupted animation instead. isAnimatingHide keeps a second
 * sequence from starting while one is running.
 */
using UnityEngine;
using System.Collections;
using myNamespace;

public class InteractTutorial : MonoBehaviour {

    public Animator animRef;
    public GameObject playerRef;
    public GameHUD gameHUDRef;

    private Vector3 offset;

    public bool isAnimatingHide;
    private bool wasInterrupted;

    private IEnumerator HideSequence;

    private void Start() {
        offset = gameHUDRef.InteractTutorialPositionOffset;
        HideSequence = RemoveTutorialBoxSeq();
    }

    private void Update() {

        if(playerRef == null) {
            playerRef = GameObject.FindGameObjectWithTag("Player");
        }

        if (playerRef != null) {
            transform.position = playerRef.transform.position + offset;
        }
    }

    public void RemoveTutorialBox() {
        if (!isAnimatingHide) {
            wasInterrupted = false;
            isAnimatingHide = true;
            // A new enumerator is built for each run because the one created in Start or by an
            // earlier run may already be partly or fully consumed.
            HideSequence = RemoveTutorialBoxSeq();
            StartCoroutine(HideSequence);
        }
    }
    
    public IEnumerator RemoveTutorialBoxSeq() {
        if (isAnimatingHide) {
            AnimationClip clip = Resources.Load("UI/UI_Objects/Animations/InteractTutorial/HideAnim") as AnimationClip;
            animRef.SetTrigger("HideAnim");
            yield return new WaitForSeconds(clip.length);
            if (!wasInterrupted) { 
                DoRemove();
            } else {
                wasInterrupted = false;
            }
                
        }
        yield return null;
    }

    private void DoRemove() {
        // The HUD's reference is cleared before destruction so the HUD does not keep pointing at a
        // destroyed object.
        gameHUDRef.InteractTutorialRef = null;
        Destroy(gameObject);
    }

    public void InterruptHide() {
        wasInterrupted = true;
        isAnimatingHide = false;
        if (HideSequence != null) {
            StopCoroutine(HideSequence);
            HideSequence = null;
        }
        animRef.SetTrigger("Interrupted");
        animRef.ResetTrigger("HideAnim");
    }
}
