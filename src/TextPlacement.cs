/*
 * Copies coordGO's position and rotation onto this object every frame while coordGO exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextPlacement : MonoBehaviour {

    public GameObject coordGO;
	
    void Start () {
		
	}
	
	void Update () {
        if (coordGO != null) {
            transform.position = coordGO.transform.position;
            transform.rotation = coordGO.transform.rotation;
        }
	}
}
