using UnityEngine;
using myNamespace;

public class EventChanceHandler : MonoBehaviour
{
    private float DropPlateBase = 0.4f; // Base value to start at.
    private float DropPlateGainPerDay = 0.2f;

    private float OversleepBase;
    private float FallAsleepBase;
    private float ApathyBase;
    private float DontEatBase;
    private float TakePillsBase = 1.0f;
    private float LieAwakeBase;
    private float SocialMediaBase;
    private float PanicAttackBase;
    private float CutWristBase;
    private float HotShowerBase = 2.0f;
    private float MultipleOccBase;
    private float HallucinationBase;
    private float FrozenInFearBase;
    private float LoseControlBase;

    public bool shouldGetShowerSpider;
    public bool shouldGetSpawnSpider;
    public bool hasSeenSpider;
    public bool hasThrownUp;
    public int numOfPillsTaken;

    //Get Spider is rolled for at most once per cooldown period, rather than every evaluate function.
    private bool canGetSpider = true;
    //The index of the day that we last rolled the Get Spider check on and succeeded.
    private int lastDayGotSpiderIndex = -1;
    //The number of days we must wait after getting a spider until we are allowed to get another spider
    private int daysUntilNextSpider = 2;

    //All DEPRESSION event variables
    public bool canDropPlate = true;
    //if true, allows Drop Plate to succeed any time the value is non-zero on the first 2 days of the week
    private bool guaranteedDropPlateEarlyWeek = true;

    public bool canThrowUp = true;

    public bool canTakePill = true;
    private float oversleepModIncrease = 0.15f;


    public GameHandler GH;

    public void Start()
    {
        // GameHandler is only looked up by name when no reference was set in the inspector. A
        // scene without an object of that name fails here.
        if (GH == null)
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
    }

    public void ResetWeeklyEventVariables()
    {
        // The weekly reset also clears the spider cooldown, so a cooldown does not carry over into
        // the next week.
        SetCanGetSpider(true);
        canDropPlate = true;
        shouldGetShowerSpider = false;
        shouldGetSpawnSpider = false;
        hasSeenSpider = false;

        hasThrownUp = false;
        canThrowUp = true;

        numOfPillsTaken = 0;

        // The daily state is reset last, after the spider state, and lastDayGotSpiderIndex is
        // already -1 at that point, so it leaves canGetSpider as true.
        ResetDailyEventVariables();
    }

    public void ResetDailyEventVariables()
    {
        // The weekday is cast to an int so it can be compared with the stored spider day. The
        // cooldown math relies on the enum values rising day by day.
        int currentDayIndex = (int)GH.currentWeekday;

        //First, check to see if the GetSpider event was already rolled TRUE this week, and if so,
        //determine whether enough days have elapsed since the last roll to allow another Get Spider
        if (lastDayGotSpiderIndex >= 0 &&
            currentDayIndex >= (lastDayGotSpiderIndex + daysUntilNextSpider))
        {
            SetCanGetSpider(true);
        }
        

        canTakePill = true;
    }

