/*
 * Moves one steam puff at a random world-space drift from a jittered spawn point. One second
 * before its life ends, it fires FadeOut on its own Animator and on lightGO's Animator, then
 * destroys itself when the life runs out.
 */
using UnityEngine;

public class BoilingWaterSteam : MonoBehaviour
{
	protected float lifeLenght;
	protected float lifeLengthMax;

	protected float lifeLengthMaxMin = 4f;
	protected float lifeLengthMaxMax = 4f;

	protected float moveSpeedX;
	protected float moveSpeedY;

	protected float moveSpeedXMin = 0.1f;
	protected float moveSpeedXMax = 0.3f;
	protected float moveSpeedYMin = 0.1f;
	protected float moveSpeedYMax = 0.3f;

	protected float modSpawnPos = 0.8f;

	protected bool startedFade;

	public GameObject lightGO;

	void Awake()
	{
		if (Random.Range (0f, 1f) >= 0.5f)
		{
			moveSpeedX = Random.Range (moveSpeedXMin, moveSpeedXMax);
		}
		else
		{
			// The negative branch passes -min and -max, so X drift falls between -0.3 and -0.1.
			moveSpeedX = Random.Range (-moveSpeedXMin, -moveSpeedXMax);
		}

		if (Random.Range (0f, 1f) >= 0.5f)
		{
			moveSpeedY = Random.Range (moveSpeedYMin, moveSpeedYMax);
		}
		else
		{
			// This branch spans -0.1 to 0.3, so Y drift is more often upward.
			moveSpeedY = Random.Range (-moveSpeedYMin, moveSpeedYMax);
		}

		// Both bounds are 4, so every puff lives 4 seconds and begins fading at 3.
		lifeLengthMax = Random.Range (lifeLengthMaxMin, lifeLengthMaxMax);
		transform.position += new Vector3 (Random.Range (-modSpawnPos, modSpawnPos),
		 Random.Range (-modSpawnPos, modSpawnPos), 0f);
	}

	void Update()
	{
		transform.Translate (moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime, 0f, Space.World);

		lifeLenght += Time.deltaTime;

		// startedFade keeps the triggers from firing again on later frames.
		if (lifeLenght >= lifeLengthMax - 1f && !startedFade)
		{
			GetComponent<Animator> ().SetTrigger ("FadeOut");
			lightGO.GetComponent<Animator> ().SetTrigger ("FadeOut");
			startedFade = true;
		}

		if (lifeLenght >= lifeLengthMax)
		{
			Destroy (this.gameObject);
		}
	}
}
