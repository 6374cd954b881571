/*
 * Moves this object to the mouse every frame, in world space through the game camera or in raw
 * screen pixels, keeping its own z and starting far off screen.
 */
using UnityEngine;

public class MouseIndicatorHolder : MonoBehaviour {

	public GameHandler GH;

	public bool shouldUseWorldCoord = true;

	// Use this for initialization
	void Awake () {
		transform.position = new Vector3 (-10000f, -10000f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 mousePos;

		if (shouldUseWorldCoord) {
			mousePos = GH.CameraRef.cameraComponentRef.ScreenToWorldPoint (Input.mousePosition);
		} else {
			mousePos = Input.mousePosition;
		}

		transform.position = new Vector3 (mousePos.x, mousePos.y, transform.position.z);
	}
}
