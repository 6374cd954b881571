/*
 * Tracks the player's scared and sad moods, work stress and several one-shot flags, and drives
 * camera, sound, narration and interaction updates when a mood starts or ends. Other code switches
 * moods through SetScared and SetSad. Ending a mood restores the player's input and idle
 * animation, advances game time by a random span, and applies a mental fortitude change that
 * includes at most one raised bonus flag. The scared and sad counters are mirrored to the
 * PlayerMoodHandler on the current room's player. Reset methods are called at time-of-day, daily
 * and per-game boundaries, and the daily reset arms a one-time clock jump in the Reality theme.
 */
using UnityEngine;

public class PlayerHandler : MonoBehaviour 
{
	public bool hasInteractedWithFrontDoor;

	// Player interactions that should only occur once. Keep them here, rather than on the Room scripts, so the script on the Rooms are more reusable.
	private bool reachedOutToDad;

	// Variables for managing mood
	private bool isScared;
	private float scaredCounter;
	private bool isSad;
	private float sadCounter;
	/// <summary>
	/// Exposed through SadStaysUntilChanged; set from SetSad's staysUntilChanged argument and
	/// cleared whenever sadness ends.
	/// </summary>
	private bool sadStaysUntilChanged;
	/// <summary>
	/// Raised before a mood ends so that ending it applies a larger one-off change: SetScared reads
	/// addKillSpiderMF, SetSad reads the other four. Each flag is cleared when used, or all
	/// together by ResetAddMFChecks.
	/// </summary>
	public bool addKillSpiderMF;
	public bool addDropPlateMF;
	public bool addShowerSevThreeMF;
	public bool addCompSadMF;
	public bool addEatSadMF;

	public bool isSleeping;
	
	// Variables for stressed for work
	public int stressedForWorkTime;
	/// <summary>
	/// Written only by CheckStressedForWork and SetIsStressedForWork.
	/// </summary>
	protected bool isStressedForWork;

	public GameHandler GH;

	// Variables for Reality
	private bool canIncreaseTime_RM;
	/// <summary>
	/// Time of day at which an armed time jump fires; compared in CheckForIncreasingMinutes.
	/// </summary>
	private GameHandler.timeOfDayEnum increaseTimeToD_RE;
	public int BE_NumOfInputs;

	public bool hasRunInit;

	// Options
	public bool playerCanInteract = true;

	public bool canCook = true;

	public bool canUseToilet = true;

	// Other
	public bool moodAffectsNarration = true;

	public int fleeFromSpiderRating = 2;

	// Alarm clock
	public int alarmClockRings = 21600;
	public int wakeUpSaturdayTime = 28800;

	#region Sad Options
	protected int sadMinuteMax = 45;    // This does not mean that the mood will be exactly 45 min, it means the roof is 45 min
	protected int sadMinuteMin = 20;
	#endregion

	#region Scared Options
	protected int scaredMinuteMax = 35;
	protected int scaredMinuteMin = 17;
	#endregion

	#region Reality Change Time Options
	/// <summary>
	/// The two weekdays on which ResetOncePerDayVariables arms the Reality time jump;
	/// CheckForIncreasingMinutes picks the jump size by which of them matched.
	/// </summary>
	private myNamespace.WeekDay firstDayToIncreaseTime_RM = myNamespace.WeekDay.WEDNESDAY;
	private myNamespace.WeekDay secondDayToIncreaseTime_RM = myNamespace.WeekDay.FRIDAY;
	#endregion
	
	private void Awake ()
	{
		
	}
	
	private void Start () 
	{
		// Falls back to finding the object named GameHandler when the field was not assigned in
		// the Inspector; everything below dereferences GH.
		if (GH == null)
			GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();

		// Midpoint of the work window, rounded down by integer division: canWorkEarly 100 and
		// canWorkLate 301 give 201 / 2 + 100 = 200.
		stressedForWorkTime = (GH.WorkHandlerRef.canWorkLate - GH.WorkHandlerRef.canWorkEarly) / 2 + GH.WorkHandlerRef.canWorkEarly;
		hasRunInit = true;		
	}

	public void CheckStressedForWork ()
	{
		// Stressed only while work is still possible and the clock is past the midpoint computed
		// in Start; otherwise the flag is cleared, so each call recomputes it from scratch.
		if (GH.WorkHandlerRef.CheckCanWork(true) && GH.currentTime > stressedForWorkTime)
			isStressedForWork = true;
		else
			isStressedForWork = false;
	}
	
	public bool GetIsStressedForWork ()
	{
		return isStressedForWork;
	}


	public void SetIsStressedForWork (bool value)
	{
		isStressedForWork = value;
	}

	public bool GetScared ()
	{
		return isScared;
	}
	
