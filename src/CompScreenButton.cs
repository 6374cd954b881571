/*
 * Toggles the comp screen on and off from a button by firing On and Off triggers on two Animators
 * and playing a click sound. After each accepted toggle the button locks, and Update unlocks it
 * once more than canClickCounterMax seconds of frame time have built up, so rapid clicks are
 * ignored.
 */
using UnityEngine;

public class CompScreenButton : MonoBehaviour 
{
	public GameHandler GH;
	protected float canClickCounter;
	public GameObject compLightGO;
	public GameObject buttonLightGO;
	protected Animator compLightAnim;
	protected Animator buttonLightAnim;
	public bool screenIsOn = true;
	public bool canClickOnButton = true;
	protected float canClickCounterMax = 1.0f;

	private void Awake()
	{
		GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
	}

	// Use this for initialization
	void Start () 
	{
		compLightAnim = compLightGO.GetComponent<Animator>();
		buttonLightAnim = buttonLightGO.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The counter only advances while locked and resets to zero when it unlocks, so each lock
		// lasts just over one second from the click.
		if(!canClickOnButton)
		{
			canClickCounter += Time.deltaTime;
			if(canClickCounter > canClickCounterMax)
			{
				canClickCounter = 0.0f;
				canClickOnButton = true;
			}
		}
	}

	public void ToggleScreen()
	{
		if(canClickOnButton)
		{
			if(screenIsOn)
			{
				TurnOffScreen();
				screenIsOn = false;
			}
			else
			{
				TurnOnScreen();
				screenIsOn = true;
			}

			// The sound and the lock only happen when a click is accepted, so ignored clicks stay
			// silent.
			GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.compScreenButton, GH.SoundRef.SFXRef.compScreenButtonVolume, 0.0f);
			canClickOnButton = false;
		}
	}

	public void TurnOnScreen()
	{
		// Clearing the opposite trigger first keeps a pending Off from firing right after On.
		buttonLightAnim.ResetTrigger("Off");
		buttonLightAnim.SetTrigger("On");

		compLightAnim.ResetTrigger("Off");
		compLightAnim.SetTrigger("On");
	}

	public void TurnOffScreen()
	{
		buttonLightAnim.ResetTrigger("On");
		buttonLightAnim.SetTrigger("Off");

		compLightAnim.ResetTrigger("On");
		compLightAnim.SetTrigger("Off");
	}
}
