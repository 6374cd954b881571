/*
 * Holds the player's six stats and applies every change to them. Loneliness, phobia and depression
 * are only clamped from below and are read as 1–5 ratings in steps of 250. Hunger, sleepiness and
 * hygiene are kept between their base and 100, with higher values being worse. Interaction and
 * event methods add up per-stat deltas in locals and pass them to the Change methods, which scale
 * positive deltas by modifiers and clamp the result. Hunger and sleepiness feed back: at or above
 * their limit of 90 they set starvedMod and exhaustedMod, which enlarge later loneliness and
 * depression gains. GH must be assigned before ResetStatValues runs.
 */
using UnityEngine;
using myNamespace;

public class StatHandler : MonoBehaviour
{
    // This script is used by GameHandler to house and modify the values used to determine state of being for our player and the progression of the story.
    // Player run time values
    private int lonelinessStat;
    private int phobiaStat;
    private int depressionStat;
    private int hungerStat;
    private int sleepyStat;
    private int hygieneStat;

    // Stat Base values, used to limit values if events would cause them to go negative.
    int lonelinessBase_N; // N for Normal - Base 0 Mod 1
    /// <summary>
    /// The _N bases are never assigned, so each is 0 and SetStatBases with NORMAL clamps all six
    /// stats at 0.
    /// </summary>
    int phobiaBase_N;
    int depressionBase_N;
    int hungerBase_N;
    int sleepyBase_N;
    int hygieneBase_N;

    // Stat Modifiers from events / player choices
    float lonelinessMod_N = 1; // N for Normal - Base 0 Mod 1
    /// <summary>
    /// Left at 1, so the NORMAL set applies positive changes unscaled apart from the starved and
    /// exhausted factors.
    /// </summary>
    float phobiaMod_N = 1;
    float depressionMod_N = 1;
    float hungerMod_N = 1;
    float sleepyMod_N = 1;

    // Special Base Values from character select screen
    int lonelinessStart_N; // N for Normal - Base 0 Mod 1
    /// <summary>
    /// Never assigned, so ResetStatValues starts the three monitors at 0.
    /// </summary>
    int phobiaStart_N;
    int depressionStart_N;

    // Start values Normalized values from character select screen
    int hungerStart_Shower = 35;
    /// <summary>
    /// Start values for hunger, sleepiness and hygiene, picked by StartVal_Selection in
    /// ResetStatValues; the REALITY set is also used by ForceRealityStats.
    /// </summary>
    int sleepyStart_Shower = 25;
    int hygieneStart_Shower = 0;

    int hungerStart_Comp = 5;
    int sleepyStart_Comp = 90;
    int hygieneStart_Comp = 10;

    int hungerStart_Cook = 35;
    int sleepyStart_Cook = 20;
    int hygieneStart_Cook = 15;

    int hungerStart_Reality = 30;
    int sleepyStart_Reality = 90;
    int hygieneStart_Reality = 30;

    // Stat Base values, used to limit values if events would cause them to go negative. - Set in game by player selection
    int lonelinessBase;
    int phobiaBase;
    int depressionBase;
    int hungerBase;
    int sleepyBase;
    int hygieneBase;

    // Stat Modifiers from events / player choices - Set in game by player selection
    float lonelinessMod = 1; // N for Normal - Base 0 Mod 1
    float phobiaMod = 1;
    float depressionMod = 1;
    float hungerMod = 1;
    float sleepyMod = 1;

    // Stat Max values
    int hungerMax = 100;
    int sleepyMax = 100;
    int hygieneMax = 100;

    /// <summary>
    /// Thresholds read by GetIsExhausted, GetIsStarved and GetIsDirty; they stay 0 until
    /// SetStatsForNewGame sets them to 90.
    /// </summary>
    int exhaustedLimit;
    int starvedLimit;
    int dirtyLimit;

    //used to determine effect of starve and exhaustion side effects.
    private float exhaustedMod = 1f;
    private float starvedMod = 1f;

    /// <summary>
    /// Raised by CheckHospitalDayIncreases and reset to 0 by the Change methods once the need drops
    /// below its limit.
    /// </summary>
    private int numOfDaysExhausted;
    private int numOfDaysStarved;

