/*
 * Destroys this object's parent, and this object along with it.
 */
using UnityEngine;

public class UIRemoveSelf : MonoBehaviour {
    public void RemoveSelf() {
        Destroy(transform.parent.gameObject);
    }
}
