/*
 * While tvIsOn is set, cycles a SpriteRenderer through arrayOfOuranHighScreenSprites at random
 * intervals of 0.5–2.5 seconds. ChangeSprite can also be called directly with an index, and
 * RemoveSprite blanks the screen.
 */
using UnityEngine;

public class TVScreen : MonoBehaviour 
{
	public Sprite[] arrayOfOuranHighScreenSprites;
	public bool tvIsOn;

	protected float changeScreenCounter;
	protected float changeScreenCounterMax;

	protected float changeScreenCounterMaxMin = 0.5f;
	protected float changeScreenCounterMaxMax = 2.5f;

	// Use this for initialization
	void Start () 
	{
		// Arms the first interval, so the first change comes 0.5–2.5 seconds after the TV is
		// turned on.
		changeScreenCounterMax = Random.Range (changeScreenCounterMaxMin, changeScreenCounterMaxMax);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (tvIsOn)
		{
			changeScreenCounter += Time.deltaTime;

			if (changeScreenCounter >= changeScreenCounterMax)
			{
				ChangeSprite ();
				changeScreenCounter = 0;
				changeScreenCounterMax = Random.Range (changeScreenCounterMaxMin, changeScreenCounterMaxMax);
			}
		}
	}

	/// <summary>
	/// An index of -1 means pick at random; any other value must be a valid array index.
	/// </summary>
	public void ChangeSprite(int index = -1)
	{
		if (index == -1)
		{
			index = Random.Range (0, arrayOfOuranHighScreenSprites.Length);
		}
		GetComponent<SpriteRenderer> ().sprite = arrayOfOuranHighScreenSprites [index];
	}

	public void RemoveSprite()
	{
		GetComponent<SpriteRenderer> ().sprite = null;
	}
}
