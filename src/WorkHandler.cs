using UnityEngine;

public class WorkHandler : MonoBehaviour
{
	//Set in editor
	public GameHandler GH;

	// Set in code
	public myNamespace.WorkTimeStatus LateStatus;

	//Strechgoals
	public int numOfWorkdaysMissed = 0;
	public int numOfWorkdaysLate = 0;
	public int numOfWorkdaysDirty = 0;
	public int numOfWorkdaysStarved = 0;
	public int numOfWorkdaysExhausted = 0;

	//constants
	public int canWorkEarly = 21600;	//06:00
	/// <summary>
	/// All times are seconds since midnight, e.g. 06:00 = 6 * 3600 = 21600.
	/// </summary>
	public int canWorkLate = 43200;		//12:00
	public int isLateForWorkTime = 27000;	//07:30
	public int isVeryLateForWorkTime = 28800;	//08:00
	public int returnFromWorkHour = 64800;		//18:00

	//flags
	public bool textTreeBlockedWork = false;

	public bool canBeLate = true;

	//Functions
	// Use this for initialization
	void Start()
	{
		if (GH == null)
		{
			GH = GameObject.Find ("GameHandler").GetComponent<GameHandler>();
		}
	}

	/// <summary>
	/// Checks if the player can go to work, optionally requiring a normal emotional state.
	/// </summary>
	/// <returns><c>true</c>, if the player can work, <c>false</c> otherwise.</returns>
	public bool CheckCanWork(bool checkEmotion = true)
	{
		int currentTime = GH.currentTime;
		myNamespace.WeekDay dayOfWeek = GH.currentWeekday;

		//Extra blocker for HOW_FAR event
		if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL && GH.currentWeekday == myNamespace.WeekDay.FRIDAY)
		{
			// Friday in the normal theme, when the last daily choice "Fri" was answered "B",
			// blocks work before any other check.
			if (GH.DailyChoiceHandlerRef.GetLastDC().question == "Fri")
			{
				if(GH.DailyChoiceHandlerRef.GetLastDC().answer == "B")
				{
					return false;
				}
			}
		}

		if (textTreeBlockedWork)
		{
			return false;
		}

		if (dayOfWeek != myNamespace.WeekDay.SATURDAY && dayOfWeek != myNamespace.WeekDay.SUNDAY)
		{
			// Both bounds are strict, so exactly 06:00 or 12:00 cannot start work.
			if (currentTime > canWorkEarly && currentTime < canWorkLate)
			{
				if (checkEmotion)
				{
					if (!GH.PlayerHandlerRef.GetSad() && !GH.PlayerHandlerRef.GetScared())
					{
						return true;
					}
				}
				else
				{
					return true;
				}

			}
		}

		return false;

	}

	/// <summary>
	/// Checks the status of the players late status
	/// </summary>
	/// <returns>The late status.</returns>
	public myNamespace.WorkTimeStatus CheckLateStatus()
	{
		int timevar = GH.currentTime;

		// Emotion is ignored here so being sad or scared never hides lateness; weekends or times
		// outside the window report NOT_LATE.
		if (CheckCanWork (false))
		{

			// The larger threshold is tested first, otherwise every very late start would be
			// reported as LATE.
			if (timevar > isVeryLateForWorkTime)
			{
				LateStatus = myNamespace.WorkTimeStatus.VERY_LATE; 
				return myNamespace.WorkTimeStatus.VERY_LATE;
			}
			else if (timevar > isLateForWorkTime)
			{
				LateStatus = myNamespace.WorkTimeStatus.LATE;
				return myNamespace.WorkTimeStatus.LATE;
			}
		}

		LateStatus = myNamespace.WorkTimeStatus.NOT_LATE;
		return myNamespace.WorkTimeStatus.NOT_LATE;
	}


	/// <summary>
	/// Checks if the player has missed work by going to the phone when they shouldn't (instead of going to the door as expected).
	/// </summary>
	public void CheckWorkdayMissed()
	{
		if (GH.currentWeekday != myNamespace.WeekDay.SATURDAY &&
			GH.currentWeekday != myNamespace.WeekDay.SUNDAY)
		{
			// Window is 12:00 to 16:00 (43200 + 14400 = 57600); clearing canBeLate makes this
			// count once per day until ResetDailyWorkChecks.
			if (GH.currentTime > canWorkLate && GH.currentTime < (canWorkLate + 14400) && canBeLate)
			{
				canBeLate = false;

				//Strecgoal achievement workday missed
				numOfWorkdaysMissed++;

				GH.AchievementHandlerRef.StayedHomeFirst_SetAchiev ();
			}
		}
	}

	public void CheckSecondaryStatCounters()
	{
		if (GH.StatRef.GetIsDirty())
		{
			numOfWorkdaysDirty++;
		}

		if (GH.StatRef.GetIsExhausted())
		{
			numOfWorkdaysExhausted++;
		}

		if (GH.StatRef.GetIsStarved())
		{
			numOfWorkdaysStarved++;
		}

		Debug.Log ("Workdays dirty: " + numOfWorkdaysDirty);
		Debug.Log ("Workdays hungry: " + numOfWorkdaysStarved);
		Debug.Log ("Workdays sleepy: " + numOfWorkdaysExhausted);
	}

	public void UpdateNumOfWorkdaysLate()
	{
		// Counts both LATE and VERY_LATE, using whatever the last CheckLateStatus stored.
		if (LateStatus != myNamespace.WorkTimeStatus.NOT_LATE)
		{
			numOfWorkdaysLate++;
		}
	}

	/// <summary>
	/// Resets all work variables.
	/// </summary>
	/// <param name="forceReset">If set to <c>true</c> also resets the prior work history while in the reality theme (default false).</param>
	public void ResetWorkVariables(bool forceReset = false)
	{
		// Nothing is reset while a game is ongoing.
		if (!GH.hasOngoingGame)
		{
			LateStatus = myNamespace.WorkTimeStatus.NOT_LATE;
			textTreeBlockedWork = false;

			// In the reality theme the counters carry over between games unless forceReset is
			// passed.
			if (GH.ThemeHandlerRef.CurrentTheme != myNamespace.Theme.REALITY || forceReset)
			{
				numOfWorkdaysMissed = 0;
				numOfWorkdaysLate = 0;
				numOfWorkdaysDirty = 0;
				numOfWorkdaysStarved = 0;
				numOfWorkdaysExhausted = 0;
			}
		}

	}

	public void ResetDailyWorkChecks()
	{
		textTreeBlockedWork = false;
		if (GH.currentWeekday == myNamespace.WeekDay.SATURDAY ||
		  GH.currentWeekday == myNamespace.WeekDay.SUNDAY )
		{
			// Weekends can never count as a missed workday.
			canBeLate = false; 
		}
		else
		{
			canBeLate = true; 
		}
	}
}