    public enum Mod_Selection
    {
        NORMAL
    };
    public enum StartVal_Selection
    {
        COMP, COOK, SHOWER, REALITY
    };
    public enum StatBase_Selection
    {
        NORMAL
    };

    //---------
    public GameHandler GH;
    public bool hasRunInit = false;

    public void Start()
    {
        if (GH == null)
        {
            // Falls back to the object named "GameHandler" when no reference was assigned;
            // ResetStatValues reads GH.
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        }

        // Each session starts on NORMAL bases and mods with the COOK start values.
        SetStatsForNewGame(StatBase_Selection.NORMAL, Mod_Selection.NORMAL, StartVal_Selection.COOK);

        hasRunInit = true;
    }

    /// <summary>
    /// Used to reset all of the stat bases and modifiers.
    /// Also mostly used to reset values to a particular mod.
    /// </summary>
    public void SetStatsForNewGame(StatBase_Selection statBase, Mod_Selection mod, StartVal_Selection startVal)
    {
        SetStatBases(statBase);
        SetMods(mod);
        ResetStatValues(startVal); // this one is for if a player has no onnoing game, or forced their stats.
        // The limits are read only by the Change and GetIs methods, and none of them run in the
        // three calls above, so assigning the limits last changes nothing.
        starvedLimit = 90;
        exhaustedLimit = 90;
        dirtyLimit = 90;
        numOfDaysExhausted = 0;
        numOfDaysStarved = 0;
    }

    public void ForceRealityStats()
    {
        // Writes the needs directly, skipping the clamps and leaving starvedMod and exhaustedMod
        // as they were.
        hungerStat = hungerStart_Reality;
        sleepyStat = sleepyStart_Reality;
        hygieneStat = hygieneStart_Reality;
        DebugAllStats();
    }

    public void SetStatBases(StatBase_Selection Base = StatBase_Selection.NORMAL)
    {
        switch (Base)
        {
            //these are the baseline settings for the player
            case StatBase_Selection.NORMAL:
                lonelinessBase = lonelinessBase_N;
                phobiaBase = phobiaBase_N;
                depressionBase = depressionBase_N;
                hungerBase = hungerBase_N;
                sleepyBase = sleepyBase_N;
                hygieneBase = hygieneBase_N;
                break;
            // NORMAL is the only case, so any other value leaves the current bases untouched.
            default:
                break;
        }
    }

    public void SetMods(Mod_Selection Mod = Mod_Selection.NORMAL)
    {
        switch (Mod)
        {
            //these are the baseline settings for the player
            case Mod_Selection.NORMAL:
                lonelinessMod = lonelinessMod_N;
                phobiaMod = phobiaMod_N;
                depressionMod = depressionMod_N;
                hungerMod = hungerMod_N;
                sleepyMod = sleepyMod_N;
                break;
            default:
                break;
        }
    }

    public void ResetStatValues(StartVal_Selection StartVal)
    {
        lonelinessStat = lonelinessStart_N;
        phobiaStat = phobiaStart_N;
        depressionStat = depressionStart_N;
        // With an ongoing game, the monitors are still zeroed, but the needs keep their current
        // values and nothing is logged.
        if (!GH.hasOngoingGame)
        {
            switch (StartVal)
            {
                case StartVal_Selection.SHOWER:
                    hungerStat = hungerStart_Shower;
                    sleepyStat = sleepyStart_Shower;
                    hygieneStat = hygieneStart_Shower;
                    break;
                case StartVal_Selection.COMP:
                    hungerStat = hungerStart_Comp;
                    sleepyStat = sleepyStart_Comp;
                    hygieneStat = hygieneStart_Comp;
                    break;
                case StartVal_Selection.COOK:
                    hungerStat = hungerStart_Cook;
                    sleepyStat = sleepyStart_Cook;
                    hygieneStat = hygieneStart_Cook;
                    break;
                case StartVal_Selection.REALITY:
                    hungerStat = hungerStart_Reality;
                    sleepyStat = sleepyStart_Reality;
                    hygieneStat = hygieneStart_Reality;
                    break;
                default:
                    break;
            }
            DebugAllStats();
        }
    }

