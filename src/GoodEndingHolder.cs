/*
 * Runs the good ending as a chain of coroutines. SequenceStart moves the player to the front door,
 * fades to black and calls DelayedInitialize, which loads the scene prefabs, removes the room,
 * picks the text for the current ending and shows the text scene. WriteMovingTextSequence types
 * that text. In GE_REALITY it then opens the demo screen or resets, saves and reloads the game.
 * Otherwise it hands off to NewApartmentSequence and then WindowSequence and the credits. Only one
 * scene instance exists at a time: CurrentSceneGO, which LoadScene replaces.
 */
using UnityEngine;
using System.Collections;
using myNamespace;

public class GoodEndingHolder : MonoBehaviour {

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * VARIABLES
	 * * * * * * * * * * * * * * * * * * * * * * */

	// CURRENT SCENE
	protected GameObject CurrentSceneGO;
	// OTHER GOs
	public GameHandler GH;
	public GameObject FrontDoorGO;
	// SCENES
	protected GameObject MovingTextScene;
	protected GameObject StreetViewScene;
	protected GameObject HallwayScene;
	protected GameObject CurtainsScene;
	protected GameObject WindowScene;
	// PROGRAM
	protected IEnumerator GE_StartSequence_CR;
	/// <summary>
	/// Created in DelayedInitialize but not started; each sequence starts the next through these
	/// stored references and then stops itself.
	/// </summary>
	protected IEnumerator GE_MoveTextSequence_CR;
	protected IEnumerator GE_MoveScenesSequence_CR;
	protected IEnumerator GE_WindowSequence_CR;
	// TEXT FILES
	protected string MovingTextRef;
	protected TextAsset MovingText_TA;
	protected bool hasClosedFrontDoor;

	// TIMINGS
	protected float streetViewTime = 12.8f;
	protected float walkUpStairsDarkTime = 11.0f;
	protected float hallwayTime = 9.0f;
	protected float finalWindowTimeNormal = 82.0f;
	protected float finalWindowTimeReality = 12.0f;
	private float movingTextPunctPause = 1.5f;
	private float movingTextWhiteLetterMultiplier = 1.2f;
	private float movingTextRedLetterMultiplier = 2.4f;
	/// <summary>
	/// Also scales the '&amp;' pause and the pause before the continue prompt in every mode, so
	/// '&amp;' always waits 1.5 × 0.1 = 0.15 s.
	/// </summary>
	private float movingTextFastMultiplier = 0.1f;
	/// <summary>
	/// Base per-character delay set in the Inspector; 0.05 gives 0.06 s per white character, 0.12 s
	/// per red one, or 0.005 s in fast mode.
	/// </summary>
	public float timeBetweenLetters;
	private bool fastTextActivated;
	private bool canActivateFastText;
	
	// OTHERS
	private bool delayedInitDone;
	

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * START
	 * * * * * * * * * * * * * * * * * * * * * * */

	// NAME AND CREATE SCENE SLOT
	void Awake () {
		name = "GoodEndingHolder";
		delayedInitDone = false;
	}
	
	// SEQUENCE START
	void Start () {
		// Kept in a field so that SequenceStart can later stop itself with StopCoroutine.
		GE_StartSequence_CR = SequenceStart();
		StartCoroutine(GE_StartSequence_CR);
	}

