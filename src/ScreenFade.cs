/*
 * Fades this renderer's material colour, which starts as transparent black, toward a target colour
 * in fixed steps run by a coroutine. StartFade stores the step interval and step size, starts
 * DoFade and returns an estimated duration. While a fade runs, new calls are ignored and return
 * zero.
 */
using UnityEngine;
using System.Collections;

public class ScreenFade : MonoBehaviour
{
	public bool fadeIsRunning = false;
	private float fadeSpeed = 0.2f;
	private float fadeMod = 0.1f;

	void Awake()
	{
		GetComponent<Renderer>().enabled = true;
		GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	}

	public float StartFade (Color finalColor, float stepTime = 0.2f, float fadeAmountPerStep = 0.1f)
	{
		if(!fadeIsRunning)
		{
			fadeSpeed = stepTime;
			fadeMod = fadeAmountPerStep;

			fadeIsRunning = true;
			StartCoroutine("DoFade", finalColor);

			// StartCoroutine runs DoFade up to its first yield immediately, so this estimate is
			// measured after one step has already been applied.
			float waitTimeAmount = CalculateTimeUntilDone(finalColor);
			return waitTimeAmount;
		}
		else
			return 0.0f;
	}

	/// <summary>
	/// Each pass moves every channel one step toward its target and then waits fadeSpeed seconds;
	/// fadeIsRunning clears once the colour matches.
	/// </summary>
	IEnumerator DoFade(Color finalColor)
	{
		while(finalColor != GetComponent<Renderer>().material.color)
		{
			Color tempColor = GetComponent<Renderer>().material.color;

			SetTempColor(ref tempColor.a, finalColor.a);
			SetTempColor(ref tempColor.r, finalColor.r);
			SetTempColor(ref tempColor.g, finalColor.g);
			SetTempColor(ref tempColor.b, finalColor.b);

			GetComponent<Renderer>().material.color = tempColor;

			if(tempColor == finalColor)
				break;
			
			yield return new WaitForSeconds(fadeSpeed);
		}
		fadeIsRunning = false;
	}

	/// <summary>
	/// Snaps to the target when within 0.01 and clamps steps that would overshoot, so the channels
	/// reach exact equality and DoFade can end.
	/// </summary>
	void SetTempColor(ref float tempCol, float finCol)
	{
		float dif = Mathf.Abs(tempCol - finCol);

		if(dif < 0.01f)
		{
			tempCol = finCol;
			return;
		}

		if(tempCol < finCol)
		{
			tempCol += fadeMod;
			if(tempCol > finCol)
				tempCol = finCol;
		}
		else if(tempCol > finCol)
		{
			tempCol -= fadeMod;
			if(tempCol < finCol)
				tempCol = finCol;
		}
	}

	float CalculateTimeUntilDone(Color newCol)
	{
		Color tempColor = GetComponent<Renderer>().material.color;

		float timeUntilDone = 0.0f;
		CheckFadeTimeLength(Mathf.Abs(tempColor.a - newCol.a), ref timeUntilDone);
		CheckFadeTimeLength(Mathf.Abs(tempColor.r - newCol.r), ref timeUntilDone);
		CheckFadeTimeLength(Mathf.Abs(tempColor.g - newCol.g), ref timeUntilDone);
		CheckFadeTimeLength(Mathf.Abs(tempColor.b - newCol.b), ref timeUntilDone);

		// The slowest channel sets the time. For example, alpha 0 to 1 with stepTime 0.2 and step
		// 0.1 gives 1 × 0.2 / 0.1 = 2.0, returned as 2.1.
		return timeUntilDone + 0.1f;
	}

	void CheckFadeTimeLength(float colorDiff, ref float timeUntilDone)
	{
		float tempTUD = 0.0f;

		tempTUD = colorDiff * fadeSpeed / fadeMod;
		if(tempTUD > timeUntilDone)
			timeUntilDone = tempTUD;
	}
}
