/*
 * Attaches one public on/off flag, true by default, to a GameObject.
 */
using UnityEngine;

public class CanCreateOutline : MonoBehaviour {

    public bool canCreateOutline = true;

}
