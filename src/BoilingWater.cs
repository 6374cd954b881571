/*
 * While shouldSteam is set, spawns the steam prefab from Resources at this position, under the
 * same parent. Each spawn is followed by a random 0.4–0.7 second wait.
 */
using UnityEngine;

public class BoilingWater : MonoBehaviour
{
	public bool shouldSteam;

	protected float steamCounter;

	protected GameObject SteamGO;

	/// <summary>
	/// The first puff comes after only 0.1 seconds; later waits use the min/max range.
	/// </summary>
	protected float steamCounterMax = 0.1f;
	protected float steamCounterMaxMin = 0.4f;
	protected float steamCounterMaxMax = 0.7f;

	void Awake()
	{
		SteamGO = Resources.Load ("Prefabs/RoomAssets/Kitchen/Dinner/Steam") as GameObject;
	}

	void Update()
	{
		if (shouldSteam)
		{
			steamCounter += Time.deltaTime;

			if (steamCounter >= steamCounterMax)
			{
				GameObject SpawnedSteam;
				SpawnedSteam = Instantiate (SteamGO) as GameObject;
				SpawnedSteam.transform.position = this.transform.position;
				SpawnedSteam.transform.SetParent (this.transform.parent, true);

				steamCounterMax = Random.Range (steamCounterMaxMin, steamCounterMaxMax);
				steamCounter = 0;
			}
		}
	}
}
