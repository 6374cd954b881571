/*
 * Records the question and answer chosen on each weekday, in one array for the REALITY theme and
 * another for every other theme, and tracks which numbered questions in the non-reality theme are
 * still unused. SetUsedQuestion writes into the slot for GH.currentWeekday. GetLastDC reads back
 * the highest-indexed slot that holds an answer, and GetLastDCMentalFortitudeChange maps that pair
 * to two values from the mental fortitude handler. Start resets both stores only when no game is
 * ongoing, and every method relies on GH and its theme handler being set.
 */
using UnityEngine;
using myNamespace;	// pull in our namespace

public class DailyChoiceHandler : MonoBehaviour {
	#region Structs -------------
	[System.Serializable]
	public struct DailyChoiceItem {
		public string question;
		public string answer;
		public DailyChoiceItem (string Q, string A) {
			question = Q;
			answer = A;
		}
	}


	#endregion
	#region Variables -----------
	// general variables
	public GameHandler GH;
	// variables to hold daily choices
	public int numOfDailyChoices = 5;
	/// <summary>
	/// Indexed by the integer value of the weekday, with numOfDailyChoices slots after a reset.
	/// </summary>
	public DailyChoiceItem[] dailyChoiceNMAnswersArray;
	public DailyChoiceItem[] dailyChoiceRMAnswersArray;
	/// <summary>
	/// Entry i stands for question number i + 1, so question "1" is entry 0.
	/// </summary>
	public bool[] availableDailyChoices;
	// has ran init bool
	public bool hasRunInit = false;

	#endregion -------------------
	#region Built In Methods ----
	void Start () {
		if (GH == null) {
			// Looks the handler up by object name, so a scene without an object called
			// "GameHandler" fails here with a NullReferenceException.
			GH = GameObject.Find ("GameHandler").GetComponent<GameHandler> ();
		}

		// During an ongoing game, both arrays keep whatever contents they already hold.
		if (!GH.hasOngoingGame) {
			ResetDailyChoiceAnswersArray ();
			ResetAvailableDailyChoicesArray ();
		}

		hasRunInit = true;
	}
	#endregion


