/*
 * A static clock holds the current time, and the rest of the game reads it instead of the system
 * clock. TimerCenter writes nowTime and every helper derives from it, so until then results rest
 * on the default DateTime. The difference helpers return d1 minus d2.
 */
using System;
using UnityEngine;

/// <summary>
/// 时间工具类,保存当前时间并提供时间计算.
/// </summary>
public class TimeTool
{
    /// <summary>
    /// 现在的时间
    /// </summary>
    public static DateTime nowTime;

    private static DateTime today;
    //添加一天
    static public DateTime GetAddDayTime(int passDay = 1)
    {
        return GetNowTime().AddDays(passDay);
    }

    //添加一小时
    static public DateTime GetAddHourTime(int passHour = 1)
    {
        return GetNowTime().AddHours(passHour);
    }

    //添加一分钟
    static public DateTime GetAddMinutesTime(int passMinutes = 1)
    {
        return GetNowTime().AddMinutes(passMinutes);
    }
    //添加一秒
    static public DateTime GetAddSecondsTime(int passSeconds = 1)
    {
        return GetNowTime().AddSeconds(passSeconds);
    }

    static public DateTime GetTomorrowBegin()
    {
        // Rebuilds today at midnight from a string parsed with the current culture, then adds a
        // day: at 14:30 it returns 00:00 of the next day. It also leaves today's midnight in the
        // static field.
        today = Convert.ToDateTime( GetNowTime().Year + "/" + GetNowTime().Month + "/" + GetNowTime().Day + " 00:00:00");
        return today.AddDays(1);
    }

    static public DateTime GetNowTime()
    {
        return nowTime;
    }


    static public int GetLeadTimeDay(DateTime d1,DateTime d2)
    {
        // Whole days only, truncated toward zero: 1 day 23 hours gives 1.
        return (d1 - d2).Days;
    }
    static public int GetLeadTimeSecond(DateTime d1, DateTime d2)
    {
        // Fractions of a second are dropped by the int cast.
        return (int)(d1 - d2).TotalSeconds;
    }
    static public int GetLeadTimeMinute(DateTime d1, DateTime d2)
    {
        return (int)(d1 - d2).TotalMinutes;
    }

    void GetInfo()
    {
        DateTime countDownTime = GetAddDayTime();
        PlayerPrefs.SetString("CountDownTime", countDownTime.ToString());
        string time = PlayerPrefs.GetString("CountDownTime","");


    }

    void GetBehindTime()
    {
        int passDay = GetLeadTimeSecond(Convert.ToDateTime( PlayerPrefs.GetString("CountDownTime", "")), GetNowTime());

        Debug.Log("剩余" + passDay + "天");
    }
}
