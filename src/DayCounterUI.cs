/*
 * Shows a day-start screen: the weekday name is typed out letter by letter, then a clock counts up
 * from the stored time to a random time just after the final hour, then both texts fade out and
 * the game moves to the workspace state. Start keeps the old time locally and overwrites
 * GH.currentTime with the target, which Update then reads as its end point. The typing coroutine
 * starts the time coroutine, which sets startTimeSequence so that Update drives the clock and
 * finally starts GoToWorkspace.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using myNamespace;

public class DayCounterUI : BaseUI
{
	public GameObject timeTextGO;
	public GameObject dayTextGO;

	/// <summary>
	/// Seconds between clock steps start at the base value and drop by the modifier after each step
	/// while still above the lowest value, so 0.4, 0.35 and so on down to about 0.1.
	/// </summary>
	protected float updateTimeAtBase = 0.4f;
	protected float updateTimeAtModifier = 0.05f;
	protected float updateTimeAtLowest = 0.1f;
	
	protected Text timeText;
	protected Text dayText;
	protected Animator timeAnim;
	protected Animator dayAnim;

	protected int savedTime;
	protected int savedMinute;
	protected int savedHour;
	protected bool startTimeSequence;
	protected float workCounter;
	protected bool hasReturned;
	protected float updateTimeAt;

	protected string currentDayText;
	protected float textSpeed = 0.4f;
	protected bool didTic;

	private int finalHour = 17;

	public override void Awake()
	{
		base.Awake();
		transform.name = "DayCounterCanvas";
		updateTimeAt = updateTimeAtBase;
		timeText = timeTextGO.GetComponent<Text>();
		dayText = dayTextGO.GetComponent<Text>();
		timeAnim = timeTextGO.GetComponent<Animator>();
		dayAnim = dayTextGO.GetComponent<Animator>();
		timeText.text = string.Empty;
		dayText.text = string.Empty;
	}

	public override void Start()
	{
		base.Start();
		savedTime = GH.currentTime;
		// Minutes within the hour: with savedTime 30600 the hour is 8 and this gives (30600 -
		// 28800) / 60 = 30.
		savedMinute = (savedTime - (int)Mathf.Floor((float)(savedTime / 3600)) * 3600) / 60;
		savedHour = (int)Mathf.Floor((float)(savedTime / 3600));
		// The integer Random.Range excludes its upper bound, so the target is 1 to 14 minutes past
		// finalHour, from 17:01 to 17:14.
		GH.currentTime = 3600 * finalHour + Random.Range(1,15) * 60;
		WriteDayText();
	}

	public void WriteDayText()
	{
		StartCoroutine("AnimateDayTextShow");
	}

	protected IEnumerator AnimateDayTextShow()
	{
		int i = 0;
		currentDayText = string.Empty;
		dayText.text = currentDayText;
		dayAnim.ResetTrigger("Off");
		dayAnim.SetTrigger("On");
		while(i < GH.GetCurrentWeekdayString().Length)
		{
			currentDayText += GH.GetCurrentWeekdayString()[i++];
			dayText.text = currentDayText;
			PlayRandomTypeSFX();
			yield return new WaitForSeconds(textSpeed);
		}
		//Finished typing
		yield return new WaitForSeconds(1f);
		// The clock only starts once the full weekday is on screen.
		if(dayText.text == GH.GetCurrentWeekdayString())
		{
			StartTimeSequenceCoroutine();
		}
	}

	public void StartTimeSequenceCoroutine()
	{
		StartCoroutine("StartTimeSequence");
	}

	private IEnumerator StartTimeSequence()
	{
		timeText.text = GH.FormatTime(savedTime);
		PlayTimeTick();
		timeAnim.ResetTrigger("Off");
		timeAnim.SetTrigger("On");
		yield return new WaitForSeconds(1f);
		startTimeSequence = true;
	}

	void Update()
	{
		if(startTimeSequence)
		{
			workCounter += Time.deltaTime;
			timeText.text = GH.FormatTime(savedTime);
			if(workCounter > updateTimeAt)
			{
				//First minutes
				if(savedMinute < 60)
				{
					savedMinute++;
					savedTime += 60;
					workCounter = 0f;
					PlayTimeTick();
					if(updateTimeAt > updateTimeAtLowest)
						updateTimeAt -= updateTimeAtModifier;
					return;
				}

				if(savedMinute == 60)
				{
					savedMinute = 61;
				}

				//Hours towards the final hour
				if(savedHour < finalHour - 1)
				{
					savedHour++;
					savedTime += 3600;
					workCounter = 0f;
					PlayTimeTick();
					if(updateTimeAt > updateTimeAtLowest)
						updateTimeAt -= updateTimeAtModifier;
					return;
				}

				if(savedHour == finalHour - 1)
				{
					savedHour = 19;
				}
				//Minutes towards the final minute
				if(savedTime < GH.currentTime)
				{
					savedTime += 60;
					workCounter = 0f;
					PlayTimeTick();
					if(updateTimeAt > updateTimeAtLowest)
						updateTimeAt -= updateTimeAtModifier;
					return;
				}
			}
			// Each phase step resets workCounter, so it only passes 2 seconds after every phase is
			// done; clearing the flag stops the coroutine from being started again.
			if(workCounter > 2f)
			{
				StartCoroutine("GoToWorkspace");
				startTimeSequence = false;
			}
		}
	}

	private IEnumerator GoToWorkspace()
	{
		dayAnim.ResetTrigger("On");
		timeAnim.ResetTrigger("On");
		dayAnim.SetTrigger("Off");
		timeAnim.SetTrigger("Off");
		yield return new WaitForSeconds(2f);
		GH.ChangeGameState(GameState.WORKSPACE);
		yield return null;
	}

	public void PlayRandomTypeSFX()
	{
		GH.SoundRef.SFXRef.PlayDayCounterLetterSFX();
	}

	public void PlayTimeTick()
	{
		// Each call plays the other of the tic and tac sounds.
		if(didTic)
		{
			GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.tac, GH.SoundRef.SFXRef.ticTacVolume, 0f);
			didTic = false;
		}
		else
		{
			GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.tic, GH.SoundRef.SFXRef.ticTacVolume, 0f);
			didTic = true;
		}
	}


}