	public void SetUsedQuestion (DailyChoiceItem answeredDC) {
		// depending on theme the dc should be added to the corresponding array
		if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
			// The weekday's integer value must be less than the array length (5 by default), or
			// the index throws.
			this.dailyChoiceRMAnswersArray [(int)GH.currentWeekday] = answeredDC;
		}
		else {
			this.dailyChoiceNMAnswersArray [(int)GH.currentWeekday] = answeredDC;

			int parsed = -1;
			// Only numeric questions use up an availability entry; named ones such as "Thu" are
			// stored but leave availability as it is. For example, question "3" clears entry 2,
			// and a value outside 1 to numOfDailyChoices would throw.
			if (int.TryParse(answeredDC.question, out parsed)) {
				this.availableDailyChoices [parsed - 1] = false;
				// check if any DCs are available, if not reset the array
				bool foundAvailable = true;
				for (int i = 0; i < availableDailyChoices.Length; i++) {
					if (availableDailyChoices [i]) {
						foundAvailable = false;
						break;
					}
				}
				if (foundAvailable) {
					this.ResetAvailableDailyChoicesArray ();
				}
			}
		}
	}

	/// <summary>
	/// Returns 1-based question numbers in ascending order. For example, [true, false, true, false,
	/// false] gives {1, 3}, and all false gives an empty array.
	/// </summary>
	public int[] GetAvailableQuestions () {
		System.Collections.Generic.List<int> availableQuestions = new System.Collections.Generic.List<int> ();
		for (int i = 0; i < this.availableDailyChoices.Length; i++) {
			if (this.availableDailyChoices [i]) {
				availableQuestions.Add (i + 1);
			}
		}
		availableQuestions.TrimExcess ();
		return availableQuestions.ToArray ();
	}

	public DailyChoiceItem GetLastDC () {
		if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
			// Scans from the last weekday backwards, so the most recent answered day wins over
			// earlier ones.
			for (int i = this.dailyChoiceRMAnswersArray.Length-1; i >= 0; i--) {
				if (this.dailyChoiceRMAnswersArray [i].answer != "None") {
					return this.dailyChoiceRMAnswersArray [i];
				}
			}
		}
		else {
			for (int i = this.dailyChoiceNMAnswersArray.Length-1; i >= 0; i--) {
				if (this.dailyChoiceNMAnswersArray [i].answer != "None") {
					return this.dailyChoiceNMAnswersArray [i];
				}
			}
		}
		// Returned when every slot is empty; the caller's switch has no case for "None", so no
		// values change.
		return new DailyChoiceItem ("None", "None");
	}

	public void ResetDailyChoiceAnswersArray () {
		// This guard repeats the one in Start, so calling it from elsewhere during an ongoing game
		// has no effect.
		if (!GH.hasOngoingGame) {	// don't reset when there is an ongoing game
			this.dailyChoiceNMAnswersArray = new DailyChoiceItem[this.numOfDailyChoices];
			this.dailyChoiceRMAnswersArray = new DailyChoiceItem[this.numOfDailyChoices];
			for (int i = 0; i < this.numOfDailyChoices; i++) {
				this.dailyChoiceNMAnswersArray [i] = new DailyChoiceItem ("None", "None");
				this.dailyChoiceRMAnswersArray [i] = new DailyChoiceItem ("None", "None");
			}
		}
	}

	public void ResetAvailableDailyChoicesArray () {
		Debug.Log ("SETTING ALL DC AS USABLE");
		// Replaces the whole array, so earlier usage is discarded and the length follows
		// numOfDailyChoices.
		this.availableDailyChoices = new bool[this.numOfDailyChoices];
		for (int i = 0; i < this.availableDailyChoices.Length; i++) {
			this.availableDailyChoices [i] = true;
		}
	}

	/// <summary>
	/// Writes to the ref arguments only when the last question matches a case, so the caller's
	/// starting values act as the default for "None", "Mon" and unknown questions. An answer of "A"
	/// selects the C1 fields, and any other answer selects the C2 fields.
	/// </summary>
	public void GetLastDCMentalFortitudeChange (ref int mfChange, ref int mcChange) {		
		DailyChoiceItem lastDC = this.GetLastDC ();
		if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
			switch (lastDC.question) {
			case "R_Mon":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmMonC1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmMonC1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmMonC2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmMonC2MC;
				}
				break;
			case "R_Tue":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmTueC1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmTueC1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmTueC2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmTueC2MC;
				}
				break;
			case "R_Wed":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmWedC1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmWedC1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmWedC2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmWedC2MC;
				}
				break;
			case "R_Thu":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmThuC1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmThuC1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmThuC2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmThuC2MC;
				}
				break;
			case "R_Fri":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmFriC1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmFriC1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcRmFriC2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcRmFriC2MC;
				}
				break;
			default:
				Debug.Log ("The Question Suffix " + lastDC.question + " was not found when checking for MF/MC changes.");
				break;
			}
		} else {
			// The non-reality theme maps the numbered questions "1" to "5" and the named days
			// "Thu" and "Fri".
			switch (lastDC.question) {
			case "1":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum1C1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum1C1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum1C2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum1C2MC;
				}
				break;
			case "2":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum2C1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum2C1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum2C2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum2C2MC;
				}
				break;
			case "3":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum3C1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum3C1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum3C2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum3C2MC;
				}
				break;
			case "4":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum4C1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum4C1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum4C2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum4C2MC;
				}
				break;
			case "5":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum5C1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum5C1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmNum5C2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmNum5C2MC;
				}
				break;
			case "Mon":
				Debug.Log ("When checking Choices MF/MC, Monday was found. No choice was made that day.");
				break;
			case "Thu":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmThuC1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmThuC1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmThuC2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmThuC2MC;
				}
				break;
			case "Fri":
				if (lastDC.answer == "A") {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmFriC1MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmFriC1MC;
				} else {
					mfChange = GH.MentalFortitudeHandlerRef.dcNmFriC2MF;
					mcChange = GH.MentalFortitudeHandlerRef.dcNmFriC2MC;
				}
				break;
			default:
				Debug.Log ("The Question Suffix " + lastDC.question + " was not found when checking for MF/MC changes.");
				break;
			}
		}
	}
}
