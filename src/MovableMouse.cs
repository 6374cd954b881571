using UnityEngine;

public class MovableMouse : MoveTowardsMouseBase 
{
	// Use this for initialization
	void Awake () 
	{
		// These limits in world units clamp the position in the base Update.
		boundBot = 4.5f;
		boundTop = 8.7f;
		boundLeft = 7.5f;
		boundRight = 14;
	}
}
