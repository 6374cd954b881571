/*
 * A very short-lived drop with no splash whose fade eases toward a sixth of the current alpha on
 * each step.
 */
using UnityEngine;

public class ToiletDrop : BaseFluid 
{
	public override void Awake()
	{
		base.Awake ();
		moveSpeed = 1f;
		lifeCounterMax = Random.Range (0.1f, 0.2f);

		fadeSpeedMod = 4f;
		fadeIncrementMod = 6.0f;
	}

	public override void Update()
	{
		base.Update ();
	}
}
