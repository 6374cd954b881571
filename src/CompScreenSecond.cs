/*
 * Ignores game activation entirely, so this screen only ever runs the chat sprite cycle.
 */
using UnityEngine;

public class CompScreenSecond : BaseCompScreen 
{
	public override void ActivateGameScreen()
	{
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