    public void StatChangeInteraction(InteractionType type, int timeIncrease)
    {
        //base stat multipliers.
        int hours = Mathf.FloorToInt(timeIncrease / 60f);
        int days = Mathf.FloorToInt(timeIncrease / 3600f);
        int mins = hours - (days * 60);

        //temporary variables to hold stat change values.
        int lstat = 0;
        int pstat = 0;
        int dstat = 0;
        int hstat = 0;
        int sstat = 0;
        int hygstat = 0;

        // Each type adds fixed deltas, and positive values raise a stat. For example, eating
        // lowers hunger, sleeping lowers sleepiness and showering lowers hygiene.
        if (type == InteractionType.COMPUTER_PLAY_GAMES)
        {
            hstat += 8;
            sstat += 7;
            hygstat += 5;
            dstat += -20;
            lstat += 50;

        }
        if (type == InteractionType.COMPUTER_CHAT)
        {
            hstat += 8;
            sstat += 7;
            hygstat += 5;
            dstat += 50;
            lstat += -20;


        }

        if (type == InteractionType.BED_NAP)
        {
            hstat += 10;
            sstat += -50;
            lstat += 50;
            dstat += 50;
        }
        if (type == InteractionType.BED_SLEEP)
        {
            // Takes ten points off sleepiness per day counted, plus ten more when mins exceeds 45.
            // With 7500, days 2 and mins 5 give -20. With 2700, days 0 and mins 45 give 0, while
            // 2760 gives mins 46 and so -10.
            sstat += -10 * ((mins > 45) ? (days + 1) : days);
            // The bands use the same days count (up to 4, 5–7, 8–10, above 10), and the hunger and
            // hygiene increases grow with each band.
            if (days <= 4)
            {
                hygstat += 8;
                hstat += 6;
                pstat += 125;
            }
            else if (days <= 7)
            {
                hygstat += 15;
                hstat += 10;
            }
            else if (days <= 10)
            {
                hygstat += 18;
                hstat += 13;
                dstat += 50;
            }
            else
            { // do not let this happen, its insanity.
                hygstat += 25;
                hstat += 20;
                dstat += 100;
            }
        }
        if (type == InteractionType.SOFA_WATCH_TV)
        {
            hstat += 9;
            sstat += 12;
            hygstat += 6;
            pstat += -40;
        }
        if(type == InteractionType.SOFA_NAP)
        {
            sstat += -45;
            hygstat += 9;
            hstat += 6;
        }
        if (type == InteractionType.BATHTUB_QUICK_SHOWER)
        {
            hstat += 4;
            sstat += 5;
            hygstat += -45;
            lstat += 75;
            dstat += 50;
        }
        if (type == InteractionType.BATHTUB_LONG_SHOWER)
        {
            hstat += 6;
            sstat += 8;
            hygstat += -80;
            lstat += -20;
        }
        if (type == InteractionType.TOILET_USE)
        {
            hstat += 3;
            sstat += 3;
            hygstat += 5;
        }
        if (type == InteractionType.B_SINK_WASH_HANDS)
        {
            hstat += 3;
            sstat += 3;
            hygstat += -5;
        }
        if (type == InteractionType.B_SINK_BRUSH_TEETH)
        {
            hstat += 2;
            sstat += 2;
            hygstat += -30;
        }
        if (type == InteractionType.B_SINK_TAKE_PROZAC)
        {
            hstat += 3;
            sstat += 12;
            hygstat += 1;
        }
        if (type == InteractionType.COUNTER_PREPARE_HALF_SANDWICH)
        {
            hstat += 4;
            sstat += 3;
            hygstat += 4;
            lstat += 20;
        }

        if (type == InteractionType.COUNTER_PREPARE_SANDWICH)
        {
            hstat += 5;
            sstat += 6;
            hygstat += 4;
            lstat += 40;
        }
        if (type == InteractionType.COUNTER_PREPARE_MEAL)
        {
            hstat += 6;
            sstat += 8;
            hygstat += 5;
            lstat += 50;
        }
        if (type == InteractionType.COUNTER_CLEAN)
        {
            hstat += 8;
            sstat += 12;
            hygstat += 15;
            dstat += 100;
        }
        if (type == InteractionType.TABLE_EAT_HALF_SANDWICH)
        {
            // Looks up the chair volume the player is using. When it reports IsLeavingFood, the
            // hunger drop and the other costs are smaller; without a KChairVolume, about the full
            // values apply.
            KChairVolume kv = GH.CurrentRoomScript.player.GetComponent<PlayerInput>().interactionVolume.GetComponent<KChairVolume>();
            if (kv != null)
            {
                if (kv.IsLeavingFood)
                {
                    sstat += 3;
                    hstat += -30;
                    hygstat += 4;
                }
                else
                {
                    sstat += 5;
                    hstat += -40;
                    hygstat += 5;
                }
            }
            else
            {
                sstat += 5;
                hstat += -40;
                hygstat += 4;
            }
        }
        if (type == InteractionType.TABLE_EAT_SANDWICH)
        {
            KChairVolume kv = GH.CurrentRoomScript.player.GetComponent<PlayerInput>().interactionVolume.GetComponent<KChairVolume>();
            if (kv != null)
            {
                if (kv.IsLeavingFood)
                {
                    sstat += 7;
                    hstat += -40;
                    hygstat += 6;
                }
                else
                {
                    sstat += 10;
                    hstat += -60;
                    hygstat += 8;
                }
            }
            else
            {
                sstat += 10;
                hstat += -60;
                hygstat += 8;
            }
            dstat += -10;
            lstat += 50;

        }
        if (type == InteractionType.TABLE_EAT_MEAL)
        {
            KChairVolume kv = GH.CurrentRoomScript.player.GetComponent<PlayerInput>().interactionVolume.GetComponent<KChairVolume>();
            if (kv != null)
            {
                if (kv.IsLeavingFood)
                {
                    sstat += 12;
                    hstat += -70;
                    hygstat += 10;
                }
                else
                {
                    sstat += 15;
                    hstat += -100;
                    hygstat += 12;
                }
            }
            else
            {
                sstat += 15;
                hstat += -100;
                hygstat += 10;
            }
            lstat += 70;
            dstat += -20;

        }
        if (type == InteractionType.TABLE_CLEAN)
        {
            hstat += 8;
            sstat += 10;
            hygstat += 9;
            dstat += 100;
        }
        if (type == InteractionType.FLOOR_CLEAN)
        {
            hstat += 6;
            sstat += 14;
            hygstat += 16;
            dstat += 100;
        }
        if (type == InteractionType.K_SINK_WASH_DISHES)
        {
            hstat += 6;
            sstat += 13;
            hygstat += -9;
            dstat += 80;
        }
        if (type == InteractionType.WINDOW_CALL_DAD)
        {
            hstat += 2;
            sstat += 2;
            hygstat += 2;
        }

        // Loneliness and depression are applied before hunger and sleepiness, so their gains use
        // the starvedMod and exhaustedMod left by the previous change, not this call's deltas.
        ChangeLonelinessValue(lstat);
        ChangeDepressionValue(dstat);
        ChangePhobiaValue(pstat);
        ChangeHungerValue(hstat);
        ChangeSleepyValue(sstat);
        ChangeHygieneValue(hygstat);
        Debug.Log("Hours passed: " + days + " | Mins passed: " + mins + "\nInteraction Type: " + type);
        DebugAllStats();
    }

