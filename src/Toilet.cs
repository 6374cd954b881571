/*
 * Drives a toilet object's flush and vomit effects by spawning fluid drop prefabs at random
 * intervals while a timed state is active. The public Start methods fire Animator triggers and arm
 * a state flag with fresh timers. Update then advances each active state by frame time, spawns a
 * drop whenever its interval has passed, and clears the flag once the total duration is reached.
 * Flushing and throwing up run independently and can overlap. Awake must run first, since it loads
 * the prefabs and the flush clip length.
 */
using UnityEngine;

public class Toilet : MonoBehaviour
{
	// public
	public GameObject waterSpawnCoord;

	// protected
	protected GameObject toiletWaterDrop; //Prefab
	protected GameObject throwUpDrop; //Prefab
	/// <summary>
	/// Bounds for the random delay between flush drops, so each interval falls between 0.1 and 0.3
	/// seconds.
	/// </summary>
	protected float spawnWaterCounterMaxMax = 0.3f;
	protected float spawnWaterCounterMaxMin = 0.1f;
	protected float spawnWaterCounter;
	protected float spawnWaterCounterMax;
	/// <summary>
	/// Running total of all drops, water and vomit, used as their sorting order. It is never reset,
	/// so each new drop draws above every earlier one.
	/// </summary>
	protected int numberOfWaterDropsSpawned;
	protected bool isThrowingUp;
	protected float throwUpCounter;
	protected float throwUpCounterMax;
	protected float pukeDropCounter;
	protected float pukeDropCounterMax;
	protected float pukeDropCounterMaxMin = 0.17f;
	protected float pukeDropCounterMaxMax = 0.25f;
	protected bool isFlushing;
	protected float flushCounter; // waits for particle animation to end to stop spawning drops
	protected float yellowFlushTime;
	protected Animator animRef;

	// Functions
	void Awake()
	{
		//references
		animRef = GetComponent<Animator> ();

		//timers
		AnimationClip flushAnimTemp = Resources.Load("Sprites/BathRoom/Animations/ToiletSeat/FlushYellow") as AnimationClip;
		// Both yellow and green flushes end after this clip's length, because Update compares
		// flushCounter to it whichever flush started.
		yellowFlushTime = flushAnimTemp.length;

		//prefabs
		toiletWaterDrop = Resources.Load("Prefabs/Fluids/ToiletDrop") as GameObject;
		throwUpDrop = Resources.Load("Prefabs/Fluids/PukeDrop") as GameObject;
	}

	void Update()
	{
		if (isFlushing)
		{
			spawnWaterCounter += Time.deltaTime;
			if (spawnWaterCounter >= spawnWaterCounterMax)
			{
				CreateWaterDrop ();
				spawnWaterCounter = 0;
				// A new delay is drawn after each drop so the drops fall unevenly, for example
				// 0.12 seconds and then 0.27 seconds.
				spawnWaterCounterMax = Random.Range (spawnWaterCounterMaxMin, spawnWaterCounterMaxMax); // random of drop duration
			}
			flushCounter += Time.deltaTime;
			// The flush ends by elapsed time alone, and a drop due on that same frame is still
			// spawned first.
			if (flushCounter >= yellowFlushTime) 
			{
				isFlushing = false;
				spawnWaterCounter = 0f;
				flushCounter = 0f;
			}
		}
		if (isThrowingUp)
		{
			pukeDropCounter += Time.deltaTime;
			if (pukeDropCounter >= pukeDropCounterMax)
			{
				CreatePukeDrop ();
				pukeDropCounter = 0;
				
				pukeDropCounterMax = Random.Range (pukeDropCounterMaxMin, pukeDropCounterMaxMax); // random of drop duration
			}
			throwUpCounter += Time.deltaTime;
			// With a duration of zero or less, one frame still runs and may spawn a drop before
			// the flag clears.
			if (throwUpCounter >= throwUpCounterMax) 
			{
				isThrowingUp = false;

				throwUpCounter = 0;
				flushCounter = 0;
			}
		}
	}

