/*
 * Forwards collisions of one named child collider to the player's PlayerInput: a child named
 * Front, Left or Right sets the matching blocked flag on enter and on every stay, and clears it on
 * exit. Any other name changes nothing.
 */
using UnityEngine;

public class PlayerLocationChecker : MonoBehaviour {

    public PlayerInput playerScript;    // Accessed via parent.

    public bool isColliding = false;


    private void Start() {
        // Expects PlayerInput two levels up the hierarchy, on the parent's parent.
        playerScript = this.transform.parent.parent.GetComponent<PlayerInput>();
    }

    private void OnCollisionEnter2D( Collision2D col ) {
        switch ( this.transform.name ) {
            case "Front":
                playerScript.frontBlocked = true;
                break;
            case "Left":
                playerScript.leftBlocked = true;
                break;
            case "Right":
                playerScript.rightBlocked = true;
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Because the flag is set again on every stay, if one of several touching colliders exits and
    /// clears it, the next stay call raises it again.
    /// </summary>
    private void OnCollisionStay2D( Collision2D col ) {
        isColliding = true;

        switch ( this.transform.name ) {
            case "Front":
                playerScript.frontBlocked = true;
                break;
            case "Left":
                playerScript.leftBlocked = true;
                break;
            case "Right":
                playerScript.rightBlocked = true;
                break;
            default:
                break;
        }
    }


    private void OnCollisionExit2D( Collision2D col ) {
        switch ( this.transform.name ) {
            case "Front":
                playerScript.frontBlocked = false;
                break;
            case "Left":
                playerScript.leftBlocked = false;
                break;
            case "Right":
                playerScript.rightBlocked = false;
                break;
            default:
                break;
        }
    }
}
