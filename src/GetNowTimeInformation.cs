/*
 * Reads the local clock's hour and sorts it into a time-of-day band kept in currentTimeQuantum.
 */
using UnityEngine;
using System;
using QFramework;

public class GetNowTimeInformation : MonoBehaviour
{

    //当前时间大的状态
    private TIMEQUANTUM currentTimeQuantum;


    private void PrintTime()
    {
        DateTime dt = DateTime.Now;
        // The hour is formatted as two-digit 24-hour text with the invariant culture and then
        // parsed back, so it runs from 0 to 23. For example, 13:30 gives 13, which falls in
        // Midday.
        int newHour = int.Parse(dt.ToString("HH", System.Globalization.DateTimeFormatInfo.InvariantInfo));
        if (newHour >= 0 && newHour <= 6)
        {
            currentTimeQuantum = TIMEQUANTUM.WeeHours;
        }
        if (newHour > 6 && newHour <= 12)
        {
            currentTimeQuantum = TIMEQUANTUM.AM;
        }
        if (newHour > 12 && newHour <= 13)
        {
            currentTimeQuantum = TIMEQUANTUM.Midday;
        }
        if (newHour > 13 && newHour <= 18)
        {
            currentTimeQuantum = TIMEQUANTUM.PM;
        }
        // No hour reaches 24, so in practice this band covers 19 to 23.
        if (newHour > 18 && newHour <= 24)
        {
            currentTimeQuantum = TIMEQUANTUM.Night;
        }

    }
}
