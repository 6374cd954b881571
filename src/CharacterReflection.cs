/*
 * Sets reflection animator triggers from player stats on Start: a depression or phobia rating of 3
 * or more adds Sad or Scared, exhaustion adds Tired, and several can fire together.
 */
using UnityEngine;

public class CharacterReflection : MonoBehaviour {
	public GameHandler GH;
	public Animator animRef;
	// Use this for initialization
	void Start () {
		SetEyeState ();
	}
	public void SetEyeState() {

		if(GH.StatRef.GetDepressionRating() >= 3)
			animRef.SetTrigger("Sad");
		if(GH.StatRef.GetPhobiaRating() >= 3)
			animRef.SetTrigger("Scared");
		if(GH.StatRef.GetIsExhausted()) {
			animRef.SetTrigger("Tired");
		}
	}
}
