/*
 * Cycles a SpriteRenderer through a random sprite set while switched on. The activate methods pick
 * the game or chat set and arm the timer. Update then swaps to a random sprite from that set each
 * time the counter reaches a random limit. DeactivateScreen clears the set and the sprite. Start
 * must run before any activate or deactivate call, because those calls use the renderer it caches.
 */
using UnityEngine;

public class BaseCompScreen : MonoBehaviour 
{
	public Sprite[] arrayOfChatSprites = new Sprite[4];
	public Sprite[] arrayOfGameSprites = new Sprite[4];
	public Sprite introGameScreen;

	protected Sprite[] arrayOfCurrentSprites;

	protected SpriteRenderer rendRef;

	protected bool isOn;

	protected float changeScreenCounter;
	protected float changeScreenCounterMax;

	protected float changeScreenCounterMaxMin = 0.5f;
	protected float changeScreenCounterMaxMax = 2.5f;

	// Use this for initialization
	void Start () 
	{
		rendRef = GetComponent<SpriteRenderer> ();
	}

	// Update is called once per frame
	void Update () 
	{
		if (isOn && arrayOfCurrentSprites != null)
		{
			changeScreenCounter += Time.deltaTime;

			if (changeScreenCounter >= changeScreenCounterMax)
			{
				// Picks a random sprite, then a fresh wait of 0.5 to 2.5 seconds before the next
				// swap.
				rendRef.sprite = arrayOfCurrentSprites [Random.Range (0, arrayOfCurrentSprites.Length)];
				changeScreenCounterMax = Random.Range (changeScreenCounterMaxMin, changeScreenCounterMaxMax);
				changeScreenCounter = 0f;
			}
		}
	}

	public virtual void ActivateGameScreen()
	{
		if (arrayOfGameSprites != null)
		{
			arrayOfCurrentSprites = arrayOfGameSprites;
		}

		if (introGameScreen != null)
		{
			rendRef.sprite = introGameScreen;
		}

		// The intro sprite stays for 1.5 seconds before the first random game sprite replaces it.
		changeScreenCounterMax = 1.5f;
		changeScreenCounter = 0;
		isOn = true;
	}

	public virtual void ActivateChatScreen()
	{
		if (arrayOfChatSprites != null)
		{
			arrayOfCurrentSprites = arrayOfChatSprites;
		}

		// A limit of zero makes the next Update swap at once, because the counter is never below
		// zero.
		changeScreenCounterMax = 0;
		isOn = true;
	}

	public virtual void DeactivateScreen()
	{
		isOn = false;
		arrayOfCurrentSprites = null;
		rendRef.sprite = null;
	}
}
