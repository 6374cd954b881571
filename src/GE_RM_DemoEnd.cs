/*
 * Shows a demo-end screen and then returns to the main menu. Start points the canvas at the game
 * camera, removes the ongoing game and launches DemoSequence. That coroutine plays music, shows
 * the animation, waits for Interact, hides the screen and calls GoToMainMenuFromGame. Update and
 * the coroutine share two flags, so input counts only once the show animation has nearly finished,
 * and only once.
 */
using UnityEngine;
using System.Collections;
using myNamespace;

public class GE_RM_DemoEnd : MonoBehaviour {

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * VARIABLES
	 * * * * * * * * * * * * * * * * * * * * * * */

	// PUBLIC
	[HideInInspector] public GameHandler GH;
	public Animator animRef;

	// PRIVATE
	private bool canPressInteract;
	private bool hasPressedInteract;


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * START
	 * * * * * * * * * * * * * * * * * * * * * * */

	void Start () {
		// Prepare canvas
		Canvas canvasRef = GetComponent<Canvas>();
		if (canvasRef != null) {
			// GH must already be set here; GoodEndingHolder.CreateDemoEndScreen assigns it right
			// after instantiating this object, which is before Start runs.
			canvasRef.worldCamera = GH.CameraRef.cameraComponentRef;
			canvasRef.sortingLayerName = "UI";
		}
		GH.RemoveOngoingGame();
		StartCoroutine("DemoSequence");
	}


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * SEQUENCE
	 * * * * * * * * * * * * * * * * * * * * * * */

	// START IDLE
	IEnumerator DemoSequence () {
		if (GH == null) { GH = GameObject.Find("GameHandler").GetComponent<GameHandler>(); }
		if (GH.SoundRef != null) { GH.SoundRef.PlayMusic(Musics.CLEAR_SKIES, true, 3.0f); }
		yield return new WaitForSeconds(2.0f);

		// Trigger showing animation
		animRef.SetTrigger("ShowAnim");
		AnimationClip clip = Resources.Load("UI/GE_RM_DemoEnd/Animations/ShowAnim") as AnimationClip;
		// Input unlocks one second before the clip ends, so a 4 s clip enables Interact after 3 s.
		yield return new WaitForSeconds(clip.length - 1.0f);
		canPressInteract = true;

		// Wait for player to press interact
		while (!hasPressedInteract) {
			yield return null;
		}
		GH.SoundRef.StopMusic(Musics.CLEAR_SKIES, true, 2.0f);

		// Trigger hiding animation
		animRef.SetTrigger("HideAnim");
		yield return new WaitForSeconds(2.5f);

		// Return to main menu
		GH.WrapperRef.GoToMainMenuFromGame(false);

		// Remove self
		RemoveSelf();
		yield return null;
	}


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * INPUTS
	 * * * * * * * * * * * * * * * * * * * * * * */

	void Update () {

		// Check for INTERACT button
		if (canPressInteract) {
			if (Input.GetAxis("Interact") > 0.1f) {
				hasPressedInteract = true;
				canPressInteract = false;
			}
		}
	}


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * REMOVAL
	 * * * * * * * * * * * * * * * * * * * * * * */

	public void RemoveSelf () {
		this.gameObject.SetActive(false);
		StopAllCoroutines();
		Destroy(this.gameObject);
	}
}