	public void StartFlushingYellow()
	{
		spawnWaterCounter = 0;
		// Starting a flush resets the drop timer but not flushCounter, so calling it during a
		// running flush keeps the original end time.
		spawnWaterCounterMax = Random.Range (spawnWaterCounterMaxMin, spawnWaterCounterMaxMax);
		animRef.SetTrigger ("FlushYellow");
		isFlushing = true;
	}

	public void SetYellow()
	{
		animRef.SetTrigger ("IdleYellow");
	}

	public void StartFlushingGreen()
	{
		spawnWaterCounter = 0;
		spawnWaterCounterMax = Random.Range (spawnWaterCounterMaxMin, spawnWaterCounterMaxMax);
		animRef.SetTrigger ("FlushGreen");
		isFlushing = true;
	}

	public void SetGreen()
	{
		animRef.SetTrigger ("IdleGreen");
	}

	/// <summary>
	/// Duration is in seconds of game time, measured with Time.deltaTime in Update.
	/// </summary>
	public void StartThrowingUp(float duration)
	{
		isThrowingUp = true;
		throwUpCounterMax = duration;
		throwUpCounter = 0;

		pukeDropCounter = 0;
		pukeDropCounterMax = Random.Range (pukeDropCounterMaxMin, pukeDropCounterMaxMax);
	}

	public void CreateWaterDrop()
	{
		// Random.Range with int arguments returns an int from 165 to 194, so the tilt is a whole
		// number of degrees near upside down.
		float rotationAmount = Random.Range(165, 195);
		float randomCoordValueX = Random.Range (-0.1f, 0.1f);
		float randomCoordValueY = Random.Range (-0.3f, 0.1f);

		Vector3 spawnPos = new Vector3 (waterSpawnCoord.transform.position.x + randomCoordValueX, waterSpawnCoord.transform.position.y + randomCoordValueY, waterSpawnCoord.transform.position.z);
		numberOfWaterDropsSpawned +=1;
		GameObject toiletWaterDropTemp =  Instantiate(toiletWaterDrop) as GameObject;
		// Because worldPositionStays is false, the local placement is set here and is then
		// overridden by the world position assigned next.
		toiletWaterDropTemp.transform.SetParent (gameObject.transform, false);
		toiletWaterDropTemp.transform.position = spawnPos; //set drop spawn pos
		toiletWaterDropTemp.GetComponent<BaseFluid> ().spawnPos = spawnPos; //set drop original spawn pos, so it doesn't move with the layout
		toiletWaterDropTemp.transform.localEulerAngles = new Vector3(0,0,rotationAmount); //rotate drop, so it does not spawn flat on ground
		toiletWaterDropTemp.GetComponent<SpriteRenderer> ().sortingOrder = numberOfWaterDropsSpawned;
		toiletWaterDropTemp.GetComponent<BaseFluid> ().sortingOrderModifier = numberOfWaterDropsSpawned;
	}

	public void CreatePukeDrop()
	{
		float rotationAmount = Random.Range(170, 190);
		float randomCoordValueX = Random.Range (-0.3f, 0.3f);
		// Vomit drops use a fixed vertical offset and a wider horizontal spread than water drops.
		float randomCoordValueY = -0.2f;
		Vector3 spawnPos = new Vector3 (waterSpawnCoord.transform.position.x + randomCoordValueX, waterSpawnCoord.transform.position.y + randomCoordValueY, waterSpawnCoord.transform.position.z);

		numberOfWaterDropsSpawned +=1;
		GameObject throwUpDropTemp =  Instantiate(throwUpDrop) as GameObject;
		throwUpDropTemp.transform.SetParent (gameObject.transform, false);
		throwUpDropTemp.transform.position = spawnPos; //set drop spawn pos
		throwUpDropTemp.GetComponent<BaseFluid> ().spawnPos = spawnPos; //set drop original spawn pos, so it doesn't move with the layout
		throwUpDropTemp.transform.localEulerAngles = new Vector3(0,0,rotationAmount); //rotate drop, so it does not spawn flat on ground
		throwUpDropTemp.GetComponent<SpriteRenderer> ().sortingOrder = numberOfWaterDropsSpawned;
		throwUpDropTemp.GetComponent<BaseFluid> ().sortingOrderModifier = numberOfWaterDropsSpawned;
	}
}
