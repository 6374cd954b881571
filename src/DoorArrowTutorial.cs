using UnityEngine;
using myNamespace;

public class DoorArrowTutorial : MonoBehaviour {

    public Animator animRef;
    public GameHandler GH;
    public Transform coordRef;
    public bool pointLeft;

    private float showCounter;
    /// <summary>
    /// Seconds of non-interacting time before the arrow appears.
    /// </summary>
    private float showCounterMax = 10f;

    private bool canShowArrow = true;

	void Update () {
        if (coordRef != null) {
            transform.position = coordRef.position;
        }

        // The timer only counts while a room is up and the player is not interacting; the arrow
        // plays once, then canShowArrow stays false.
        if (canShowArrow && GH.CurrentRoomScript != null && !GH.CurrentRoomScript.player.GetComponent<PlayerInput>().isInteracting) {
            showCounter += Time.deltaTime;
            if (showCounter > showCounterMax) {
                if (pointLeft) {
                    animRef.SetTrigger("Left");
                } else {
                    animRef.SetTrigger("Right");
                }
                canShowArrow = false;
            }
        }
	}

    public void RemoveSelf() {
        Destroy(gameObject);
    }
}