    public void StatChangeDepEvent(EventDepressionType type, EventSeverityLevel severity)
    {
        int lstat = 0;
        int pstat = 0;
        int dstat = 0;
        int hstat = 0;
        int sstat = 0;
        int hygstat = 0;

        // TAKE_PILL lowers depression by 100 at full size, because negative changes skip the
        // modifiers, while DROP_PLATE and THROW_UP gains are scaled.
        if(type == EventDepressionType.DROP_PLATE)
        {
            sstat += 10;
            dstat += 70;
        }
        if(type == EventDepressionType.OVERSLEEP)
        {
        }
        if(type == EventDepressionType.THROW_UP)
        {
            sstat += 5;
            hstat += 30;
            hygstat += 10;
            dstat += 100;
        }
        if(type == EventDepressionType.FALL_ASLEEP)
        {
        }
        if(type == EventDepressionType.APATHY)
        {
        }
        if(type == EventDepressionType.TAKE_PILL)
        {
            sstat += 15;
            dstat += -100;
        }

        ChangeLonelinessValue(lstat);
        ChangeDepressionValue(dstat);
        ChangePhobiaValue(pstat);
        ChangeHungerValue(hstat);
        ChangeSleepyValue(sstat);
        ChangeHygieneValue(hygstat);
        DebugAllStats();
    }
    public void StatChangeLoneEvent(EventLonelinessType type, EventSeverityLevel severity)
    {
        int lstat = 0;
        int pstat = 0;
        int dstat = 0;
        int hstat = 0;
        int sstat = 0;
        int hygstat = 0;

        if (type == EventLonelinessType.DONT_EAT)
        {
        }
        if(type == EventLonelinessType.HOT_SHOWER)
        {
            // In each of the four severity branches hygiene drops by 80, and the sleepiness cost
            // rises from 8 to 15 with severity.
            if (severity == EventSeverityLevel.ONE)
            {
                hstat += 6;
                sstat += 8;
                hygstat += -80;
            }
            else if(severity == EventSeverityLevel.TWO)
            {
                hstat += 7;
                sstat += 10;
                hygstat += -80;
            }
            else if (severity == EventSeverityLevel.THREE)
            {
                hstat += 6;
                sstat += 12;
                hygstat += -80;
            }
            else if (severity == EventSeverityLevel.FOUR)
            {
                hstat += 6;
                sstat += 15;
                hygstat += -80;
            }
        }
        if(type == EventLonelinessType.AWAKE_AT_NIGHT)
        {
        }
        if(type == EventLonelinessType.SOCIAL_MEDIA)
        {
        }
        if(type == EventLonelinessType.PANIC_ATTACK)
        {
        }
        if(type == EventLonelinessType.CUT_WRIST)
        {
        }


        ChangeLonelinessValue(lstat);
        ChangeDepressionValue(dstat);
        ChangePhobiaValue(pstat);
        ChangeHungerValue(hstat);
        ChangeSleepyValue(sstat);
        ChangeHygieneValue(hygstat);
        DebugAllStats();
    }
    public void StatChangePhobEvent(EventPhobiaType type, EventSeverityLevel severity)
    {
        int lstat = 0;
        int pstat = 0;
        int dstat = 0;
        int hstat = 0;
        int sstat = 0;

        if(type == EventPhobiaType.KILL_SPIDER)
        {
            sstat += 10;
            pstat += 100;
        }
        if(type == EventPhobiaType.FLEE_THE_ROOM)
        {
            sstat += 10;
            pstat += 50;
        }
        if(type == EventPhobiaType.MULTIPLE_OCC)
        {
            sstat += 10;
            lstat += 50;
            pstat += 100;
        }
        if(type == EventPhobiaType.HALLUCINATION)
        {
        }
        if(type == EventPhobiaType.FEAR)
        {
        }
        if(type == EventPhobiaType.LOSE_CONTROL)
        {
        }

        ChangeLonelinessValue(lstat);
        ChangeDepressionValue(dstat);
        ChangePhobiaValue(pstat);
        ChangeHungerValue(hstat);
        ChangeSleepyValue(sstat);
        DebugAllStats();
    }