	// DELAYED INITIALIZITION: MAKE SCENES INTO PREFABS TO REDUCE SIZE
	private void DelayedInitialize () {
		// Prepare coroutines
		GE_MoveTextSequence_CR = WriteMovingTextSequence();
		// Creating these enumerators runs none of their code. WriteMovingTextSequence first runs
		// when SequenceStart starts it, after LoadScene below has set CurrentSceneGO, which its
		// FindChild calls need.
		GE_MoveScenesSequence_CR = NewApartmentSequence();
		GE_WindowSequence_CR = WindowSequence();
		// Get references
		if (GH == null) { GH = GameObject.Find ("GameHandler").GetComponent<GameHandler> (); }
		// Ensure camera is in default spot
		if (GH != null && GH.CameraRef != null) {
			GH.CameraRef.ResetCameraPosition(true);
		}
		// Load scenes
		LoadAllScenes();
		// Remove current room
		if (GH != null) { GH.RemoveCurrentRoom (); }
		// Remove current ambiences
		if (GH != null && GH.SoundRef != null) {
			GH.SoundRef.StopRoomDependentAmbiences(true);
		}
		GH.AnalyticsHandlerRef.SendStats();
		if (GH.BlockRealityInGE) {
			// Forcing GE_NORMAL here sends both the text choice below and every later ending check
			// down the normal path.
			GH.EndingHandlerRef.CurrentEnding = EndingTypes.GE_NORMAL;
		}
		// Load text
		if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.GE_NORMAL) {
			MovingText_TA = Resources.Load("TextAssets/NarrationTexts/Ending/Good/Moving/V1") as TextAsset;
		}
		else if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.GE_REALITY) {
			MovingText_TA = Resources.Load("TextAssets/NarrationTexts/Ending/Good/Moving/V2") as TextAsset;
		}
		MovingTextRef = MovingText_TA.text;
		// Load scene
		LoadScene(MovingTextScene);
		delayedInitDone = true;
	}
	

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * SEQUENCES
	 * * * * * * * * * * * * * * * * * * * * * * */

	// INITIAL SEQUENCE
	public IEnumerator SequenceStart () {
		Debug.Log("GE SEQUENCE STARTED");
		Transform endPoint = GameObject.Find("FrontDoorVol").transform.FindChild("CoordUse");
		GameObject player = GH.CurrentRoomScript.player;
		player.transform.position = endPoint.position;
		player.GetComponent<PlayerAnimationHandler>().SetAnimation(AnimState_Normal.GE_OPEN_DOOR, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
		yield return new WaitForSeconds(3.0f);

		// Stop music
		GH.SoundRef.StopCurrentMusic(true, 3.0f);
		yield return new WaitForSeconds(4.0f);

		// Fade to black
		float fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 1), 0.2f, 0.06f);
		// StartFade returns the fade duration, so this waits out the whole fade plus 0.2 s before
		// the room is removed.
		yield return new WaitForSeconds(fadeTime + 0.2f);
		GH.SoundRef.PlayAmbience(Ambiences.DC_NERVOUS, false, 5.0f);

		yield return new WaitForSeconds(2.5f);
		DelayedInitialize ();
		// DelayedInitialize is synchronous and sets the flag before returning, so this loop ends
		// on its first check.
		while (!delayedInitDone) {
			yield return null;
		}

		StartCoroutine(GE_MoveTextSequence_CR);
		StopCoroutine(GE_StartSequence_CR);

		yield return null;
	}

	// UPDATE
	public void Update () {
		// Any key flips fast mode on or off once typing has begun; canActivateFastText is never
		// cleared, so keys keep toggling it afterwards.
		if (canActivateFastText) { if (Input.anyKeyDown) { fastTextActivated = !fastTextActivated; } }
	}

	// MOVING TEXT
	private IEnumerator WriteMovingTextSequence () {
		// Get references
		GameObject textGO = CurrentSceneGO.transform.FindChild("Canvas/Text").gameObject;
		Animator textAnim = textGO.GetComponent<Animator>();
		UnityEngine.UI.Text textRef = textGO.GetComponent<UnityEngine.UI.Text>();
		bool isRed = false;
		int iTA = 0;
		// Get prompt reference
		Animator promptAnimRef = CurrentSceneGO.transform.FindChild("Canvas/ContPromptHolder").GetComponent<Animator>();
		bool hasClickedCont = false;
		// Show
		textAnim.SetTrigger ("Show");
		yield return new WaitForSeconds(1.5f);

		// Write text, char by char        
		// One char of the text per time's unit
		canActivateFastText = true;
		// iTA advances by one in every branch, so each character is handled once, and the three
		// marker characters are never displayed.
		while (iTA < MovingTextRef.Length) {
			// Get current character
			string currentChar = MovingTextRef[iTA].ToString();

			// S.P.E.C.I.A.LS
			// 1) '+' toggles between red and white text.
			if (currentChar == "+") {
				// Entering red text fades out the nervous ambience; leaving red text does not
				// restart it.
				isRed = !isRed;
				if (isRed) {
					GH.SoundRef.StopAmbience(Ambiences.DC_NERVOUS, true, 1.0f);
				}
				iTA++;
			}
			// 2) '#' represents the Front Door
			else if (currentChar == "#") {
				if (!hasClosedFrontDoor) {
					// Only the first '#' plays the door sound; any later ones are skipped
					// silently.
					hasClosedFrontDoor = true;
					GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.closeDoor, GH.SoundRef.SFXRef.closeDoorVolume, 0.0f);
				}
				iTA++;
			}
			// 3) '&' is like paragraph but shorter
			else if (currentChar == "&") {
				yield return new WaitForSeconds(movingTextPunctPause * movingTextFastMultiplier);
				iTA++;
			}
			// 4) Red font color
			else if (isRed) {
				// Each red character gets its own colour tag pair, and the typing sound is skipped
				// for spaces and in fast mode.
				textRef.text += "<color=red>" + currentChar + "</color>";
				if (currentChar != " " && !fastTextActivated) {
					GH.SoundRef.SFXRef.PlayRandomTypeSFX();
				}
				iTA++;
			}
			else {
				textRef.text += MovingTextRef[iTA++];
			}

			// Wait the required time before writing next character
			if (isRed) {
				if (!fastTextActivated) {
					yield return new WaitForSeconds(timeBetweenLetters * movingTextRedLetterMultiplier);
				}
				else {
					yield return new WaitForSeconds(timeBetweenLetters * movingTextFastMultiplier);
				}
			}
			else {
				if (!fastTextActivated) {
					yield return new WaitForSeconds(timeBetweenLetters * movingTextWhiteLetterMultiplier);
				}
				else {
					yield return new WaitForSeconds(timeBetweenLetters * movingTextFastMultiplier);
				}
			}
		}

		// End of sequence (start)
		yield return new WaitForSeconds(2.0f * movingTextFastMultiplier);
		promptAnimRef.SetTrigger("Show");
		// Polls Interact once per frame until it exceeds 0.2; the prompt is shown just before, so
		// it is visible while waiting.
		while (!hasClickedCont) {
			float interactPress = Input.GetAxis("Interact");
			if (interactPress > 0.2f) {
				hasClickedCont = true;
			}
			yield return null;
		}
		promptAnimRef.SetTrigger("Hide");
		textAnim.SetTrigger("HideAnim");
		yield return new WaitForSeconds(3.5f);
		// The ending splits here: GE_REALITY stays in this coroutine, and the normal ending hands
		// off to NewApartmentSequence.
		if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.GE_REALITY) {
			// Get sunday reference and show
			Animator sundayAnimRef = CurrentSceneGO.transform.FindChild("Canvas/DayText").GetComponent<Animator>();
			sundayAnimRef.SetTrigger("Show");
			yield return new WaitForSeconds(3.0f);
			sundayAnimRef.SetTrigger("Hide");
			GH.SoundRef.StopAmbience(Ambiences.DC_NERVOUS, true, 2.0f);

			// Option for demoing
			yield return new WaitForSeconds(2.0f);
			if (GH.GetUseDemoEndScreen()) {
				CreateDemoEndScreen();
			}
			else {
				// Set new values for the player
				GH.SetRealityStartValues();
				// Each GameHandler call below is followed by polling its busy flag. The save
				// therefore sees the new reality values, the reset follows the save, and the load
				// follows the reset.
				while (GH.GetIsSettingRMStartValues()) {
					yield return null;
				}

				// Save
				GH.Save();
				while (GH.GetIsDoingSave()) {
					yield return null;
				}

				// Remove this game
				GH.ResetAndRemove();
				while (GH.GetIsResettingAndRemoving()) {
					yield return null;
				}
				GH.Load();
				while (GH.GetIsDoingLoad()) {
					yield return null;
				}
				// Returns to the main menu without the HUD; RemoveSelf then destroys this holder
				// together with its scene child.
				GH.WrapperRef.RemoveHUD(0.0f);
				GH.WrapperRef.CreateMainMenu(false);

				// Remove board
				RemoveSelf();
			}
		}
		else {
			StartCoroutine(GE_MoveScenesSequence_CR);
			StopCoroutine(GE_MoveTextSequence_CR);
		}

		yield return null;
	}

	// DEMO SEQUENCE
	private void CreateDemoEndScreen () {
		GameObject DemoEndHolder = Instantiate(Resources.Load("UI/GE_RM_DemoEnd/GE_RM_DemoEndHolder")) as GameObject;
		// GH is handed over before the demo screen's Start runs, which needs it to set up the
		// canvas.
		DemoEndHolder.GetComponent<GE_RM_DemoEnd>().GH = GH;
		// The demo screen is instantiated as a separate root object, so destroying this holder
		// leaves it running.
		RemoveSelf();
	}

	// NEW APARTMENT SEQUENCE
	private IEnumerator NewApartmentSequence () {
		// Load new scene
		LoadScene(StreetViewScene);
		yield return new WaitForSeconds(1.0f);
		GH.SoundRef.PlayAmbience(Ambiences.GE_SEQUENCE, true, 2.0f);
		GH.SoundRef.StopAmbience(Ambiences.DC_NERVOUS, true, 7.0f);

		// Fade in
		float fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 0), 0.2f, 0.1f);
		yield return new WaitForSeconds(fadeTime);

		// Wait for walk
		yield return new WaitForSeconds(streetViewTime);

		// Fade out
		fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 1), 0.0f, 1.0f);

		// Slight extra pause
		yield return new WaitForSeconds(fadeTime + 1.0f);

		// Show hallway
		LoadScene(HallwayScene);
		yield return new WaitForSeconds(walkUpStairsDarkTime);
		Debug.Log("Playing Hallway Sounds");

		// Fade in
		fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 0), 0.0f, 1.0f);
		yield return new WaitForSeconds(fadeTime);

		// Wait for walk
		yield return new WaitForSeconds(hallwayTime);

		// Fade out
		fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 1), 0.2f, 0.1f);

		// Slight extra pause
		yield return new WaitForSeconds(fadeTime + 1.0f);

		// Show final scene
		LoadScene(CurtainsScene);
		// GE_WINDOW keeps playing into WindowSequence, which stops it during its final fade.
		GH.SoundRef.PlayAmbience(Ambiences.GE_WINDOW, true, 7.0f);
		yield return new WaitForSeconds(1.0f);

		// Fade in
		fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 0), 0.2f, 0.1f);
		yield return new WaitForSeconds(fadeTime);

		// Slight extra pause
		yield return new WaitForSeconds(2.0f);
		GH.SoundRef.PlayMusic(Musics.CLEAR_SKIES, true, 5.0f);
		// The next fade goes to white rather than black, and WindowSequence then fades from it to
		// transparent.
		yield return new WaitForSeconds(5.0f);

		// Fade out
		fadeTime = GH.ScreenFadeRef.StartFade(new Color(1, 1, 1, 1), 0.1f, 0.03f);

		// Slight extra pause
		yield return new WaitForSeconds(fadeTime + 1.0f);

		// Start next sequence
		StartCoroutine(GE_WindowSequence_CR);
		StopCoroutine(GE_MoveScenesSequence_CR);

		yield return null;
	}

	// FINAL DELAY UNTIL END
	private IEnumerator WindowSequence () {
		// Load final scene
		LoadScene(WindowScene);
		// Assigned right after instantiation, so WindowSceneText already has GH when its own Start
		// runs.
		CurrentSceneGO.GetComponent<WindowSceneText>().GH = GH;
		Debug.Log("Playing Window Sounds");

		// Fade into scene
		float fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 0), 0.1f, 0.03f);

		if (GH != null && GH.CameraRef != null) {
			// Enables key-driven camera movement limited to the ranges ±2.75 and ±1.5 passed in
			// the two arrays.
			GH.CameraRef.ToggleMoveWithKeys(true, new float[] {-2.75f, 2.75f}, new float[] {-1.5f, 1.5f});
		}
		yield return new WaitForSeconds(fadeTime);

		GH.AchievementHandlerRef.GE_SetAchiev();
		// The window scene runs for finalWindowTimeNormal in either ending; WindowSceneText
		// handles the phone call during this wait.
		yield return new WaitForSeconds(finalWindowTimeNormal);

		// Fade back out
		fadeTime = GH.ScreenFadeRef.StartFade(new Color(0, 0, 0, 1), 0.4f, 0.05f);
		GH.SoundRef.StopAmbience(Ambiences.GE_WINDOW, true, fadeTime);
		// Both ambiences fade over the same duration as the screen; GE_KIDS is the one
		// FadingPeopleHolder may have started.
		GH.SoundRef.StopAmbience(Ambiences.GE_KIDS, true, fadeTime);

		yield return new WaitForSeconds(fadeTime);

		// Reset camera
		if (GH != null && GH.CameraRef != null) {
			GH.CameraRef.ToggleMoveWithKeys(false, null, null);
			GH.CameraRef.ResetCameraPosition(true);
			GH.CameraRef.ToggleCamIdle(true);
		}
		Destroy(CurrentSceneGO);
        yield return new WaitForSeconds(1.0f);
        LoadCredits();

		yield return null;
	}

	// CREDITS ROLL
	protected void LoadCredits () {
		Debug.Log("Loading Credits");
		// Credits are a new root object; the Credits component receives GH and a reference to this
		// holder.
		GameObject CreditsHolder = Instantiate(Resources.Load("Prefabs/Credits/CreditsHolder") as GameObject);
		Credits CreditsRef = CreditsHolder.transform.FindChild("Canvas/TextHolder").GetComponent<Credits>();
		CreditsRef.GH = GH;
		CreditsRef.WindowScriptRef = this;
		CreditsHolder.name = "CreditsHolder";
		CreditsHolder.transform.position = new Vector3(0, 0, 0);
	}

	public void RemoveSelf () {
		Debug.Log("GE HOLDER REMOVING SELF");
		// Deactivating stops this object's coroutines and Update at once, whereas Destroy only
		// takes effect at the end of the frame.
		this.gameObject.SetActive(false);
		Destroy(this.gameObject);
	}


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * LOAD / UNLOAD SCENES
	 * * * * * * * * * * * * * * * * * * * * * * */

	// LOAD OTHER SCENES
	protected void LoadScene (GameObject newScene) {
		// Remove current scene if there is one
		if (CurrentSceneGO != null) {
			// Destroy is deferred to the end of the frame, so the old and new scenes briefly
			// coexist during it.
			Destroy(CurrentSceneGO);
		}
		// Instantiate new scene
		CurrentSceneGO = Instantiate(newScene);
		CurrentSceneGO.name = newScene.name;
		// Parenting under this holder means RemoveSelf destroys the current scene as well.
		CurrentSceneGO.transform.SetParent(this.gameObject.transform);
		
		// Set new scene to origin
		CurrentSceneGO.transform.position = new Vector3(0, 0, 0);
	}

	// LOAD ALL OTHER SCENES
	public void LoadAllScenes () {
		MovingTextScene = Resources.Load("Prefabs/Good Ending/MovingTextHolder") as GameObject;
		StreetViewScene = Resources.Load("Prefabs/Good Ending/StreetViewHolder") as GameObject;
		HallwayScene = Resources.Load("Prefabs/Good Ending/HallwayHolder") as GameObject;
		CurtainsScene = Resources.Load("Prefabs/Good Ending/CurtainsHolder") as GameObject;
		WindowScene = Resources.Load("Prefabs/Good Ending/WindowHolder") as GameObject;
	}
}
