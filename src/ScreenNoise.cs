/*
 * Keeps a noise overlay on the player and sets its animation to one of three severity levels,
 * based on how close the player is to the fear objects listed by PlayerMoodHandler. Each frame,
 * Update finds the player if it is missing, eases or snaps toward it and can pin to a custom
 * position. It then picks a severity and a camera shake level. The severity setters fire a trigger
 * only when the level changes, as tracked in currentDist. RemoveSelfAnim blocks severity changes
 * during the hide animation, then deactivates the object and resets the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenNoise : MonoBehaviour
{
	public GameHandler GH;
	public GameObject playerRef;
	protected enum NoiseDistance { CLOSE, MID, FAR, NONE}
	protected NoiseDistance currentDist;
	protected float midDist = 7.0f;
	protected float closeDist = 4.0f;
	public bool senseFearObjects = true;

	protected float noiseMoveSpeed = 2.0f;

	protected bool isFadingOut = false;

	public Animator animRef;
	public Animator noiseEffectAnimRef;

	protected PlayerMoodHandler playerMoodRef;

	public bool followCustomPosition = false;
	public Vector2 customPosition = new Vector2(0.0f, 0.0f);
	// Use this for initialization
	void Start ()
	{
		currentDist = NoiseDistance.NONE;
        if (playerRef == null && GH && GH.CurrentRoomScript)
        {
			playerRef = GH.CurrentRoomScript.player;
        }
		animRef = GetComponent<Animator>();
		if(playerMoodRef == null && playerRef != null)
			playerMoodRef = playerRef.GetComponent<PlayerMoodHandler>();
	}

	/// <summary>
	/// currentDist is NONE after Start or RemoveSelf, so this fires Sev1 unless a hide is in
	/// progress.
	/// </summary>
	public void DoShowAnim()
	{
		if(!isFadingOut)
		{
			if(animRef == null) animRef = GetComponent<Animator>();

			SetWhiteOutSeverity_1();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		//Update screen position.
		if(playerRef != null)
		{
			Vector2 playerPosXY = new Vector2(this.transform.position.x, this.transform.position.y);
			Vector2 playerPos = new Vector2(playerRef.transform.position.x, playerRef.transform.position.y);
			float playerDist = Vector2.Distance(playerPosXY, playerPos);

			// Within 2 units the overlay eases toward the player at Time.deltaTime × 2 per frame;
			// farther away it jumps straight there.
			if(playerDist < 2.0f)
				transform.position = Vector3.Lerp(this.transform.position, playerRef.transform.position, Time.deltaTime * noiseMoveSpeed);
			else
				this.transform.position = playerRef.transform.position;
		}
		else if(GH && GH.CurrentRoomScript)
        {
			playerRef = GH.CurrentRoomScript.player;
			this.transform.position = Vector3.Lerp(this.transform.position, playerRef.transform.position, Time.deltaTime * noiseMoveSpeed);
		}
			
		if (followCustomPosition)
		{
			// The custom position overrides the player-following result but keeps the current z.
			Vector3 storedPosition = new Vector3(customPosition.x, customPosition.y, this.transform.position.z);
			this.transform.position = storedPosition;
		}
			
		//Update animation to have the player be more distorted to the noise.
		if(playerMoodRef && senseFearObjects)
		{
			if(!isFadingOut)
			{
				//Get the specific strength for animation.
				List<GameObject> tempMoodRef = playerMoodRef.GetListOfFear();
				bool closeToTrigger = false;
				bool midCloseToTrigger = false;
                // Any object closer than closeDist (4) is the top level, so the loop stops there.
                // An object at 5 units only sets mid (under 7), and one at 3 sets both.
                foreach (GameObject item in tempMoodRef.ToArray())
                {
					if (Vector3.Distance(item.transform.position, playerRef.transform.position) < midDist)
						midCloseToTrigger = true;

					if (Vector3.Distance(item.transform.position, playerRef.transform.position) < closeDist)
					{
						closeToTrigger = true;
						break;
					}
				}
				// The camera shake setters run every frame, while the overlay triggers fire only
				// on a level change.
				if(closeToTrigger)
                {
					SetWhiteOutSeverity_3();
					if(GH) GH.CameraRef.SetShakeRatingIntense_3();
				}
					
				else if(midCloseToTrigger)
                {
					SetWhiteOutSeverity_2();
					if(GH) GH.CameraRef.SetShakeRatingIntense_2();
				}					
				else
				{
					SetWhiteOutSeverity_1();
					if(GH) GH.CameraRef.SetShakeRatingIntense_1();
				}
			}			
		}
		else if(playerRef && playerMoodRef == null)
		{
			playerMoodRef = playerRef.GetComponent<PlayerMoodHandler>();
		}

		if(playerRef == null)
		{
			// Last fallback, which looks up the player by object name.
			playerRef = GameObject.Find("Player");
		}
	}

	public void SetWhiteOutSeverity_1()
	{
		// Triggers only on entering this level. The noise animator speed is 1, 2 or 4 for levels
		// 1, 2 and 3.
		if(currentDist != NoiseDistance.FAR)
		{
			animRef.SetTrigger("Sev1");
			noiseEffectAnimRef.speed = 1.0f;
			currentDist = NoiseDistance.FAR;
		}
	}

	public void SetWhiteOutSeverity_2()
	{
		if(currentDist != NoiseDistance.MID)
		{
			animRef.SetTrigger("Sev2");
			noiseEffectAnimRef.speed = 2.0f;
			currentDist = NoiseDistance.MID;
		}
	}

	public void SetWhiteOutSeverity_3()
	{
		if(currentDist != NoiseDistance.CLOSE)
		{
			animRef.SetTrigger("Sev3");
			noiseEffectAnimRef.speed = 4.0f;
			currentDist = NoiseDistance.CLOSE;
		}
	}

	public void RemoveSelfAnim()
	{
		StartCoroutine("RemoveSelfAnimCoR");
	}

	public IEnumerator RemoveSelfAnimCoR()
	{
		// This flag stops Update and DoShowAnim from changing severity during the 2.1 second hide.
		isFadingOut = true;
		animRef.SetTrigger("Hide");
		yield return new WaitForSeconds (2.1f);
		isFadingOut = false;
		RemoveSelf();
		yield return null;
	}

	public void RemoveSelf()
	{
		this.gameObject.SetActive(false);
		// Resetting to NONE makes the next severity call fire its trigger again.
		currentDist = NoiseDistance.NONE;
	}
}