	public void SetScared (bool enabled, bool updateInteractionTexts = true, bool alsoAddTime = true)
	{
		// Acts only on an actual change, so repeated calls with the same value trigger no sound,
		// time or fortitude effects; the interaction texts at the end still refresh either way.
		if (enabled != isScared)
		{
			isScared = enabled;

			if (enabled)
			{
				// Change the sound and music
				GH.SoundRef.PauseCurrentMusic(true, 2f);
				GH.SoundRef.PlayAmbience(myNamespace.Ambiences.FEAR, true, 2f);
			}
			else
			{
				UpdatePlayerWhenDisablingMood();

				// Update the black out and white out
				GH.CameraRef.HideWhiteOut(true);
				GH.CameraRef.UpdateCameraShakeLevel();

				// Sound and music
				GH.SoundRef.StopAmbience(myNamespace.Ambiences.FEAR, true, 3f);
				// Apartment music resumes only outside night and while no ending is active;
				// otherwise the fear ambience just fades out.
				if (GH.currentTimeOfDay != GameHandler.timeOfDayEnum.NIGHT && GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.NONE)
				{
					GH.SoundRef.PlayMusic(myNamespace.Musics.APARTMENT, true, 3f);
				}

				// For scared when time passes in the story
				SetScaredCounter(0f);	// Just to be sure.

				// Add more time
				if (alsoAddTime)
					AddScaredTime();

				// Add MF and MC
				if (addKillSpiderMF)
				{
					// The spider bonus is added on top of the plain scared values and the flag is
					// cleared so it applies once; otherwise only the plain scared change is
					// applied, and only when a player exists.
					int tempMF = GH.MentalFortitudeHandlerRef.killSpiderMF + GH.MentalFortitudeHandlerRef.scaredMF;
					int tempMC = GH.MentalFortitudeHandlerRef.killSpiderMC + GH.MentalFortitudeHandlerRef.scaredMC;
					GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(tempMF, tempMC, GH.CurrentRoomScript.player, 0, true);
					addKillSpiderMF = false;
				}
				else if (GH != null && GH.CurrentRoomScript != null && GH.CurrentRoomScript.player != null)
				{
					GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(
						GH.MentalFortitudeHandlerRef.scaredMF, 
						GH.MentalFortitudeHandlerRef.scaredMC, 
						GH.CurrentRoomScript.player, 0, true);
				}

				Debug.Log ("-------SCARED SET TO FALSE-------");
			}
		}

		if (updateInteractionTexts)
			GH.InteractionChoiceRef.CheckScaredState();
	}
	
	/// <summary>
	/// Unless alsoSetMoodHandler is false, the value is mirrored to the PlayerMoodHandler on the
	/// current room's player so both copies stay equal; passing false updates only this copy.
	/// </summary>
	public void SetScaredCounter (float time, bool alsoSetMoodHandler = true)
	{
		scaredCounter = time;

		// Handle when the player is jumpscared by a spider when in their own room
		if (alsoSetMoodHandler && GH.CurrentRoomScript && GH.CurrentRoomScript.player != null)
			GH.CurrentRoomScript.player.GetComponent<PlayerMoodHandler>().SetScaredCounter(time);
	}
	
	public float GetScaredCounter ()
	{
		return scaredCounter;
	}
	
	public bool GetSad ()
	{
		return isSad;
	}
	
