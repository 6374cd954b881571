using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using myNamespace;	// pull in our namespace


/// <summary>
/// Decides and runs the endings: a good ending in the non-reality theme and a bad ending in
/// reality, both starting after endingStartTime on Saturday.
/// </summary>
public class EndingHandler : MonoBehaviour {
	// general variables
	public GameHandler GH;
	// last playthrough variables
	public bool EndingChosen = false;
	public EndingTypes CurrentEnding = EndingTypes.NONE;
	private int numOfPlaythroughs = 0;
	private bool hasFinishedRM = false;
	public bool hasOpenedLetter = false;
	// letter reality variables
	public GameObject LetterScenePrefabRef;
	public GameObject LetterSceneGO;
	public LetterSceneHolder LetterSceneScript;
	// bad ending variables
	private IEnumerator redTextBESeq;
	/// <summary>
	/// When true, the red text sequence ends in the second knock alternative ending unless it is
	/// stopped first.
	/// </summary>
	private bool allowBE_AltEnd = true;
	private float whiteVoiceDurationBE = 65f;
	/// <summary>
	/// When true, the red text timeline is skipped and only music stops after four seconds before
	/// the alternative ending.
	/// </summary>
	private bool testMovieEnding = false;
	private float timeUntilRedTextBE = 16f;	// default = 16f
	private float timeUntilSecondKnockBE = 83f;	// default = 83f
	private GameObject FrameCyclerHolderGO;
	private FrameCycler frameCyclerRef;
	private string frameCyclerLocation = "Prefabs/Bad Ending/FrameCyclerHolder";
	/// <summary>
	/// One flag guards both the frame cycler and the OGV movie, so only one of them can be loaded
	/// at a time.
	/// </summary>
	private bool hasLoadedBEMovie = false;
	private GameObject BE_OgvMovie_GO;
	private BE_OgvMovieHolder BE_OgvMovie_Script;
	/// <summary>
	/// Seconds waited after PlayMovie before the movie is removed and credits are loaded.
	/// </summary>
	private float movieLength = 98f;	// number of seconds before the credits are shown
	// other variables
	public int endingStartTime = 36000;
	public bool hasRunInit = false;

	// Use this for initialization
	void Awake () {
		this.LetterScenePrefabRef = Resources.Load ("Prefabs/Bad Ending/LetterSceneHolder") as GameObject;
	}

	void Start () {
		if (GH == null) {
			GH = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		}

		this.CurrentEnding = EndingTypes.NONE;
		// The enumerator is kept in a field so StopSecondKnockSeq can stop the very instance that
		// ReturnToHallwayFromLetterSeq started.
		this.redTextBESeq = this.RedTextBESeq ();

		hasRunInit = true;
	}

