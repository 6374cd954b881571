using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using myNamespace;

/// <summary>
/// Runs the first-person dismissal letter: builds the violation text, then moves through pick up,
/// rip, unravel and let go, each waiting for the Interact input.
/// </summary>
public class LetterSceneHolder : MonoBehaviour {

	bool pauseSequence;

	public GameHandler GH;

	// time between < 0 and bigger than promptCounterMax (showing the prompt to the player), to show the prompt
	float promptCounterMax = 3f;
	bool isShowingPrompt;
	float promptCounter;

	string textRip = "Press Enter to Rip";
	string textUnravel = "Press Enter to Unravel";
	string textLetGo = "Press Enter to Let Go";

	public Animator LetterAnimRef;

	public Text letterTextTop;
	public Text letterTextBot;
	public Text letterTextViolations;

	public GameObject openLetterGO;
	public GameObject closedLetterGO;
	public OpenLetter letterScriptRef;

	float bringUpAnimTime;
	float openAnimTime;

	TextAsset letterTextTop_TA;
	TextAsset letterTextBot_TA;
	TextAsset violationHome_P1_TA;
	TextAsset violationHome_P2_TA;
	TextAsset violationLate_P1_TA;
	TextAsset violationLate_P2_TA;
	TextAsset violationColleagues_TA;
	TextAsset violationDiary_TA;
	TextAsset violationHunger_TA;
	TextAsset violationHygiene_TA;
	TextAsset violationSleep_TA;

	void Start(){
	
		// First, find some AnimationClips and save a reference to them so we can get their length and make them wait till they are done
		AnimationClip tempAnimClip;
		tempAnimClip = Resources.Load ("Prefabs/Bad Ending/Animation/FirstPersonLetter/BringUp") as AnimationClip;
		// Clip lengths are read here so the sequence waits exactly as long as each animation.
		bringUpAnimTime = tempAnimClip.length;

		tempAnimClip = Resources.Load ("Prefabs/Bad Ending/Animation/FirstPersonLetter/OpenAnim") as AnimationClip;
		openAnimTime = tempAnimClip.length;

		// Hide the UI
		GH.WrapperRef.GameHUDScript.RemoveMentalFortitudeUI ();
		GH.WrapperRef.GameHUDScript.RemoveTimeFromHUD ();

		// Passes the GameHandler to the LetterScipt, in case it needs it to play SFXs
		letterScriptRef.GH = GH;

		letterTextTop_TA = Resources.Load ("TextAssets/BadEndLetter/Frame/Top") as TextAsset;
		letterTextBot_TA = Resources.Load ("TextAssets/BadEndLetter/Frame/Bot") as TextAsset;

		violationHome_P1_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Home/Part1") as TextAsset;
		violationHome_P2_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Home/Part2") as TextAsset;
		violationLate_P1_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Late/Part1") as TextAsset;
		violationLate_P2_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Late/Part2") as TextAsset;
		violationColleagues_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Colleagues") as TextAsset;
		violationDiary_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Diary") as TextAsset;
		violationHunger_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Hunger") as TextAsset;
		violationHygiene_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Hygiene") as TextAsset;
		violationSleep_TA = Resources.Load ("TextAssets/BadEndLetter/Violations/Sleep") as TextAsset;

		letterTextTop.text = letterTextTop_TA.ToString ();
		letterTextBot.text = letterTextBot_TA.ToString ();

		// Checks the violation values and add to the Text activeViolations
		int violationValue = GH.WorkHandlerRef.numOfWorkdaysMissed;

		// < 10 so we dont double _diary_ violation text. Also diary should be the first thing right after opening of the letter.
		if (violationValue < 10) {
			// Diary text is added only when fewer than 10 workdays were missed, and always comes
			// first; otherwise the text is left as it is and later lines are added to it.
			letterTextViolations.text = violationDiary_TA.ToString ();
		}

		if (violationValue > 0) {
			// The missed-day count goes between the two text parts, e.g. Part1 + "3" + Part2.
			letterTextViolations.text += "\n" + violationHome_P1_TA.ToString () + violationValue + violationHome_P2_TA.ToString ();
		}

		violationValue = GH.WorkHandlerRef.numOfWorkdaysLate;

		if (violationValue > 0) {
			letterTextViolations.text += "\n" + violationLate_P1_TA.ToString () + violationValue + violationLate_P2_TA.ToString ();
		}

		violationValue = GH.RelationshipHandlerRef.GetHighestRelationshipValue ();

		// The colleagues violation is listed when even the best relationship is 5 or less.
		if (violationValue <= 5) {
			letterTextViolations.text += "\n" + violationColleagues_TA.ToString ();
		}

		violationValue = GH.WorkHandlerRef.numOfWorkdaysDirty;

		if (violationValue >= 1) {
			letterTextViolations.text += "\n" + violationHygiene_TA.ToString ();
		}

		violationValue = GH.WorkHandlerRef.numOfWorkdaysStarved;

		if (violationValue >= 1) {
			letterTextViolations.text += "\n" + violationHunger_TA.ToString ();
		}

		violationValue = GH.WorkHandlerRef.numOfWorkdaysExhausted;

		if (violationValue >= 1) {
			letterTextViolations.text += "\n" + violationSleep_TA.ToString ();
		}

		// Start the main sequence
		StartCoroutine ("LetterSequence");

	}