	public void SetSad (bool enabled, bool updateInteractionTexts = true, bool alsoAddTime = true, bool staysUntilChanged = false, bool changeSoundscape = true, bool blockNarration = true)
	{
		// Ignored entirely while scared, so a sad request made during fear is dropped rather than
		// queued; also ignored when the state would not change.
		if (!isScared && enabled != isSad)
		{
			isSad = enabled;

			if (enabled)
			{
				// Update the black out and white out
				GH.CameraRef.ShowBlackOut(false);
				GH.CameraRef.BlackOutScript.SetWhiteOutSeverity_2();
				GH.CameraRef.SetShakeRatingIntense_1();

				// blockNarration is stored into moodAffectsNarration for the length of the mood;
				// ending sadness always restores it to true.
				moodAffectsNarration = blockNarration;

				// Sound and music
				if (changeSoundscape)
				{
					GH.SoundRef.PauseCurrentMusic(true, 2f);
					GH.SoundRef.PlayAmbience(myNamespace.Ambiences.SAD, true, 2f);
				}

				if (updateInteractionTexts)
					GH.InteractionChoiceRef.CheckSadState();

				if (staysUntilChanged)
					sadStaysUntilChanged = true;
				else
					sadStaysUntilChanged = false;
			}
			else
			{
				UpdatePlayerWhenDisablingMood();

				// For sad when time passes in the story
				SetSadCounter(0f);  // Just to be sure.

				moodAffectsNarration = true;

				// Add more time
				if (alsoAddTime)
					AddSadTime();

				sadStaysUntilChanged = false;

				if (updateInteractionTexts)
					GH.InteractionChoiceRef.CheckSadState();

				GH.CameraRef.UpdateCameraShakeLevel();

				// Add MF and MC
				if (GH.CurrentRoomScript != null && GH.CurrentRoomScript.player != null)
				{
					// Only the first raised bonus flag, in this order, is applied and cleared; any
					// later raised flags stay set until another sad ending or ResetAddMFChecks.
					// Each bonus adds the plain sad values on top and shows its own HUD text.
					if (addDropPlateMF)
					{
						int tempMF = GH.MentalFortitudeHandlerRef.dropPlateMF + GH.MentalFortitudeHandlerRef.sadMF;
						int tempMC = GH.MentalFortitudeHandlerRef.dropPlateMC + GH.MentalFortitudeHandlerRef.sadMC;
						addDropPlateMF = false;
						GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(tempMF, tempMC, GH.CurrentRoomScript.player, 0, true);
						GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextSad_DropPlate);
						GH.NarrationTextRef.PlayDropPlate();
					}
					else if (addShowerSevThreeMF)
					{
						int tempMF = GH.MentalFortitudeHandlerRef.sevThreeShowerMF + GH.MentalFortitudeHandlerRef.sadMF;
						int tempMC = GH.MentalFortitudeHandlerRef.sevThreeShowerMC + GH.MentalFortitudeHandlerRef.sadMC;
						addShowerSevThreeMF = false;
						GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(tempMF, tempMC, GH.CurrentRoomScript.player, 0, true);
						GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextSad_ShowerSev3);
					}
					else if (addCompSadMF)
					{
						int tempMF = GH.MentalFortitudeHandlerRef.computerEndOfTTMF_RM + GH.MentalFortitudeHandlerRef.sadMF;
						int tempMC = GH.MentalFortitudeHandlerRef.computerEndOfTTMC_RM + GH.MentalFortitudeHandlerRef.sadMC;
						addCompSadMF = false;
						GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(tempMF, tempMC, GH.CurrentRoomScript.player, 0, true);
						GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextSad_Computer);
					} 
					else if (addEatSadMF)
					{
						int tempMF = GH.MentalFortitudeHandlerRef.eatEndOfTTMF_RM + GH.MentalFortitudeHandlerRef.sadMF;
						int tempMC = GH.MentalFortitudeHandlerRef.eatEndOfTTMC_RM + GH.MentalFortitudeHandlerRef.sadMC;
						addEatSadMF = false;
						GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(tempMF, tempMC, GH.CurrentRoomScript.player, 0, true);
						GH.WrapperRef.GameHUDScript.SetMentalFortitudeText(GH.MentalFortitudeHandlerRef.mfTextSad_Eat);
						GH.NarrationTextRef.PlayRM_EventAppetite();
					}
					else if (GH != null && GH.CurrentRoomScript != null && GH.CurrentRoomScript.player != null)
					{
						GH.MentalFortitudeHandlerRef.ChangeMentalFortitude(
							GH.MentalFortitudeHandlerRef.sadMF, 
							GH.MentalFortitudeHandlerRef.sadMC, 
							GH.CurrentRoomScript.player, 0, true);
					}

					if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep())        // Doing this since CharacterSetForcedSleep_RM runs these anyways. They are not scripted together to prevent infinite loops.
					{
						GH.CameraRef.HideBlackOut(true);

						// Sound and music
						GH.SoundRef.StopAmbience(myNamespace.Ambiences.SAD, true, 3f);
						if (changeSoundscape && GH.currentTimeOfDay != GameHandler.timeOfDayEnum.NIGHT && GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.NONE)
						{
							GH.SoundRef.PlayMusic(myNamespace.Musics.APARTMENT, true, 3f);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns control to the player after a mood ends by re-enabling input and setting the idle
	/// animation with every mood layer at NONE.
	/// </summary>
	public void UpdatePlayerWhenDisablingMood ()
	{
		// Stays null when there is no current room or it has no player, in which case nothing is
		// restored.
		GameObject player = null;

		if (GH.CurrentRoomScript && GH.CurrentRoomScript.player != null)
		{
			player = GH.CurrentRoomScript.player;
		}

		// Do not run this if the player is selecting an interaction
		if (player != null && player.GetComponent<PlayerInput>().interactionVolume == null)
		{
			player.GetComponent<PlayerInput>().SetCanInteract(true);
			player.GetComponent<PlayerAnimationHandler>().SetAnimation(myNamespace.AnimState_Normal.IDLE, myNamespace.AnimState_Scared.NONE, myNamespace.AnimState_Sad.NONE, myNamespace.AnimState_Event.NONE);
		}
	}
	
	public void SetSadCounter (float time, bool alsoSetMoodHandler = true)
	{
		sadCounter = time;

		if (alsoSetMoodHandler && GH.CurrentRoomScript && GH.CurrentRoomScript.player != null)
			GH.CurrentRoomScript.player.GetComponent<PlayerMoodHandler>().SetSadCounter(time);
	}
	
	public float GetSadCounter ()
	{
		return sadCounter;
	}
	
	public bool SadStaysUntilChanged
	{
		get { return sadStaysUntilChanged; }
	}

	public bool GetReachedOutToDad ()
	{
		return reachedOutToDad;
	}

	public void SetReachedOutToDad (bool value)
	{
		reachedOutToDad = value;
	}

	public void SetCanUseToilet (bool enable)
	{
		canUseToilet = enable;
		GH.InteractionChoiceRef.CheckToilet();
	}

	public void ResetTimeOfDayVariables ()
	{
		// Reset the time of day variables
		if (!GH.foodOnTable)
			canCook = true;

		GH.NarrationTextRef.canPlayKitchenWindowText = true;
		// Cooking was re-enabled above only when no food is on the table; CheckPrepareFood then
		// refreshes the matching interaction.
		GH.InteractionChoiceRef.CheckPrepareFood();

		GH.InteractionChoiceRef.ResetTimeOfDayInteractions();

		// Cleared only outside the work window, so a front door interaction made during work hours
		// persists until a reset falls outside it.
		if (GH.currentTime < GH.WorkHandlerRef.canWorkEarly || GH.currentTime > GH.WorkHandlerRef.canWorkLate)
			hasInteractedWithFrontDoor = false;
	}

	public void ResetOncePerDayVariables ()
	{
		// Arms the jump only in the Reality theme and on the two configured weekdays; on other
		// days the flag is left as it is, since firing the jump clears it.
		if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY)
		{
			if (GH.currentWeekday == firstDayToIncreaseTime_RM || GH.currentWeekday == secondDayToIncreaseTime_RM)
				canIncreaseTime_RM = true;
		}
	}

	/// <summary>
	/// Clears the per-game state: the dad contact flag and the BE_NumOfInputs count.
	/// </summary>
	public void ResetOncePerGameVariables ()
	{
		reachedOutToDad = false;
		BE_NumOfInputs = 0;
	}

	public void ResetAddMFChecks ()
	{
		addKillSpiderMF = false;
		addDropPlateMF = false;
		addShowerSevThreeMF = false;
		addCompSadMF = false;
		addEatSadMF = false;
	}

	public void CheckForIncreasingMinutes ()
	{
		if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY && !GH.WrapperRef.GameHUDScript.isShowingNarrative && canIncreaseTime_RM && GH.currentTimeOfDay == increaseTimeToD_RE)       // isShowingNarrative used to not break wake up 1 out of time.
		{
			// Disarmed before jumping so each arming fires once. The first configured day passes
			// (5, 10) to IncreaseCurrentTimeMinute with narration variant 0, the second (15, 20)
			// with variant 1.
			canIncreaseTime_RM = false;
			if (GH.currentWeekday == firstDayToIncreaseTime_RM)
			{
				GH.IncreaseCurrentTimeMinute(5, 10);
				GH.NarrationTextRef.PlayRM_ShortTimeJump(0);
			}
			else if (GH.currentWeekday == secondDayToIncreaseTime_RM)
			{
				GH.IncreaseCurrentTimeMinute(15, 20);
				GH.NarrationTextRef.PlayRM_ShortTimeJump(1);
			}
		}
	}

	protected void AddSadTime ()
	{
		// Unity's integer Random.Range excludes the maximum, so this draws 20 to 44 minutes; times
		// 60, a draw of 30 gives 1800.
		GH.AddTime(Random.Range(sadMinuteMin, sadMinuteMax) * 60);
	}

	protected void AddScaredTime ()
	{
		// Likewise draws 17 to 34 minutes, giving 1020 to 2040 after multiplying by 60.
		GH.AddTime(Random.Range(scaredMinuteMin, scaredMinuteMax) * 60);
	}

	/// <summary>
	/// This pair reads and writes canIncreaseTime_RM, the same flag the daily reset arms and
	/// CheckForIncreasingMinutes consumes.
	/// </summary>
	public void SetCanLowerTime_RE (bool value)
	{
		canIncreaseTime_RM = value;
	}

	public bool GetCanLowerTime_RE ()
	{
		return canIncreaseTime_RM;
	}
}
