/*
 * Shows and hides a tutorial text box that follows the player, and can remove itself. isShowing
 * keeps repeated show or hide calls from retriggering the animations, and RemoveTutorialBox clears
 * the HUD's reference to the box before destroying the object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialBox : MonoBehaviour {
    public GameObject playerRef;
    public GameHUD gameHUDRef;
    public Text textRef;
    protected Animator boxAnimRef;
    protected Animator textAnimRef;
    protected bool isShowing;
    public bool canShow = true;
    protected float acceptedDistance = 6.0f;

    void Awake() {
        name = "TutorialBoxHolder";
        // These child paths must match the prefab; Awake also renames the object to
        // TutorialBoxHolder.
        textRef = transform.FindChild("TutorialBox/Text").GetComponent<Text>();
        boxAnimRef = transform.FindChild("TutorialBox").GetComponent<Animator>();
        textAnimRef = transform.FindChild("TutorialBox/Text").GetComponent<Animator>();
    }

    void Update() {
        if (playerRef) {
            transform.position = playerRef.transform.position;
        } else {
            // Found by object name here rather than by tag, and retried each frame until found.
            playerRef = GameObject.Find("Player");
        }
    }

    public void UpdateText(String tutorialText) {
        textRef.text = tutorialText;
    }

    public void ShowTutorialBox() {
        if (isShowing == false) {
            isShowing = true;
            AnimateShow();
        }
    }

    public void HideTutorialBox() {
        if (isShowing == true) {
            isShowing = false;
            AnimateHide(true);
        }
    }

    public void AnimateShow() {
        canShow = true;
        ResetTriggers();
        boxAnimRef.SetTrigger("ShowAnim");
        textAnimRef.SetTrigger("ShowAnim");
    }

    public void AnimateHide(bool enable = true) {
        // RemoveBox passes false, so canShow stays false while the box is going away.
        canShow = enable;
        isShowing = false;
        ResetTriggers();
        boxAnimRef.SetTrigger("HideAnim");
        textAnimRef.SetTrigger("HideAnim");
    }

    /// <summary>
    /// Clearing both triggers stops an opposite trigger that is still queued from firing after this
    /// one.
    /// </summary>
    protected void ResetTriggers() {
        boxAnimRef.ResetTrigger("ShowAnim");
        boxAnimRef.ResetTrigger("HideAnim");
        textAnimRef.ResetTrigger("ShowAnim");
        textAnimRef.ResetTrigger("HideAnim");
    }

    public void RemoveTutorialBox(bool animateHide = true) {
        StartCoroutine("RemoveBox", animateHide);
    }

    IEnumerator RemoveBox(bool animateHide) {
        // Without animation, or when the box is not showing, the reference is cleared and the
        // object destroyed at once.
        if(animateHide == true && isShowing == true) {
            AnimateHide(false);
            AnimationClip hideClip = Resources.Load("UI/UI_Objects/Animations/TutorialBox/AnimHide") as AnimationClip;
            yield return new WaitForSeconds(hideClip.length);
            gameHUDRef.InteractTutorialRef = null;
            Destroy(gameObject);
        } else {
            gameHUDRef.InteractTutorialRef = null;
            Destroy(gameObject);
        }
        yield return null;
    }
}
