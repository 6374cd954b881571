/*
 * Loads the green splash prefab and bursts into 3 or 4 splashes after 0.75–1 second. Integer
 * Random.Range excludes its upper bound.
 */
using UnityEngine;

public class PukeDrop : BaseFluid 
{
	public override void Awake()
	{
		splashGO = Resources.Load ("Prefabs/Fluids/GreenSplash") as GameObject;
		base.Awake ();
		moveSpeed = 0.85f;
		lifeCounterMax = Random.Range (0.75f, 1f);
		numberOfSplashes = Random.Range (3, 5);

		fadeSpeedMod = 3.0f;
		fadeIncrementMod = 5.0f;
	}

	public override void Update()
	{
		base.Update ();
	}
}