	public void CheckEndings (int time, myNamespace.WeekDay day) {
		if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
			this.CheckBadEnding (time, day);
		}
		else {
			this.CheckGoodEnding (time, day);
		}
	}

	/// <summary>
	/// With onlyCheck true this only reports whether the good ending would start, with no side
	/// effects.
	/// </summary>
	public bool CheckGoodEnding (int time, myNamespace.WeekDay day, bool onlyCheck = false) {
		if (day == myNamespace.WeekDay.SATURDAY && time > this.endingStartTime) {
			if (onlyCheck) {
				return true;
			}
			this.InitiateGoodEnding ();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Forced sleep is stopped first so it cannot interrupt the ending sequence.
	/// </summary>
	public void InitiateGoodEnding () {
		// stop forced sleep
		this.GH.MentalFortitudeHandlerRef.DeactivateForcedSleepBackend (true);
		this.GH.MentalFortitudeHandlerRef.DeactivateForcedSleepEffects ();
		// normal code initiating good ending:
		this.EndingChosen = true;
		this.GH.NarrationTextRef.SetCanPlayNormalTexts (false);
		// immediately remove narration
		if (GH.WrapperRef.GameHUDScript != null) {
			this.GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval (true);
		}
		// choose the ending depending on whether the player reached out to dad
		if (GH.PlayerHandlerRef.GetReachedOutToDad ()) {
			this.CurrentEnding = EndingTypes.GE_NORMAL;
		}
		else {
			this.CurrentEnding = EndingTypes.GE_REALITY;
		}
		// stop all sounds
		this.GH.SoundRef.StopCurrentMusic (true, 2f);
		// play SFX
		this.GH.SoundRef.SFXRef.PlayDoorKnock ();
		// initiate ending in the interaction choice
		this.GH.InteractionChoiceRef.GoodEndingStarted ();
	}

	public void CheckBadEnding (int time, myNamespace.WeekDay day) {
		if (day == myNamespace.WeekDay.SATURDAY && time > this.endingStartTime) {
			InitiateBadEnding ();
		}
	}

	/// <summary>
	/// Unlike the good ending, the HUD and narration references are null-checked here, but SoundRef
	/// and InteractionChoiceRef are not.
	/// </summary>
	public void InitiateBadEnding () {
		this.EndingChosen = true;
		this.CurrentEnding = EndingTypes.BE_REALITY;
		Debug.Log ("Initiating BAD ending");
		if (this.GH != null) {
			if (this.GH.WrapperRef != null && this.GH.WrapperRef.GameHUDScript != null) {
				this.GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval (true);
			}
			if (this.GH.NarrationTextRef != null) {
				this.GH.NarrationTextRef.SetCanPlayRealityTexts (false);
			}
		}
		// stop all sounds
		this.GH.SoundRef.StopCurrentMusic (true, 2f);
		// play sfx
		this.GH.SoundRef.SFXRef.PlayBE_Letter_Drop ();
		// initiate ending in the interaction choice
		this.GH.InteractionChoiceRef.BadEndingStarted ();
		// load the movie
		this.LoadBEOgvMovie ();
	}

	#region BE Alt End

	private void LoadBEAltEndMovie () {
		// only load frame cycler if it isn't already loaded
		if (!this.hasLoadedBEMovie && this.FrameCyclerHolderGO == null) {
			this.hasLoadedBEMovie = true;
			// instantiate the holder
			this.FrameCyclerHolderGO = Instantiate (Resources.Load (this.frameCyclerLocation)) as GameObject;
			// get the frame cycler reference from it
			this.frameCyclerRef = this.FrameCyclerHolderGO.transform.FindChild ("FrameCycler").GetComponent<FrameCycler> ();
		}
	}

	public void RemoveBEAltEndMovie () {
		// start the coroutine properly so we don't lose our frame cycler object
		if (this.hasLoadedBEMovie) {
			// Started by name so the coroutine can wait across frames for assets to unload before
			// destroying the holder.
			StartCoroutine ("RemoveBEAltEndMovieSeq");
		}
	}

	private IEnumerator RemoveBEAltEndMovieSeq () {
		// only remove if it is loaded
		if (this.FrameCyclerHolderGO != null) {
			// The flag is cleared before unloading so a second remove call does not start another
			// sequence.
			this.hasLoadedBEMovie = false;
			// remove the movie from view
			this.frameCyclerRef.MoveToHidePosition ();
			// unload all of the assets
			this.frameCyclerRef.UnloadAllAssets ();
			// wait for all of the assets to be freed
			while (this.frameCyclerRef.hasUnloadedAllAssets) { yield return null; }
			// destroy their respective game objects
			Destroy (this.FrameCyclerHolderGO);
			this.FrameCyclerHolderGO = null;
			this.frameCyclerRef = null;
		}
		yield return null;
	}
	#endregion

	#region BE OGV Method
	public void LoadBEOgvMovie () {
		if (!this.hasLoadedBEMovie && this.BE_OgvMovie_GO == null) {
			this.hasLoadedBEMovie = true;
			// instantiate the holder
			this.BE_OgvMovie_GO = Instantiate (Resources.Load ("Prefabs/Bad Ending/BE_Movie_OGV")) as GameObject;
			// get the movie holder component from it
			this.BE_OgvMovie_Script = this.BE_OgvMovie_GO.GetComponent<BE_OgvMovieHolder> ();
			// give it a game handler reference
			this.BE_OgvMovie_Script.GH = GH;
		}
	}

	public void RemoveBEOgvMovie () {
		Debug.Log ("REMOVING END MOVIE");
		// start the coroutine properly
		if (this.hasLoadedBEMovie) {
			// Starts only when the shared movie flag is set; with nothing loaded this does
			// nothing.
			StartCoroutine ("RemoveBEOgvMovieSeq");
		}
	}

	private IEnumerator RemoveBEOgvMovieSeq () {
		// only remove if it is loaded
		if (this.BE_OgvMovie_GO != null) {
			this.hasLoadedBEMovie = false;
			// remove the movie from view
			this.BE_OgvMovie_Script.MoveToHidePosition ();
			// unload all of the assets
			this.BE_OgvMovie_Script.UnloadAllAssets ();
			// destroy the game object
			Destroy (this.BE_OgvMovie_GO);
			this.BE_OgvMovie_GO = null;
			this.BE_OgvMovie_Script = null;
		}
		yield return null;
	}
	#endregion

	/// <summary>
	/// Also removes the bad ending movie, so a new playthrough starts with nothing loaded.
	/// </summary>
	public void ResetEndingVariables () {
		this.EndingChosen = false;
		this.CurrentEnding = EndingTypes.NONE;
		this.hasOpenedLetter = false;
		this.RemoveBEOgvMovie ();
	}

	public void IncreaseNumOfPlaythroughs () {
		this.numOfPlaythroughs ++;
	}

	public int GetNumOfPlaythroughs () {
		return this.numOfPlaythroughs;
	}

	public void ResetNumOfPlaythroughs () {
		this.numOfPlaythroughs = 0;
	}

	public void SetNumOfPlaythroughs (int num) {
		this.numOfPlaythroughs = num;
	}

	public void SetHasFinishedRM (bool value) {
		this.hasFinishedRM = value;
	}

	public bool GetHasFinishedRM () {
		return this.hasFinishedRM;
	}

	#region Letter

	// called when player confrims choice to read letter ending
	public void SwitchToLetterSeq () {
		StartCoroutine ("SwitchToLetter");
	}

	private IEnumerator SwitchToLetter () {
		// fade to black
		float fadeTime = this.GH.ScreenFadeRef.StartFade (new Color (0f, 0f, 0f, 1f), 0.1f, 0.1f);
		// wait for fading to end + a bit
		yield return new WaitForSeconds (fadeTime + 0.2f);
		// move the camera position back to center
		this.GH.CameraRef.ResetCameraPosition (true);
		// remove all the room objects
		this.GH.RemoveCurrentRoom ();
		// remove the current interaction menues
		this.GH.WrapperRef.GameHUDScript.RemoveInteractionMenues ();
		// instantiate the letter scene
		CreateLetterScene ();
		// delay to make sure everything is setup right
		yield return new WaitForSeconds (0.3f);
		// fade back
		fadeTime = this.GH.ScreenFadeRef.StartFade (new Color (0f, 0f, 0f, 0f), 0.1f, 0.1f);
		// wait till fading ended + main break
		yield return new WaitForSeconds (fadeTime + 0.5f);
		yield return null;
	}

	// creates the letter scene so it can be interacted with
	public void CreateLetterScene () {
		// instantiate the whole holder
		if (LetterSceneGO == null) {
			LetterSceneGO = Instantiate (LetterScenePrefabRef);
			// get the room holder script component
			LetterSceneScript = LetterSceneGO.GetComponent<LetterSceneHolder> ();
			// give it game handler reference
			LetterSceneScript.GH = this.GH;
		}
	}

	// called when player completes the rooms puzzle
	public void ReturnToHallwayFromLetter () {
		StartCoroutine ("ReturnToHallwayFromLetterSeq");
	}

	private IEnumerator ReturnToHallwayFromLetterSeq () {
		// screen fade to black
		float fadeTime = this.GH.ScreenFadeRef.StartFade (new Color (0f, 0f, 0f, 1f), 0.2f, 0.1f);
		// Activated during the fade so the basin is ready when the hallway reloads.
		this.GH.InteractionChoiceRef.BadEndingActivateBasin ();
		yield return new WaitForSeconds (fadeTime + 0.5f);
		// go back to hallway room and position player at letter sit down point
		this.GH.SwitchRoom ("Hallway", "Letter", false);
		// wait till the room is properly loaded
		while (this.GH.CurrentRoomScript == null) { yield return null; }
		// wait till the player is properly loaded
		while (this.GH.CurrentRoomScript.player == null) { yield return null; }
		// reset the player animation as if nothing had happened
		this.GH.CurrentRoomScript.player.GetComponent<PlayerAnimationHandler> ().SetAnimation (AnimState_Normal.IDLE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
		// remove loaded letter scene
		RemoveLetterScene ();
		// show the camera idle
		this.GH.CameraRef.ToggleCamIdle (true);
		// set the ability to pause the game
		this.GH.WrapperRef.SetCanPauseGame (false);
		// screen fade back in
		this.GH.ScreenFadeRef.StartFade (new Color (0f, 0f, 0f, 0f), 0.2f, 0.1f);
		this.GH.CameraRef.ShowBlackOut (false);
		this.GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_1 ();
		// wait for main break
		yield return new WaitForSeconds (3f);
		// start RED TEXT
		this.redTextBESeq = this.RedTextBESeq ();
		StartCoroutine (this.redTextBESeq);
		// play fast dark trance
		this.GH.SoundRef.PlayMusic (Musics.BE_PRE_BATHTUB, true, 3f);
		yield return null;
	}

	public void RemoveLetterScene () {
		// remove the hole gameobject for the letter scene
		if (this.LetterSceneGO != null) {
			Destroy (this.LetterSceneGO);
			this.LetterSceneGO = null;
			this.LetterSceneScript = null;
		}
	}
	#endregion

	#region Bad Ending Second Knock



	// red text for BE second knock
	private IEnumerator RedTextBESeq () {
		// play knocking shakes
		if (!this.testMovieEnding) {
			this.GH.CameraRef.SetShakeRating_4 ();
			yield return new WaitForSeconds (this.timeUntilRedTextBE);

			// start red text
			this.GH.NarrationTextRef.PlayBERedText ();
			this.GH.CameraRef.SetShakeRatingIntense_1 ();
			// The red text phase ends 48 seconds after the shakes begin; with the default 16 s
			// delay this wait is 32 s.
			yield return new WaitForSeconds (48f - this.timeUntilRedTextBE);

			// change visuals to level two
			Debug.Log ("CHANGING VISUALS ONE");
			this.GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_2 ();
			this.GH.CameraRef.SetShakeRatingIntense_2 ();
			yield return new WaitForSeconds (8f);

			// change visuals to level three
			Debug.Log ("CHANGING VISUALS TWO");
			this.GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_3 ();
			this.GH.CameraRef.SetShakeRatingIntense_3 ();
			yield return new WaitForSeconds (9f);

			// revert to level two visuals
			Debug.Log ("CHANGING VISUALS THREE");
			this.GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_2 ();
			this.GH.CameraRef.SetShakeRating_4 ();
			// Pads the timeline so the second knock falls at timeUntilSecondKnockBE; with
			// defaults: 83 - 32 - 8 - 9 = 34 s.
			yield return new WaitForSeconds (this.timeUntilSecondKnockBE - (48f-this.timeUntilRedTextBE) - 8f - 9f);
		}
		else {
			yield return new WaitForSeconds (4f);
			this.GH.SoundRef.StopMusic (Musics.BE_PRE_BATHTUB, false, 5f);
		}

		// once text ends without being cut short, start the second knock alternative ending
		if (this.allowBE_AltEnd) {
			BadEndingSecondKnock ();
		}

		yield return null;
	}

	public void StopSecondKnockSeq () {
		StopCoroutine (this.redTextBESeq);
		// if a white voice is playing, remove it
		if (this.GH != null && this.GH.WrapperRef != null && this.GH.WrapperRef.GameHUDScript != null) {
			this.GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval (true);
		}
	}

	private void BadEndingSecondKnock () {
		// play final SFX
		this.GH.SoundRef.SFXRef.PlayDoorKnock ();
		// change the ending status
		this.CurrentEnding = EndingTypes.BE_ALT_END;
		// prepare the player start animations
		this.GH.CurrentRoomScript.player.GetComponent<PlayerInput>().CheckBE_AltEnd();
		// remove the HUD
		this.GH.WrapperRef.GameHUDScript.ExitInteractionMenues (false);
		this.GH.WrapperRef.GameHUDScript.DeactivateInteractionMenues (false);
		this.GH.WrapperRef.GameHUDScript.RemoveRoomTexts ();
		this.GH.WrapperRef.GameHUDScript.RemoveMentalFortitudeUI ();
		this.GH.WrapperRef.GameHUDScript.RemoveTimeFromHUD ();
		// The HUD parts are removed one by one before the whole HUD is removed over 4 seconds.
		this.GH.WrapperRef.RemoveHUD (4f);
		// start ambiences
		this.GH.SoundRef.PlayBEPreMovieAmbiences ();
	}

	public void StartBE_AltEndFinalSeq () {
		StartCoroutine ("BE_AltEndFinalSequence");
		// save data
		this.GH.AnalyticsHandlerRef.SendStats ();
	}

	private IEnumerator BE_AltEndFinalSequence () {
		// transition ambience as flash begins
		this.GH.SoundRef.BE_TransitionIntoZoomOutMusic ();
		// zoom out to over the girl
		this.GH.CameraRef.ShowWhiteOut (false);
		this.GH.CameraRef.WhiteOutScript.senseFearObjects = false;
		this.GH.CameraRef.WhiteOutGO.GetComponent<Animator> ().SetTrigger ("ZoomOut");
		yield return new WaitForSeconds (3f);
		// remove black part
		this.GH.CameraRef.HideBlackOut (true);
		this.GH.CameraRef.SetShakeRating_1 ();
		yield return new WaitForSeconds (3f);
		// zoom out
		yield return new WaitForSeconds (4f);
		// zoom out childroom (talk to neighbour view)
		this.GH.CurrentRoom.GetComponent<Animator> ().SetTrigger ("ZoomOut");
		yield return new WaitForSeconds (3f);
		yield return new WaitForSeconds (3f);
		yield return new WaitForSeconds (2f);
		// screen flash white
		this.GH.ScreenFadeRef.StartFade(new Color (1f, 1f, 1f, 1f), 0.05f, 0.01f);
		yield return new WaitForSeconds (6f);
		// play movie
		this.GH.RemoveCurrentRoom ();
		this.GH.CameraRef.ResetCameraPosition (true);
		yield return new WaitForSeconds (1f);
		// Relies on LoadBEOgvMovie from InitiateBadEnding; if the movie was removed before this,
		// the script reference is null.
		this.BE_OgvMovie_Script.PlayMovie();
		yield return new WaitForSeconds (this.movieLength);
		// remove movie and prepare for credits
		this.RemoveBEOgvMovie ();
		Debug.Log ("Removing Movie and LOADING CREDITS");
		yield return new WaitForSeconds (1f);
		// update achievement status
		this.GH.AchievementHandlerRef.BEAlt_SetAchiev ();
		// update BE finished reality status
		SetHasFinishedRM (true);
		yield return new WaitForSeconds (4f);
		// credits
		LoadCreditsFromBE ();

		yield return null;
	}

	#endregion

	#region Bad Ending Bathtub Endgame

	public void StartBathtubSequence (ShowerVolume volume) {
		// stop second knock sequence
		StopSecondKnockSeq ();
		// start the proper bathtub seq
		StartCoroutine ("BathtubSeq", volume);
		// save data
		this.GH.AnalyticsHandlerRef.SendStats ();
	}

	// plays bathtub sequence
	// includes whiteout one, rapid heartbeat noises, rippling
	private IEnumerator BathtubSeq (ShowerVolume volume) {
		// shakes
		this.GH.CameraRef.SetShakeRating_4 ();
		// switch to whiteout one
		this.GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_1 ();
		// move to whiteout position 
		this.GH.CameraRef.ToggleBlackAndWhiteOutCustomFollow (true, volume.blackOutCoord.position);
		// play scary mus
		this.GH.SoundRef.PlayMusic (Musics.BE_BATHTUB, true, 3f);
		// start the animation
		volume.PAH.SetAnimation (myNamespace.AnimState_Normal.NONE, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, AnimState_Event.RM_USE_BATHTUB_BE);
		yield return new WaitForSeconds (3f);
		// faucet sfx
		this.GH.SoundRef.SFXRef.PlayBE_Shower();
		// faucet time and water receiving time - also max shake
		volume.faucetStreamAnimRef.SetTrigger ("On");
		volume.streamRippleAnimRef.SetTrigger ("On");
		volume.tubWaterFillAnimRef.SetTrigger ("FillingUp");
		// lid to close
		volume.faucetLidAnimRef.SetTrigger ("Closed");
		// wait till the water ripples start - also custom visuals after filling ends - link to the animation speed too
		AnimationClip clip = Resources.Load ("Prefabs/Bad Ending/Animation/WaterFill/FillingUp") as AnimationClip;
		float fillLength = clip.length;
		yield return new WaitForSeconds (fillLength+2f);

		this.GH.CameraRef.SetShakeRatingIntense_1 ();
		// getting in tub animation - also visuals change
		volume.PAH.SetAnimation (myNamespace.AnimState_Normal.NONE, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, AnimState_Event.RM_GET_IN_BATHTUB_BE);
		// wait till the choking animation is over
		yield return new WaitForSeconds (2f);
		// second visual transition here
		this.GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_2 ();
		yield return new WaitForSeconds (2f);

		// stop faucet sfx - also faucet time stopped
		volume.faucetStreamAnimRef.SetTrigger ("Off");
		volume.streamRippleAnimRef.SetTrigger ("Off");

		yield return new WaitForSeconds (10f);
		// face rippling
		volume.faceRippleAnimRef.SetTrigger ("DoRipple");
		this.GH.CameraRef.SetShakeRating_4 ();

		// wait till the ripple animation is over
		yield return new WaitForSeconds (8f);

		// last breath bubbles - also, thrid visuals transition
		volume.tubWaterBubblesAnimRef.SetTrigger ("LastBreath");
		this.GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_3 ();
		this.GH.CameraRef.SetShakeRating_2 ();

		// wait till bubbles end
		yield return new WaitForSeconds (13f);

		// black out to black
		float fadeTime = this.GH.ScreenFadeRef.StartFade(Color.black, 1f, 0.1f);
		this.GH.SoundRef.StopAllAmbiences (true, fadeTime);

		yield return new WaitForSeconds (fadeTime);

		Debug.Log ("Screen is Black");
		// remove room and remove whiteout, timer, and pickups
		this.GH.RemoveCurrentRoom ();
		this.GH.CameraRef.ToggleBlackAndWhiteOutCustomFollow (false, new Vector2 (0f, 0f));
		this.GH.CameraRef.HideBlackOut ();

		yield return new WaitForSeconds (3f);
		// start pre-scene ambience
		this.GH.SoundRef.PlayAmbience (Ambiences.BE_SOUND_STORY, false, 5f);

		yield return new WaitForSeconds (1f);
		// white voiced story
		this.GH.WrapperRef.GameHUDScript.placeNarrationAtCamDefault = true;
		this.GH.NarrationTextRef.PlayBEWhiteText ();

		// Fixed wait matched to the length of the white voiced story before the achievement is
		// set.
		yield return new WaitForSeconds (this.whiteVoiceDurationBE);

		// achievement updated
		this.GH.AchievementHandlerRef.BEBath_SetAchiev ();

		// credits
		SetHasFinishedRM (true);
		yield return new WaitForSeconds (10f);
		LoadCreditsFromBE ();

		yield return null;
	}

	/// <summary>
	/// Shared by both bad endings; removing the movie again does nothing when it is already gone.
	/// </summary>
	protected void LoadCreditsFromBE () {
		// load the credits, set its game handler, its position etc.
		GameObject creditsGO = Instantiate (Resources.Load ("Prefabs/Credits/CreditsHolder") as GameObject);
		Credits creditsScript = creditsGO.transform.FindChild ("Canvas/TextHolder").GetComponent<Credits> ();
		creditsScript.GH = GH;
		creditsGO.name = "CreditsHolder";
		creditsGO.transform.position = new Vector3 (0f, 0f, 0f);
		// play credits music
		this.GH.SoundRef.PlayMusic (Musics.BE_CREDITS, true, 5f);
		RemoveBEOgvMovie ();
	}
	#endregion
}