    public bool RollEventChance(EventDepressionType depType, EventLonelinessType lonType = EventLonelinessType.NONE, EventPhobiaType phoType = EventPhobiaType.NONE)
    {
        // -0.1 is below any possible roll, so an unmatched or disabled event fails rather than
        // risking a roll of exactly 0.
        float eventBaseValue = -0.1f;
        float value = Random.value; //Stores the random roll to determine if the event will successfully trigger
        bool eventTrigger = false; //return value to pass back

        switch ( depType )
        {
            case EventDepressionType.DROP_PLATE:

                //In REALITY theme, drop plate functionality is disabled
                if (GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY)
                {
                    if (canDropPlate)
                    {
                        // The guarantee holds on the first two days only, so the
                        // Wednesday-to-Friday ramp below is reached from Wednesday on.
                        guaranteedDropPlateEarlyWeek = GH.currentWeekday < WeekDay.WEDNESDAY;
                        if (guaranteedDropPlateEarlyWeek)
                        {
                            //If this is the first 2 days of the week,
                            //set it's base to 1, meaning this can never fail.
                            if (GH.currentWeekday == WeekDay.MONDAY || GH.currentWeekday == WeekDay.TUESDAY)
                            {
                                eventBaseValue = 1.0f;
                            }
                        }
                        else if (GH.currentWeekday >= WeekDay.WEDNESDAY && GH.currentWeekday < WeekDay.SATURDAY)
                        {
                            if (GH.currentWeekday == WeekDay.WEDNESDAY)
                            {
                                eventBaseValue = DropPlateBase;
                            }
                            else if (GH.currentWeekday == WeekDay.THURSDAY)
                            {
                                // Example: 0.4 + 0.2 = 0.6 on Thursday, and Friday gives 0.4 + 0.4
                                // = 0.8.
                                eventBaseValue = DropPlateBase + DropPlateGainPerDay;
                            }
                            else if (GH.currentWeekday == WeekDay.FRIDAY)
                            {
                                eventBaseValue = DropPlateBase + (DropPlateGainPerDay * 2);
                            }
                            else
                            {
                                // Unreachable under the range check above, since Wednesday to
                                // Friday are all handled already.
                                eventBaseValue = DropPlateBase;
                            }
                        }
                    }
                }
                else
                {
                    eventBaseValue = -0.1f;
                }
                break;
            case EventDepressionType.OVERSLEEP:
                float extraOversleepIncrease = 0.0f;
                //If the call to roll is made with a depType event of OVERSLEEP,
                //First calc modifiers, start with extra increase:
                //Check to see if currentTime is before alarmClockRings, if it is, an increase may occur.
                if(GH.currentTime < GH.PlayerHandlerRef.alarmClockRings)
                {
                    // currentTime is divided by 3600, so it counts hours. Example: at 7200 with
                    // the alarm not yet rung, 0.15 * 2 = 0.3 is added.
                    extraOversleepIncrease = oversleepModIncrease * Mathf.RoundToInt((GH.currentTime / 3600));
                }
                
                // The fields read here hold the default 0 unless set elsewhere, so the depression
                // mod alone does nothing until a base is given.
                eventBaseValue = OversleepBase * GH.StatRef.GetDepressionMod() + extraOversleepIncrease;
                break;
            case EventDepressionType.THROW_UP:
                break;
            case EventDepressionType.FALL_ASLEEP:
                eventBaseValue = FallAsleepBase * GH.StatRef.GetDepressionMod();
                break;
            case EventDepressionType.APATHY:
                eventBaseValue = ApathyBase * GH.StatRef.GetDepressionMod();
                break;
            case EventDepressionType.TAKE_PILL:
                if (canTakePill)
                {
                    // TakePillsBase is 1.0, so while canTakePill is true the pill is always taken,
                    // at most once per day until the daily reset.
                    eventBaseValue = TakePillsBase;
                    // The pill counter and daily lock update inside the roll itself, so calling
                    // RollEventChance for TAKE_PILL has side effects even when the caller ignores
                    // the result.
                    if (value <= eventBaseValue)
                    {
                        numOfPillsTaken++;
                        canTakePill = false;
                    }
                }
                break;
            default:
                break;
        }

        // The three switches run in order and each matching case overwrites eventBaseValue, so if
        // more than one type is passed, the last one that matches decides the chance.
        switch( lonType )
        {
            case EventLonelinessType.DONT_EAT:
                eventBaseValue = DontEatBase * GH.StatRef.GetLonelinessMod();
                break;
            case EventLonelinessType.HOT_SHOWER:
                eventBaseValue = HotShowerBase * GH.StatRef.GetLonelinessMod();
                break;
            case EventLonelinessType.AWAKE_AT_NIGHT:
                eventBaseValue = LieAwakeBase * GH.StatRef.GetLonelinessMod();
                break;
            case EventLonelinessType.SOCIAL_MEDIA:
                eventBaseValue = SocialMediaBase * GH.StatRef.GetLonelinessMod();
                break;
            case EventLonelinessType.PANIC_ATTACK:
                eventBaseValue = PanicAttackBase * GH.StatRef.GetLonelinessMod();
                break;
            case EventLonelinessType.CUT_WRIST:
                eventBaseValue = CutWristBase * GH.StatRef.GetLonelinessMod();
                break;
            default:
                break;
        }

        switch( phoType )
        {
            case EventPhobiaType.SPAWN_SPIDER:
                break;
            case EventPhobiaType.MULTIPLE_OCC:
                eventBaseValue = MultipleOccBase * GH.StatRef.GetPhobiaMod();
                break;
            case EventPhobiaType.HALLUCINATION:
                eventBaseValue = HallucinationBase * GH.StatRef.GetPhobiaMod();
                break;
            case EventPhobiaType.FEAR:
                eventBaseValue = FrozenInFearBase * GH.StatRef.GetPhobiaMod();
                break;
            case EventPhobiaType.LOSE_CONTROL:
                eventBaseValue = LoseControlBase * GH.StatRef.GetPhobiaMod();
                break;
            default:
                break;

        }

        if (depType != EventDepressionType.NONE)
        {
            Debug.Log("Chance to get " + depType.ToString() + " was: " + eventBaseValue + "\nRolled: " + value);
        }
        else if ( lonType != EventLonelinessType.NONE )
        {
            Debug.Log("Chance to get " + lonType.ToString() + " was: " + eventBaseValue + "\nRolled: " + value);
        }
        else if ( phoType != EventPhobiaType.NONE )
        {
            Debug.Log("Chance to get " + phoType.ToString() + " was: " + eventBaseValue + "\nRolled: " + value);
        }

        // Success means the roll is at or below the chance. Random.value spans 0 to 1 inclusive,
        // so a chance of 1.0 or more always triggers and the -0.1 default never can.
        if (value <= eventBaseValue)
        {
            eventTrigger = true;
        }

        return eventTrigger;
    }

    public void SetCanGetSpider(bool enabled)
    {
        canGetSpider = enabled;

        // Blocking spiders also starts the cooldown from the current weekday. Enabling them clears
        // that day to -1 so ResetDailyEventVariables does nothing.
        if (canGetSpider)
        {
            //Can get spider resets cooldown day back to unset value
            lastDayGotSpiderIndex = -1;
        }
        else
        {
            //Otherwise, cooldown day should be set to the current day, so we know when the next time we allow a spider roll is
            lastDayGotSpiderIndex = (int)GH.currentWeekday;
        }
    }

    public bool GetCanGetSpider()
    {
        return canGetSpider;
    }
}