    public void StatChangeScared()
    {
    }

    public void StatChangeSad()
    {
    }

    public void StatChangeWork()
    {
        // Random.Range with int arguments excludes the maximum, so hunger rises by 13–14,
        // sleepiness by 10–16 and hygiene by 11–14.
        int hstat = Random.Range(13, 15);
        int sstat = Random.Range(10, 17);
        int hygstat = Random.Range(11, 15);

        ChangeHungerValue(hstat);
        ChangeSleepyValue(sstat);
        ChangeHygieneValue(hygstat);
        DebugAllStats();
        // Rebuilds the interaction choices once the new stat values are in place.
        GH.InteractionChoiceRef.SetPossibleInteractions();
    }

    public void DebugAllStats()
    {
        Debug.Log("Hunger: " + hungerStat + " | Sleepy: " + sleepyStat + " | Hygiene: " + hygieneStat);
    }

    public void ChangeLonelinessValue(int changeAmount)
    {
        if (changeAmount < 0) // negative values shouldn't be affected by mod or sideeffect values.
        {
            lonelinessStat += changeAmount;
        }
        else
        {
            // Example: with starvedMod 95/90 ≈ 1.056 and a change of 50, RoundToInt(52.78) adds
            // 53.
            lonelinessStat += (Mathf.RoundToInt(changeAmount * lonelinessMod * starvedMod));
        }
        if (lonelinessStat < lonelinessBase)
        {
            lonelinessStat = lonelinessBase; // dont go negative
        }
    }

