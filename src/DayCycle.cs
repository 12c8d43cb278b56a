using System;
using UnityEngine;

public class DayCycle : MonoBehaviour
{
    public int day;

    public Action<int> onDayUpdated = delegate {};

    /// <summary>
    /// Moving past the current day completes it first; day 0 means no day has begun yet.
    /// </summary>
    public void SetDay(int _day)
    {
        if (day > 0 && _day > day)
        {
            AnalyticsHelper.TrackDayCompleted(day);
        }

        day = _day;
        SaveData.currentData.day = _day;
        onDayUpdated(_day);
    }
}
