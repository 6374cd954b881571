/*
 * A mouse-following post-it kept inside the rectangle set in Awake. OnSelect and OnRelease show or
 * hide its shadow animation and play pick-up or put-down sounds.
 */
using UnityEngine;

public class PostIt : MoveTowardsMouseBase 
{
	public Animator shadowAnimRef;

	// Use this for initialization
	public void Awake () 
	{
		// The base clamping assumes bottom is below top and left is below right, which these
		// values satisfy.
		boundBot = -7.5f;
		boundTop = -0.2f;
		boundLeft = 9.5f;
		boundRight = 16;
	}

	public void OnSelect()
	{
		shadowAnimRef.ResetTrigger("Hide");
		shadowAnimRef.SetTrigger("Show");

		if(GH == null)
			GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();

		if(GH != null)
			GH.SoundRef.SFXRef.PlayPickUpPostIt();
	}

	public void OnRelease()
	{
		shadowAnimRef.ResetTrigger("Show");
		shadowAnimRef.SetTrigger("Hide");

		if(GH == null)
			GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();

		if(GH != null)
			GH.SoundRef.SFXRef.PlayPutDownPostIt();
	}
}
