/*
 * Destroys this object and also its parent object when one exists.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour {

    public void KillSelf()
    {
        if(transform.parent)
            Destroy(transform.parent.gameObject);

        Destroy(gameObject);
    }
}