    public void ChangeDepressionValue(int changeAmount)
    {
        if (changeAmount < 0) // negative values shouldn't be affected by mod or sideeffect values.
        {
            depressionStat += changeAmount;
        }
        else
        {
            depressionStat += (Mathf.RoundToInt(changeAmount * depressionMod * exhaustedMod));
        }
        if (depressionStat < depressionBase)
        {
            depressionStat = depressionBase; // dont go negative
        }
    }

    public void ChangePhobiaValue(int changeAmount)
    {
        if (changeAmount < 0) // negative values shouldn't be affected by mod or sideeffect values.
        {
            phobiaStat += changeAmount;
        }
        else
        {
            // Phobia gains are scaled only by phobiaMod, with no need-based factor.
            phobiaStat += (Mathf.RoundToInt(changeAmount * phobiaMod));
        }
        if (phobiaStat < phobiaBase)
        {
            phobiaStat = phobiaBase; // dont go negative
        }
    }

    public void ChangeHungerValue(int changeAmount)
    {
        if (changeAmount < 0) // negative values shouldn't be affected by mod or sideeffect values.
        {
            hungerStat += changeAmount;
        }
        else
        {
            hungerStat += (Mathf.RoundToInt(changeAmount * hungerMod));
        }
        if (hungerStat < hungerBase)
        {
            hungerStat = hungerBase; // dont go negative
        }
        else if (hungerStat > hungerMax)
        {
            hungerStat = hungerMax; // keep in bounds
        }
        if (GetIsStarved())
        {
            // Example: hunger 95 against limit 90 gives starvedMod ≈ 1.056. Dropping below 90
            // resets the factor to 1 and clears the starved-day count.
            starvedMod = (float)hungerStat / starvedLimit;
        }
        else
        {
            starvedMod = 1f;
            numOfDaysStarved = 0;
        }
    }

    public void ChangeSleepyValue(int changeAmount)
    {
        if (changeAmount < 0) // negative values shouldn't be affected by mod or sideeffect values.
        {
            sleepyStat += changeAmount;
        }
        else
        {
            sleepyStat += (Mathf.RoundToInt(changeAmount * sleepyMod));
        }
        if (sleepyStat < sleepyBase)
        {
            sleepyStat = sleepyBase; // dont go negative
        }
        else if(sleepyStat > sleepyMax)
        {
            sleepyStat = sleepyMax; // keep in bounds
        }
        if (GetIsExhausted())
        {
            // Same pattern for sleepiness, e.g. 99 / 90 = 1.1, which then scales positive
            // depression gains.
            exhaustedMod = (float)sleepyStat / exhaustedLimit;
        }
        else
        {
            exhaustedMod = 1f;
            numOfDaysExhausted = 0;
        }
    }

    public void ChangeHygieneValue(int changeAmount)
    {
        if (changeAmount < 0) // negative values shouldn't be affected by mod or sideeffect values.
        {
            hygieneStat += changeAmount;
        }
        else
        {
            // Hygiene has no modifier, so both branches add the delta as is, and no feedback
            // factor is computed.
            hygieneStat += changeAmount;
        }
        if (hygieneStat < hygieneBase)
        {
            hygieneStat = hygieneBase; // dont go negative
        }
        else if (hygieneStat > hygieneMax)
        {
            hygieneStat = hygieneMax; // keep in bounds
        }
    }

    public void CheckHospitalDayIncreases()
    {
        // Adds one day to each need that is at or over its limit when this runs; the Change
        // methods reset the count once the need falls back under.
        if(GetIsExhausted())
        {
            numOfDaysExhausted += 1;
            Debug.Log("Increased Num of days Exhausted to " + numOfDaysExhausted);
        }
        if (GetIsStarved())
        {
            numOfDaysStarved += 1;
            Debug.Log("Increased Num of days Starved to " + numOfDaysStarved);
        }
    }

