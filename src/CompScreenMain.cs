/*
 * Matches the base activation, except that game activation does not reset changeScreenCounter.
 * Time left over from an earlier on period counts toward the 1.5-second intro.
 */
using UnityEngine;

public class CompScreenMain : BaseCompScreen 
{
	public override void ActivateGameScreen()
	{
		if (arrayOfGameSprites != null)
		{
			arrayOfCurrentSprites = arrayOfGameSprites;
		}

		if (introGameScreen != null)
		{
			rendRef.sprite = introGameScreen;
		}

		changeScreenCounterMax = 1.5f;
		isOn = true;
	}

	public override void ActivateChatScreen()
	{
		if (arrayOfChatSprites != null)
		{
			arrayOfCurrentSprites = arrayOfChatSprites;
		}
		changeScreenCounterMax = 0;
		isOn = true;
	}
}
