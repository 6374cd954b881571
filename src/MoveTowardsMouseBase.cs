/*
 * Makes an object chase the mouse each frame while moveTowardsMouse is set, easing its world
 * position toward the cursor and clamping x and y inside a rectangle. Subclasses set the four
 * protected bounds in their own Awake, and the getters expose them.
 */
using UnityEngine;

public class MoveTowardsMouseBase : MonoBehaviour 
{
	public bool moveTowardsMouse;
	protected float boundTop;
	protected float boundBot;
	protected float boundLeft;
	protected float boundRight;

	public GameHandler GH;

	void Awake()
	{
		GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
	}

	public void Update()
	{
		if(moveTowardsMouse)
		{
			if(GH == null)
				GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();

			if(GH != null)
			{
				var placeholderVec3 = transform.position;
				var placeholderFloatZ = transform.position.z;

				// The Lerp target below is the current position mirrored through the mouse point,
				// at 2*mouse - position, with t = deltaTime*10. At 60 fps t is about 0.167, so
				// x=10 with the mouse at 12 gives a target of 14 and a new x of about 10.67. Each
				// frame covers a third of the remaining gap.
				Vector3 cameraMouseCalc = GH.CameraRef.cameraComponentRef.ScreenToWorldPoint(Input.mousePosition); 

				// The transform is in world space
				placeholderVec3 = Vector3.Lerp(transform.position, cameraMouseCalc - (transform.position - cameraMouseCalc), Time.deltaTime * 10);

				// Clamping happens after the easing step, so the object stops at the edge even
				// when the cursor is beyond it.
				if(placeholderVec3.x > boundRight)
					placeholderVec3.x = boundRight;
				if(placeholderVec3.x < boundLeft)
					placeholderVec3.x = boundLeft;
				if(placeholderVec3.y > boundTop)
					placeholderVec3.y = boundTop;
				if(placeholderVec3.y < boundBot)
					placeholderVec3.y = boundBot;

				// The z from ScreenToWorldPoint is discarded so the object keeps its original
				// depth.
				placeholderVec3.z = placeholderFloatZ;

				transform.position = placeholderVec3;
			}
		}
	}

	public float GetBoundTop()
	{
		return boundTop;
	}

	public float GetBoundBot()
	{
		return boundBot;
	}

	public float GetBoundLeft()
	{
		return boundLeft;
	}

	public float GetBoundRight()
	{
		return boundRight;
	}
}