    public void CheckIfHospitalTriggers()
    {
    }

    public int GetLonelinessValue()
    {
        return lonelinessStat;
    }

    public int GetPhobiaValue()
    {
        return phobiaStat;
    }

    public int GetDepressionValue()
    {
        return depressionStat;
    }

    public int GetHungerValue()
    {
        return hungerStat;
    }

    public void SetHungerValue(int value)
    {
        // These setters skip clamping and do not recompute starvedMod or exhaustedMod.
        hungerStat = value;
    }

    public int GetSleepyValue()
    {
        return sleepyStat;
    }

    public void SetSleepyValue(int value)
    {
        sleepyStat = value;
    }

    public int GetHygieneStat()
    {
        return hygieneStat;
    }

    public void SetHygieneStat(int value)
    {
        hygieneStat = value;
    }

    public float GetLonelinessMod()
    {
        // Scales the monitor by 1/1000, e.g. 600 gives 0.6; values above 1000 give more than 1.
        return (float)lonelinessStat / 1000.0f;
    }

    public float GetDepressionMod()
    {
        return (float)((float)depressionStat / 1000.0f);
    }

    public float GetPhobiaMod()
    {
        return (float)((float)phobiaStat / 1000.0f);
    }

    /// <summary>
    /// Returns an integer 1-5, based on the worst rating of the 3 monitors - Loneliness, Phobia, and Depression.
    /// </summary>
    /// <returns></returns>
    public int GetWorstRating()
    {
        // Takes the highest of the three monitors, e.g. 300, 800 and 100 give 800 and so rating 4.
        int worstVal = lonelinessStat;
        if(worstVal < depressionStat)
        {
            worstVal = depressionStat;
        }
        if(worstVal < phobiaStat)
        {
            worstVal = phobiaStat;
        }
        // Bands: below 250 gives 1, 250–499 gives 2, 500–749 gives 3, 750–999 gives 4, and 1000 or
        // more gives 5.
        if(worstVal < 250)
        {
            return 1;
        }
        else if(worstVal < 500)
        {
            return 2;
        }
        else if(worstVal < 750)
        {
            return 3;
        }
        else if(worstVal < 1000)
        {
            return 4;
        }
        else
        {
            return 5;
        }
    }

    /// <summary>
    /// Returns an integer 1-5, based on the value of the loneliness monitor
    /// </summary>
    public int GetLonelinessRating()
    {
        if (lonelinessStat < 250)
        {
            return 1;
        }
        else if (lonelinessStat < 500)
        {
            return 2;
        }
        else if (lonelinessStat < 750)
        {
            return 3;
        }
        else if (lonelinessStat < 1000)
        {
            return 4;
        }
        else
        {
            return 5;
        }
    }

    /// <summary>
    /// Returns an integer 1-5, based on the value of the depression monitor
    /// </summary>
    public int GetDepressionRating()
    {
        if (depressionStat < 250)
        {
            return 1;
        }
        else if (depressionStat < 500)
        {
            return 2;
        }
        else if (depressionStat < 750)
        {
            return 3;
        }
        else if (depressionStat < 1000)
        {
            return 4;
        }
        else
        {
            return 5;
        }
    }

    /// <summary>
    /// Returns an integer 1-5, based on the value of the phobia monitor
    /// </summary>
    public int GetPhobiaRating()
    {
        if (phobiaStat < 250)
        {
            return 1;
        }
        else if (phobiaStat < 500)
        {
            return 2;
        }
        else if (phobiaStat < 750)
        {
            return 3;
        }
        else if (phobiaStat < 1000)
        {
            return 4;
        }
        else
        {
            return 5;
        }
    }

    public bool GetIsStarved()
    {
        // The test includes the limit itself, so hunger of exactly 90 counts as starved.
        if(hungerStat >= starvedLimit)
        {
            return true;
        }
        return false;
    }

    public bool GetIsExhausted()
    {
        if (sleepyStat >= exhaustedLimit)
        {
            return true;
        }
        return false;
    }

    public bool GetIsDirty()
    {
        if (hygieneStat >= dirtyLimit)
        {
            return true;
        }
        return false;
    }
}
