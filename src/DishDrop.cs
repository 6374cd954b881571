/*
 * A splash-free drop, a little faster than the basin drop, that fades quickly after 0.7–0.8
 * seconds.
 */
using UnityEngine;

public class DishDrop : BaseFluid 
{
	public override void Awake()
	{
		base.Awake ();
		moveSpeed = 0.8f;
		lifeCounterMax = Random.Range (0.7f, 0.8f);

		fadeSpeedMod = 10.0f;
	}

	public override void Update()
	{
		base.Update ();
	}

}
