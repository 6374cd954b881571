/*
 * Keeps a clock box on a custom transform, or on the tagged player plus an HUD offset, and copies
 * the stored time string into its child Text each frame. On request it plays a hide animation and
 * then asks the HUD to remove it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using myNamespace;

public class ClockUIHolder : MonoBehaviour {

    public GameObject playerRef;
    public GameHUD hudRef;

    public Transform customCoord;
    public string timeAsText;

    public GameObject textGO;

    protected Animator animRef;
    protected Vector3 offset;
    protected float moveSpeed;
    protected Vector3 moveTowards;
    protected float instantMoveRange;

    private void Awake() {
        gameObject.name = "ClockBox";
        animRef = GetComponent<Animator>();
    }

    private void Start() {
        // These values are copied from the HUD once in Start, so hudRef must be assigned by then,
        // and later HUD changes are not picked up.
        offset = hudRef.ClockPositionOffset;
        moveSpeed = hudRef.ClockMoveSpeedMod;
        instantMoveRange = hudRef.ClockInstantMoveRange;
    }

    private void Update() {
        if (playerRef == null) {
            playerRef = GameObject.FindGameObjectWithTag("Player");
        }

        if (playerRef != null) {
            if (customCoord == null) {
                moveTowards = playerRef.transform.position + offset;
            } else {
                moveTowards = customCoord.position;
            }
            transform.position = moveTowards;
        }

        if(timeAsText != string.Empty) {
            textGO.GetComponent<Text>().text = timeAsText;
        }
    }

    public void RemoveSelf(bool animate = true) {
        StartCoroutine("RemoveSelfCoroutine", animate);
    }

    private IEnumerator RemoveSelfCoroutine(bool animate) {
        if (animate) {
            AnimationClip clip = Resources.Load("UI/UI_Objects/Animations/ClockBox/HideAnim") as AnimationClip;
            animRef.SetTrigger("HideAnim");
            // The wait lasts as long as the hide clip loaded from Resources, so the HUD removes
            // the box only after that animation's length has passed.
            yield return new WaitForSeconds(clip.length);
        }
        hudRef.RemoveClockUI();
        yield return null;
    }
}
