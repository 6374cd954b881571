/*
 * Fades a group of people in after a random delay. Awake picks the delay between the two public
 * bounds, and Update adds frame time while the group is hidden. When the delay is reached, Toggle
 * fires the Animator's FadeIn trigger and can start the kids ambience. Start turns counting off in
 * the GE_REALITY ending, so the people never appear there.
 */
using UnityEngine;
using myNamespace;

public class FadingPeopleHolder : MonoBehaviour {

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * VARIABLES
	 * * * * * * * * * * * * * * * * * * * * * * */

	// PRIVATE
	private Animator animRef;
	private bool isShowing;
	private float changePeopleCounter;
	private float changePeopleCounterMax;
	private bool shouldCount = true;

	// PUBLIC
	public float changePeopleCounterMaxMin;
	public float changePeopleCounterMaxMax;
	private GameHandler GH;
	public bool playKidsSound;

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * START
	 * * * * * * * * * * * * * * * * * * * * * * */

	void Awake () {
		// Icon prep
		animRef = GetComponent<Animator>();
		// Runs in Awake, before any Update, so the first frame already compares against a chosen
		// delay; bounds of 5 and 10 give a delay somewhere in that range.
		RandomizeCounterMax();
	}

	void Start () {
		if (GH == null) {
			GH = GameObject.Find("/GameHandler").GetComponent<GameHandler>();
		}
		if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.GE_REALITY) {
			shouldCount = false;
		}
	}


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * UPDATE
	 * * * * * * * * * * * * * * * * * * * * * * */

	void Update () {
		// Counts only while hidden, so once the fade-in has run, counting stops and Update does
		// not call Toggle again.
		if (shouldCount && !isShowing) {
			changePeopleCounter += Time.deltaTime;
			if (changePeopleCounter >= changePeopleCounterMax) {
				Toggle();
			}
		}
	}


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * CHANGING VISIBILITY
	 * * * * * * * * * * * * * * * * * * * * * * */

	void Toggle () {
		if (isShowing) {
			// Trigger hiding animation
			animRef.SetTrigger("FadeOut");
			isShowing = false;
		}
		else if (isShowing == false) {
			// Trigger showing animation
			animRef.SetTrigger("FadeIn");
			isShowing = true;
			if (playKidsSound) {
				if (GH == null) {
					GH = GameObject.Find("/GameHandler").GetComponent<GameHandler>();
				}
				GH.SoundRef.PlayAmbience(Ambiences.GE_KIDS, true, 3.0f);
			}
		}
	}


	/** * * * * * * * * * * * * * * * * * * * * * *
	 * MISC
	 * * * * * * * * * * * * * * * * * * * * * * */

	void RandomizeCounterMax () {
		changePeopleCounterMax = Random.Range(changePeopleCounterMaxMin, changePeopleCounterMaxMax);
	}
}
