/*
 * Runs the phone call in the final window scene. In the normal ending, Start loads three
 * pipe-separated texts, picks one by the main relationship value along with its voice clips, and
 * starts WritePhoneText. In GE_REALITY it shows the border and eye animation, hides the bird and
 * starts nothing. WritePhoneText waits and then raises phoneIsRinging. Update rings repeatedly
 * until Interact answers or time runs out. After an answer, the coroutine shows each line with its
 * voice clip, hides the box and plays the hang-up sound.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;
using myNamespace;

public class WindowSceneText : MonoBehaviour {

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * VARIABLES
	 * * * * * * * * * * * * * * * * * * * * * * */

	// PUBLIC
	public GameHandler GH;
	public GameObject CanvasRef;
	public Text textRef;
	public Animator textAnimRef;
	public Animator callPromptAnimRef;
	public Animator textBoxAnimRef;
	public GameObject BlackBorderGO;
	public Animator EyeAnimRef;
	public GameObject BirdRef;
	private float hideTextAnimTime;

	// FOR PHONE TEXT
	private float timeUntilPhoneRings = 30.0f;
	private float timeAfterTextIsFinished = 0.5f;
	private float timeBetweenTexts = 0.25f;
	private string[][] phoneText_Array = new string[3][];
	private string[] selectedPhoneText_Array;
	private AudioSource[] selectedPhoneVoice_Array;
	private TextAsset phoneTextJenny_TA;
	private TextAsset phoneTextWill_TA;
	private TextAsset phoneTextAmy_TA;

	/// <summary>
	/// Starts above phoneCounterMax, so the first ring plays on the first ringing frame; after that
	/// it repeats every 3 s.
	/// </summary>
	private float phoneCounter = 4.0f;
	private float phoneCounterMax = 3.0f;
	/// <summary>
	/// An unanswered call stops after 17 s of ringing; the answer prompt is shown from 5 s onward.
	/// </summary>
	private float phoneRingCounterMax = 17.0f;
	private bool phoneIsRinging;
	private bool hasAnswered;
	private float phoneRingCounter;

	private IEnumerator writePhoneText_CR;


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * START
	 * * * * * * * * * * * * * * * * * * * * * * */

	void Start () {
		AnimationClip clip = Resources.Load("UI/UI_Objects/Animations/GoodEnding/PhoneText/HideText") as AnimationClip;
		hideTextAnimTime = clip.length;

		// GH is assigned by GoodEndingHolder.WindowSequence right after this scene is
		// instantiated, which is before this Start runs.
		if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.GE_REALITY) {
			BlackBorderGO.SetActive(true);
			EyeAnimRef.SetTrigger("Reality");
			BirdRef.SetActive(false);
		}
		else {
			phoneTextJenny_TA = Resources.Load("TextAssets/NarrationTexts/Ending/Good/Phone/V1") as TextAsset;
			phoneTextWill_TA = Resources.Load("TextAssets/NarrationTexts/Ending/Good/Phone/V2") as TextAsset;
			phoneTextAmy_TA = Resources.Load("TextAssets/NarrationTexts/Ending/Good/Phone/V3") as TextAsset;

			// Slot 0 holds the V2 text and slot 1 the V1 text, so it is the slot order, not the
			// file names, that must match the relationship values used below.
			phoneText_Array[0] = phoneTextWill_TA.ToString().Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
			phoneText_Array[1] = phoneTextJenny_TA.ToString().Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
			phoneText_Array[2] = phoneTextAmy_TA.ToString().Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);

			if (GH) {
				// The enum value serves directly as the index into both arrays, so it must be 0, 1
				// or 2.
				var value = (int)GH.RelationshipHandlerRef.CurrentMainRelationship;
				selectedPhoneText_Array = phoneText_Array[value];
				selectedPhoneVoice_Array = GH.SoundRef.VoiceRefHandler.PhoneCall_Array[value];
			}
			writePhoneText_CR = WritePhoneText();
			StartCoroutine(writePhoneText_CR);
		}
	}

	public void Update () {
		if (phoneIsRinging) {
			phoneCounter += Time.deltaTime;
			phoneRingCounter += Time.deltaTime;
			if (phoneCounter > phoneCounterMax) {
				phoneCounter = 0;
				PlayPhoneRing();
			}
			if (Input.GetAxis("Interact") > 0.1f) {
				callPromptAnimRef.ResetTrigger("Show");
				callPromptAnimRef.SetTrigger("Hide");
				phoneIsRinging = false;
				GH.AchievementHandlerRef.GEPhoneCall_SetAchiev();
				hasAnswered = true;
				StopPhoneRing();
				PlayPhoneAnswer();
			}
			else if (phoneRingCounter > phoneRingCounterMax) {
				callPromptAnimRef.ResetTrigger("Show");
				callPromptAnimRef.SetTrigger("Hide");
				StopPhoneRing();
				phoneIsRinging = false;
				// Stops the coroutine while it waits for hasAnswered, so no text is shown for a
				// missed call.
				StopCoroutine(writePhoneText_CR);
			}
			if (phoneRingCounter > 5.0f && phoneIsRinging) {
				callPromptAnimRef.SetTrigger("Show");
			}
		}
	}
	

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * TEXT BOX STATE
	 * * * * * * * * * * * * * * * * * * * * * * */

	private IEnumerator WritePhoneText () {
		// Wait for the box to become visible
		yield return new WaitForSeconds(timeUntilPhoneRings);
		phoneIsRinging = true;

		while (!hasAnswered) {
			yield return null;
		}

		GH.SoundRef.FadeGEMusicToHalf();
		textBoxAnimRef.SetTrigger("ShowAnim");
		yield return new WaitForSeconds(3.0f);

		if (selectedPhoneText_Array != null) {

			// Each pass shows the head of the array and then drops it, so three lines take three
			// passes.
			while (selectedPhoneText_Array.Length > 0) {
				textRef.text = selectedPhoneText_Array[0];

				// Make text appear
				textAnimRef.SetTrigger("ShowAnim");

				yield return new WaitForSeconds(0.2f);

				var waitTime = 3f;
				// Play voice clip
				if (selectedPhoneVoice_Array != null && selectedPhoneVoice_Array.Length > 0) {
				selectedPhoneVoice_Array[0].volume = GH.SoundRef.VoiceRefHandler.VoiceMaxVolume * GH.SoundRef.voiceVol;
				selectedPhoneVoice_Array[0].Play();
				// The wait follows the voice clip's length when a clip exists, and is 3 s
				// otherwise.
				waitTime = selectedPhoneVoice_Array[0].clip.length;
			}
				yield return new WaitForSeconds(waitTime);

				// Wait a little after the sound clip
				yield return new WaitForSeconds(timeAfterTextIsFinished);

				if (selectedPhoneText_Array.Length > 0) {
					if (selectedPhoneText_Array != null) {
						selectedPhoneText_Array = selectedPhoneText_Array.Skip(1).ToArray();
					}
					if (selectedPhoneVoice_Array != null) {
						// Removes every entry equal to the first clip, not only the first one, so
						// clips stay aligned with the texts only while each clip appears once.
						selectedPhoneVoice_Array = selectedPhoneVoice_Array.Where(w => w != selectedPhoneVoice_Array[0]).ToArray();
					}
				}
				// Make text disappear
				textAnimRef.SetTrigger("HideAnim");
				// Wait for the hiding to really wind down
				yield return new WaitForSeconds(hideTextAnimTime);
				textRef.text = string.Empty;

				// Wait between text messages
				yield return new WaitForSeconds(timeBetweenTexts);
			}
			GH.SoundRef.FadeGEMusicToNormal();
			// Start hiding UI stuff
			textAnimRef.SetTrigger("HideAnim");
			textBoxAnimRef.SetTrigger("HideAnim");
			GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.GE_PhoneHangUp, GH.SoundRef.SFXRef.GE_PhoneHangUpVolume, 0.0f);
			StopCoroutine(writePhoneText_CR);
		}

		yield return null;
	}

	public void PlayPhoneRing () {
		GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.GE_PhoneRing, GH.SoundRef.SFXRef.GE_PhoneRingVolume, 0);
	}

	public void StopPhoneRing () {
		GH.SoundRef.SFXRef.GE_PhoneRing.Stop();
	}

	public void PlayPhoneAnswer () {
		GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.GE_PhoneAnswer, GH.SoundRef.SFXRef.GE_PhoneAnswerVolume, 0);
	}

}
