/*
 * A trigger volume that shows its linked RoomText when a Player-tagged collider enters and hides
 * it when that collider leaves. Without a link, nothing happens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;


public class RoomTextVol : MonoBehaviour {

    public RoomText roomTextScript;

    protected void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Player") {
            if (roomTextScript != null) {
                roomTextScript.ShowText ();
            }
        }
    }

    protected void OnTriggerExit2D(Collider2D col) {
        if (col.tag == "Player") {
            if (roomTextScript != null) {
                roomTextScript.HideText ();
            }
        }
    }
}
