/*
 * The fastest drop, bursting into 3 to 5 blue splashes after a random 0.2–1.5 seconds.
 */
using UnityEngine;

public class ShowerDrop : BaseFluid 
{

	public override void Awake()
	{
		splashGO = Resources.Load ("Prefabs/Fluids/BlueSplash") as GameObject;
		base.Awake ();
		moveSpeed = 1.7f;
		lifeCounterMax = Random.Range (0.2f, 1.5f);
		numberOfSplashes = Random.Range (3,6);
	}

	public override void Update()
	{
		base.Update ();
	}

}
