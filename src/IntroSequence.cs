/*
 * Runs the scripted opening. Start launches IntroSeq, which on timed waits builds the living room,
 * sets rain and the alarm, creates the player with input locked, plays the fall-out-of-bed scene,
 * creates the HUD and fades in, then makes the bed, starts music and shows the text box.
 * AnimateTextShow types the intro text; Update uses the flags below to skip typing on a key press
 * or, once typing ends, start ClickEnter, which returns control, enters GAME state and destroys
 * this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class IntroSequence : MonoBehaviour {
	
	public GameHandler GH;

	public GameObject introTextBox;
	public GameObject introText;
	public Animator introTextBoxAnim;
	public Animator introTextAnim;

	protected bool fastText = false;
	protected bool textIsBeingWritten = false;
	protected bool canStartGame = false;

	protected float textSpeed = 0.03f;

	void Awake() {
		name = "IntroSequence";
	}

	void Start () {
		introTextBoxAnim = introTextBox.GetComponent<Animator>();
		introTextAnim = introText.GetComponent<Animator>();

		StartCoroutine("IntroSeq");
	}

	IEnumerator IntroSeq() {

		// Creating room
		yield return new WaitForSeconds(1.0f);
		GH.CurrentRoom = Instantiate(Resources.Load("Prefabs/Rooms/LivingRoom")) as GameObject;
		// Instantiate runs the room's Awake at once but its Start later, so GH set here is ready
		// for LivingRoom.Start.
		GH.CurrentRoomScript = GH.CurrentRoom.GetComponent<BaseRoom>();
		GH.CurrentRoomScript.GH = GH;
		GH.SetWeather(myNamespace.Weathers.RAIN);

		// play alarm clock
		GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.morningAlarm, GH.SoundRef.SFXRef.morningAlarmVolume);

		// create player
		GH.CurrentRoomScript.CreatePlayer();
		GH.CurrentRoomScript.player.GetComponent<PlayerInput>().SetCanInteract(false);
		GH.CurrentRoomScript.player.GetComponent<PlayerInput>().canGiveMovementInput = false;

		yield return new WaitForSeconds(0.1f);

		// set up room and player animation
		LivingRoom tempRoom = GH.CurrentRoom.GetComponent<LivingRoom>();
		GH.CurrentRoomScript.player.transform.position = tempRoom.fallOutOfBedCoord.transform.position;
		GH.CurrentRoomScript.player.GetComponent<PlayerAnimationHandler>().SetAnimation(myNamespace.AnimState_Normal.NONE, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, myNamespace.AnimState_Event.FALL_BED);
		tempRoom.bedSheetGO.GetComponent<Animator>().SetTrigger("SheetDown");

		yield return new WaitForSeconds(1.0f);

		// Creating HUD
		GH.WrapperRef.CreateHUD();

		// Fade in screen from spec black
		GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 0), 0.6f, 0.2f);

		GH.CameraRef.SetShakeRating_2();

		// Timeline: the text box appears after 1 + 0.1 + 1 + 19 + 1 = 22.1 s, and typing starts 1
		// s after that.
		yield return new WaitForSeconds(19.0f);

		// set player animation to gettin up and making the bed
		tempRoom.bedSheetGO.GetComponent<Animator>().ResetTrigger("SheetDown");
		tempRoom.bedSheetGO.GetComponent<Animator>().SetTrigger("MakeBed");

		yield return new WaitForSeconds(1.0f);

		tempRoom.bedSheetGO.GetComponent<Animator>().ResetTrigger("MakeBed");

		// Start music
		GH.SoundRef.PlayMusic(myNamespace.Musics.APARTMENT, false, 5.0f);

		// Show Intro text box
		introTextBoxAnim.SetTrigger("ShowAnim");

		yield return new WaitForSeconds(1.0f);

		StartCoroutine("AnimateTextShow");

		yield return null;
	}
	



	void Update() {
		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow)
			|| Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.LeftArrow)) {

			// canStartGame is cleared before starting ClickEnter so repeated presses cannot run it
			// twice; presses before typing begins do nothing.
			if (canStartGame) { // Go to game
				GH.WrapperRef.PlayClickButtonSFX();
				canStartGame = false;
				StartCoroutine("ClickEnter");
			}
			else if (textIsBeingWritten) { // fast write text
				// fastText removes the per-letter wait, so the rest of the text is added within
				// the same frame.
				fastText = true;
			}
		}
	}

	IEnumerator ClickEnter() {
		introTextBoxAnim.SetTrigger("HideAnim");
		introTextAnim.SetTrigger("HideAnim");

		GH.CurrentRoomScript.player.GetComponent<PlayerInput>().SetCanInteract(true);
		GH.CurrentRoomScript.player.GetComponent<PlayerInput>().canGiveMovementInput = true;

		GH.WrapperRef.GameHUDScript.ShowTimeOnHUD();

		yield return new WaitForSeconds(0.5f);

		GH.ChangeGameState(myNamespace.GameState.GAME);

		GH.WrapperRef.GameHUDScript.UpdateInteractionTexts();

		// Destroying the object also stops this coroutine, so the final yield never resumes.
		Destroy(gameObject);
		yield return null;
	}

	IEnumerator AnimateTextShow() {

		int letterIndex = 0;
		Text textRef = introText.GetComponent<Text>();
		string currentText = string.Empty;
		// The text already on the component is taken as the full text, then cleared and rebuilt
		// one letter per step; at 0.03 s per letter, 100 letters take about 3 s.
		string fullText = introText.GetComponent<Text>().text;
		textRef.text = string.Empty;

		// play intro text opening animation
		introTextAnim.SetTrigger("ShowAnim");
		textIsBeingWritten = true;

		while (letterIndex < fullText.Length) {
			currentText += fullText[letterIndex++];
			textRef.text = currentText;

			if (!fastText) {
				yield return new WaitForSeconds(textSpeed);
			}
		}

		canStartGame = true;
		textIsBeingWritten = false;

		yield return null;
	}
}
