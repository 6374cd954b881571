/*
 * Plays the transition from the main menu into play. Awake takes the RM_StartSeq clip length as
 * the animation duration, and Start puts the player at the room's SpawnRealityStart child in a
 * start idle pose with movement, interaction and collision off and reality narration on.
 * RealityStartSequence runs a coroutine that types the menu's continue text, plays menu exit
 * animations timed by their clip lengths, builds the HUD, starts music, enters GAME state and
 * starts the RM_START_SEQ animation. Update then waits out that clip, hands control back and
 * destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RealityStartSeq : MonoBehaviour {

	public GameHandler GH;
	public MainMenu MMRef;

	public GameObject playerRef;
	GameObject playerSpawnCoord;
	PlayerAnimationHandler PAH;
	PlayerInput PI;

	bool animatePlayer = false;
	float animCounter = 0.0f;
	float animCounterMax = 5.0f;

	void Awake() {
		AnimationClip clip = Resources.Load("Prefabs/Player_And_Handlers/Animations/Reality/RM_StartSeq") as AnimationClip;
		animCounterMax = clip.length;
	}

	void Start () {
        Debug.Log("RM Introduction GO Initializing");

		// GH.CurrentRoom must already be set and hold a child named SpawnRealityStart when Start
		// runs.
		playerSpawnCoord = GH.CurrentRoom.transform.FindChild("SpawnRealityStart").gameObject;
		PAH = playerRef.GetComponent<PlayerAnimationHandler>();
		PI = playerRef.GetComponent<PlayerInput>();

		playerRef.transform.position = playerSpawnCoord.transform.position;
		PAH.SetDownDirection();
		PAH.SetAnimation(myNamespace.AnimState_Normal.NONE, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, myNamespace.AnimState_Event.RM_START_IDLE);

		// Input and collision stay off until Update restores them after the clip.
		PI.EmptyPressedButtonsList();
		PI.canGiveMovementInput = false;
		PI.canMove = false;
		PI.isInteracting = true;
		PI.TogglePlayerCollision(false);

		GH.NarrationTextRef.SetCanPlayNormalTexts(false);
		GH.NarrationTextRef.SetCanPlayRealityTexts(true);

		name = "RealityStartSeq";
	}

	public void RealityStartSequence() {
		StartCoroutine("DoRealityStartSequence");
	}

	protected IEnumerator DoRealityStartSequence() {
        Debug.Log("RM Introduction Seq Running");

		AnimationClip startClickedClip = Resources.Load("UI/MainMenu/Animations/MenuItemHolder/StartClicked") as AnimationClip;
		AnimationClip fadeToEdgeClip = Resources.Load("UI/MainMenu/Animations/BackgroundFade/FadeToEdge") as AnimationClip;

		GH.WrapperRef.rmHasPlayedRealityIntro = true;

		string fullStartText = MMRef.realityContinueParaTextClicked_TA.text;
		MMRef.startTextRef.text = string.Empty;
		MMRef.logoTextRef.text = string.Empty;
		MMRef.optionsTextRef.text = string.Empty;
		MMRef.exitTextRef.text = string.Empty;

		// Disabling the Animator stops it from driving the button, so the transparent text colour
		// and full group alpha set next stay in place.
		MMRef.StartBtn.GetComponent<Animator>().enabled = false;
		MMRef.StartBtn.transform.FindChild("Text").GetComponent<Text>().color = new Color(1,1,1,0);
		MMRef.StartBtn.GetComponent<CanvasGroup>().alpha = 1.0f;

		yield return new WaitForSeconds(1.0f);
		for (int i = 0;i < fullStartText.Length; i++) {
            if (MMRef.startTextRef.text != fullStartText) {
				string currentLetter = fullStartText[i].ToString();
				MMRef.startTextRef.text += currentLetter;
				if (currentLetter != " ") GH.SoundRef.SFXRef.PlayRandomTypeSFX();
				// If there is a sentence end mark: then the text is paused longer
				if (currentLetter == "." || currentLetter == "!" || currentLetter == "?") {
					// Example: in "Wait. Now" the period is followed by a space, so it waits 1.5 s
					// plus the usual 0.17 s; a mark ending the text gets no extra pause.
					if (i + 1 < fullStartText.Length) {
						if (fullStartText[i + 1].ToString() == " ") {
							yield return new WaitForSeconds(1.5f);
						}
					}
				}
				yield return new WaitForSeconds(0.17f);
			}
		}
		yield return new WaitForSeconds(1.0f);


		GH.CurrentRoomScript.player.GetComponent<PlayerInput>().SetCanInteract(true);

		MMRef.MainItemHolderAnim.SetTrigger("StartClicked");
		// The background fade starts 1 s before StartClicked ends; with a 2.5 s clip it begins
		// after 1.5 s.
		yield return new WaitForSeconds(startClickedClip.length - 1.0f);
		MMRef.BackgroundFadeAnim.SetTrigger("FadeToEdge");
		yield return new WaitForSeconds(fadeToEdgeClip.length);

		GH.WrapperRef.CreateHUD();
		GH.SoundRef.PlayMusic(myNamespace.Musics.APARTMENT, false, 5.0f);
		if (GH.GetCurrentRoomName() == "Kitchen" || GH.GetCurrentRoomName() == "LivingRoom")
			GH.SoundRef.StopAmbience(myNamespace.Ambiences.NIGHT, true, 5.0f);

		GH.ChangeGameState(myNamespace.GameState.GAME);
		GH.NarrationTextRef.PlayEveningIntro();
		GH.WrapperRef.RemoveMainMenu();

		Cursor.lockState = CursorLockMode.None;

		PAH.SetAnimation(myNamespace.AnimState_Normal.NONE, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, myNamespace.AnimState_Event.RM_START_SEQ);
		// Update measures the RM_START_SEQ playtime from here with animCounter.
		animatePlayer = true;

        if (GH.WrapperRef != null)
            GH.WrapperRef.SetCanPauseGame(true);

		yield return null;
	}

	void Update() {
		if (animatePlayer) {
			animCounter += Time.deltaTime;
			// Control returns 0.1 s before the clip ends; with a 4 s clip, at 3.9 s.
			if (animCounter >= animCounterMax - 0.1f) {
				GH.WrapperRef.GameHUDScript.CreateGameUI();
				GH.WrapperRef.GameHUDScript.ActivateInteractionMenues();

				PI.isInteracting = false;
				PI.canMove = true;
				PI.canGiveMovementInput = true;
				PAH.SetRightDirection();
				PAH.SetAnimation(myNamespace.AnimState_Normal.IDLE, myNamespace.AnimState_Scared.IDLE, myNamespace.AnimState_Sad.IDLE, myNamespace.AnimState_Event.NONE);
				PI.TogglePlayerCollision(true);
				// Resets front blocking and the interaction volume before play resumes.
				PI.frontBlocked = false;
				PI.interactionVolume = null;

				// set possible interactions
				GH.InteractionChoiceRef.SetPossibleInteractions();
				GH.PlayerHandlerRef.SetCanUseToilet(true);

				// draw the selection right button if the choices are filled
				GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
				GH.WrapperRef.GameHUDScript.ShowTimeOnHUD();
				GH.WrapperRef.GameHUDScript.ShowMentalFortitudeUI(PI.gameObject, false, 3.0f);

				// Destroy takes effect after this frame, so this block runs once.
				RemoveSelf();
			}
		}
	}

	public void RemoveSelf() {
		Destroy (gameObject);
	}
}
