/*
 * Sends one custom Unity Analytics event describing the player's current state, named after the
 * current weekday and theme. SendStats chooses the event name from GH.currentWeekday and the theme
 * reported by GH.ThemeHandlerRef. SendToAnalytics then gathers stat values from several handlers
 * reached through GH and posts them as the event payload. Start must have run first so GH is set.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class AnalyticsHandler : MonoBehaviour {
    public GameHandler GH;
    /// <summary>
    /// The prefixes split events by theme: NM_ is used when the theme is NORMAL, and RM_ is used
    /// for every other theme.
    /// </summary>
    private const string rmPrefix = "RM_", nmPrefix = "NM_";
	// Use this for initialization
	public void Start () {
        if (GH == null)
        {
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        }
    }

    public void SendStats()
    {
        // Each case builds prefix plus day name, so WEDNESDAY with a non-NORMAL theme sends
        // RM_Wednesday. A weekday value outside these seven cases sends nothing.
        switch (GH.currentWeekday)
        {
            case myNamespace.WeekDay.SUNDAY:
                if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
                {
                    SendToAnalytics(nmPrefix + "Sunday");
                }
                else
                {
                    SendToAnalytics(rmPrefix + "Sunday");
                }
                break;
            case myNamespace.WeekDay.MONDAY:
                if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
                {
                    SendToAnalytics(nmPrefix + "Monday");
                }
                else
                {
                    SendToAnalytics(rmPrefix + "Monday");
                }
                break;
            case myNamespace.WeekDay.TUESDAY:
                if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
                {
                    SendToAnalytics(nmPrefix + "Tuesday");
                }
                else
                {
                    SendToAnalytics(rmPrefix + "Tuesday");
                }
                break;
            case myNamespace.WeekDay.WEDNESDAY:
                if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
                {
                    SendToAnalytics(nmPrefix + "Wednesday");
                }
                else
                {
                    SendToAnalytics(rmPrefix + "Wednesday");
                }
                break;
            case myNamespace.WeekDay.THURSDAY:
                if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
                {
                    SendToAnalytics(nmPrefix + "Thursday");
                }
                else
                {
                    SendToAnalytics(rmPrefix + "Thursday");
                }
                break;
            case myNamespace.WeekDay.FRIDAY:
                if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
                {
                    SendToAnalytics(nmPrefix + "Friday");
                }
                else
                {
                    SendToAnalytics(rmPrefix + "Friday");
                }
                break;
            case myNamespace.WeekDay.SATURDAY:
                if (GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.NORMAL)
                {
                    SendToAnalytics(nmPrefix + "Saturday");
                }
                else
                {
                    SendToAnalytics(rmPrefix + "Saturday");
                }
                break;
        }
    }

    /// <summary>
    /// Every value is read at call time, so the payload is a snapshot of the moment SendStats ran.
    /// GetLastDC is called twice, once for the question and once for the answer. The Debug.Log line
    /// only echoes the event name to the console.
    /// </summary>
    private void SendToAnalytics(string customEventName)
    {
        Debug.Log("Sending Analytics for: " + customEventName);
        // Renaming a key changes the parameter name under which that value is recorded, so values
        // sent before and after the rename end up under different names.
        Analytics.CustomEvent(customEventName, new Dictionary<string, object>
          {
            { "MF", GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() },
            { "MC", GH.MentalFortitudeHandlerRef.GetMentalChangeStat() },
            { "Hunger", GH.StatRef.GetHungerValue() },
            { "Tired", GH.StatRef.GetSleepyValue() },
            { "Dirty", GH.StatRef.GetHygieneStat() },
            { "LastDC_Question", GH.DailyChoiceHandlerRef.GetLastDC().question },
            { "LastDC_Answer", GH.DailyChoiceHandlerRef.GetLastDC().answer },
            { "NumOfPlaythroughs", GH.EndingHandlerRef.GetNumOfPlaythroughs() }
          }
        );
    }
}
