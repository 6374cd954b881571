/*
 * Shows a prompt box at an interaction point. Each frame it copies the point's current text,
 * follows its position, and triggers show or hide animations on the box and its child text as the
 * player enters or leaves acceptedDistance. isShowing records which animation was last triggered,
 * and canShow lets a caller keep the box hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using myNamespace;

public class InteractionBox : MonoBehaviour {

    public GameObject playerRef;
    public Transform coord;
    public Text textRef;

    protected Animator boxAnimRef;
    protected Animator textAnimRef;

    protected bool isShowing;
    protected float acceptedDistance = 6.4f;

    public bool canShow = true;

    private void Awake() {
        // A child named Text must carry both a Text and an Animator component.
        textRef = transform.FindChild("Text").GetComponent<Text>();
        boxAnimRef = GetComponent<Animator>();
        textAnimRef = transform.FindChild("Text").GetComponent<Animator>();
    }

    private void Start() {
        textRef.text = string.Empty;
    }

    private void Update() {
        if (coord != null) {
            string currentText = coord.GetComponent<InteractionTextBase>().currentText;
            textRef.text = currentText;
        }

        if (playerRef != null && coord != null) {
            // With acceptedDistance 6.4, a player 5 units away triggers the show animation once,
            // and moving out to 7 units triggers the hide.
            if(Vector3.Distance(playerRef.transform.position, coord.position) < acceptedDistance) {
                if (!isShowing && canShow) {
                    AnimateShow();
                }
            } else {
                if (isShowing) {
                    AnimateHide();
                }
            }
        } else if(playerRef == null) {
            playerRef = GameObject.Find("Player");
        }

        if (coord != null) {
            transform.position = coord.position;
        }
    }

    public void UpdateText() {
        if (coord) {
            coord.GetComponent<InteractionTextBase>().UpdateText();
            textRef.text = coord.GetComponent<InteractionTextBase>().currentText;
        }
    }

    public void AnimateShow() {
        if (!isShowing) {
            canShow = true;
            isShowing = true;
            // Clearing pending triggers on both animators first stops a queued opposite trigger
            // from firing straight after this one.
            ResetTriggers();
            boxAnimRef.SetTrigger("ShowAnim");
            textAnimRef.SetTrigger("ShowAnim");

        }
    }

    public void AnimateHide(bool enable = true) {
        if (isShowing) {
            // Passing false leaves canShow off, so Update will not show the box again when the
            // player comes back in range until AnimateShow is called.
            canShow = enable;
            isShowing = false;
            ResetTriggers();
            boxAnimRef.SetTrigger("HideAnim");
            textAnimRef.SetTrigger("HideAnim");

        }
    }

    protected void ResetTriggers() {
        boxAnimRef.ResetTrigger("ShowAnim");
        boxAnimRef.ResetTrigger("HideAnim");
        textAnimRef.ResetTrigger("ShowAnim");
        textAnimRef.ResetTrigger("HideAnim");
    }
}