	void Update(){

		// Checking for inputs to break the waiting loops
		if (Input.GetAxis ("Interact") > 0.1f) {
			// Any Interact input above 0.1 ends the current wait; input during animations is
			// overwritten when the next wait sets pauseSequence to true again.
			pauseSequence = false;
		}

	}

	IEnumerator LetterSequence(){
		
		// Wait a bit 
		yield return new WaitForSeconds (2.0f);

		// Animate the Prologue Letter 
		LetterAnimRef.SetTrigger ("BringUp");
		GH.SoundRef.SFXRef.PlayBE_LetterFP_PickUp();

		// Wait for the "BringUp" animation to start playing the idle "Hold" animation.
		yield return new WaitForSeconds (bringUpAnimTime);

		// Wait for player to press Enter to pass the message 
		pauseSequence = true;
		// The prompt timer restarts at each wait so every prompt shows promptCounterMax seconds
		// after its own wait begins.
		promptCounter = 0f;

		while (pauseSequence) {

			promptCounter += Time.deltaTime;

			if (promptCounter >= promptCounterMax && !isShowingPrompt) {
				
				ShowPrompt (textRip);

			}

			yield return null;

		}

		HidePrompt ();

		LetterAnimRef.SetTrigger ("Open");
		GH.SoundRef.SFXRef.PlayBE_LetterFP_Open();

		// Wait for open animation to fully finish
		yield return new WaitForSeconds (openAnimTime);

		// Wait for player to press Enter to open up letter
		pauseSequence = true;
		promptCounter = 0f;

		while (pauseSequence) {

			promptCounter += Time.deltaTime;

			if (promptCounter >= promptCounterMax && !isShowingPrompt) {

				ShowPrompt (textUnravel);

			}

			yield return null;

		}

		HidePrompt ();

		LetterAnimRef.SetTrigger ("ShowLetter");
		GH.SoundRef.SFXRef.PlayBE_LetterFP_Unfold();
		letterScriptRef.StartLetterEffects ();
		GH.SoundRef.StartBELetterSceneMusicSeq ();

		// Wait before pausing the sequence to reading the letter, so the player doesnt accidentally skip it
		yield return new WaitForSeconds (1.0f);

		// Wait here while player reads the letter
		pauseSequence = true;
		promptCounter = 0f;

		// Give longer time to read the letter
		promptCounterMax = 25f;

		while (pauseSequence) {

			promptCounter += Time.deltaTime;

			if (promptCounter >= promptCounterMax && !isShowingPrompt) {

				ShowPrompt (textLetGo);

			}

			yield return null;

		}

		HidePrompt ();
		letterScriptRef.EndLetterEffects ();

		LetterAnimRef.SetTrigger ("Drop");

		GH.SoundRef.StopBELetterSceneMusic ();
		// Hands control back to the ending handler once the letter is dropped.
		GH.EndingHandlerRef.ReturnToHallwayFromLetter ();

		yield return null;

	}

	public void ShowPrompt(string text){

		if (!isShowingPrompt) {

			isShowingPrompt = true;

			GH.WrapperRef.GameHUDScript.ShowBEInteractPrompt (text);
		
		}

	}

	public void HidePrompt(){
		
		if (isShowingPrompt) {

			isShowingPrompt = false;

			GH.WrapperRef.GameHUDScript.HideBEInteractPrompt ();

		}

	}

}
