/*
 * Shows or hides a black overlay on a doorway, swapping which of the hallway trigger and its own
 * blocking collider is enabled.
 */
using UnityEngine;

public class LR_BlackDoorway : MonoBehaviour {
	public BoxCollider2D hallwayTrigger;

	bool isActive = false;
	Animator animRef;
	BoxCollider2D blockingVolume;

	private void Awake() {
		animRef = GetComponent<Animator>();
		blockingVolume = GetComponent<BoxCollider2D>();
	}

	/// <summary>
	/// isActive makes repeat calls for the current state do nothing, so the animation triggers
	/// never fire twice.
	/// </summary>
	public void ToggleBlack(bool enable, bool animateInstantly = false) {
		if (enable && !isActive) {
			isActive = true;

			if (animateInstantly) 
				animRef.SetTrigger("ShowInstantly"); 
			else 
				animRef.SetTrigger("Show");
			
			hallwayTrigger.enabled = false;
			blockingVolume.enabled = true;

		} else if (!enable && isActive) {
			isActive = false;

			if (animateInstantly)
				animRef.SetTrigger("HideInstantly");
			else
				animRef.SetTrigger("Hide");
			
			hallwayTrigger.enabled = true;
			blockingVolume.enabled = false;
		}
	}
}
