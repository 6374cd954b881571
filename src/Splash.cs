/*
 * A splash piece that moves along its rotated up axis and, having no splash of its own, fades
 * after half a second.
 */
using UnityEngine;

public class Splash : BaseFluid
{
	public override void Awake()
	{
		base.Awake ();
		lifeCounterMax = 0.5f;
		moveSpeed = 1f;

		fadeSpeedMod = 5.0f;
	}

	public override void Update()
	{
		base.Update ();
	}
}
