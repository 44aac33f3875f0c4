/*
 * Works out, from the clock that TimeTool holds, how long the player was away and whether midnight
 * or a fixed hour has passed since the last check, then broadcasts events for the rest of the
 * game. OnStart waits until TimerCenter reports a time and handles the saved offline stamp. It
 * then compares the saved next-midnight marker with now: a crossed midnight fires the day events
 * and moves the marker, otherwise the 12, 18 and 24 o'clock refresh check runs. Times are stored
 * in PlayerPrefs as DateTime strings and read back with Convert.ToDateTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class RecordTimeManager : MonoBehaviour
{
    public static RecordTimeManager Instance { get; set; }


    //登录第一天的数据时间
    public string _firstDataTime = "";
    //下一轮的时间时间
    public string nextData = "";

    //第一次登录的日期 玩了多少天
    public string firstLoginDate = "";

    ///判断今天开服已经过了多少天了
    public int passDay = 0;


    //上次离线时间
    public string offLineTime = "";

    //从记录的下一天开始到现在经过了多少秒
    public int passSeconds = 0;

    //上次离线到这次上线经过了多少秒
    public int passSecond = 0;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        StartCoroutine(OnStart());
    }

    
    private void Update()
    {
        
    }

    public IEnumerator OnStart()
    {
        // Until getTime is true, TimeTool.nowTime still holds the default DateTime, and every
        // comparison below would use that value.
        yield return new WaitUntil(() => 
        {
            return TimerCenter.Instance.getTime;
        
        });

        _firstDataTime = PlayerPrefs.GetString("IS_SET_FIRST_Day", "");
        firstLoginDate = PlayerPrefs.GetString("FirstLoginDate", "");
        offLineTime = PlayerPrefs.GetString("OffLineTime", "");

        if (!string.IsNullOrEmpty(offLineTime))
        {
            Debug.Log("上次离线时间:" + (offLineTime.ToString()));
            Debug.Log("现在时间:" + (TimeTool.GetNowTime().ToString()));
            // Whole seconds between the stamp saved on the last pause or quit and now.
            passSecond = TimeTool.GetLeadTimeSecond(TimeTool.GetNowTime(), Convert.ToDateTime(offLineTime));
            if (passSecond > 0)
            {
                Debug.Log("离线了:" + passSecond / 60 + "分钟");
                Debug.Log("离线了:" + passSecond / 3600 + "小时");
                // Whole minutes: 7,500 seconds away broadcasts 125.
                int allPassMinute = passSecond / 60;
                EventManager.OnGetOffLineTime.BroadCastEvent(allPassMinute);
            }
            else
            {
                Debug.LogError("离线了:" + passSecond / 60 + "分钟");
            }
            // Clearing the stamp makes each absence count only once.
            PlayerPrefs.SetString("OffLineTime", "");
        }

       

        if (_firstDataTime == "")
        {
            // On the first run the marker is the coming midnight and the first login is now, so
            // nothing counts as a passed day yet.
            _firstDataTime = TimeTool.GetTomorrowBegin().ToString();

            firstLoginDate = TimeTool.GetNowTime().ToString();
            PlayerPrefs.SetString("IS_SET_FIRST_Day", _firstDataTime);
            PlayerPrefs.SetString("FirstLoginDate", firstLoginDate);
            passSeconds = 0;
            Debug.Log("第一次设置时间");
        }
        else
        {
            passSeconds = TimeTool.GetLeadTimeSecond(TimeTool.GetNowTime(), Convert.ToDateTime(_firstDataTime));
            // Days between the coming midnight and the first login, truncated: a first login at
            // 15:00 seen two calendar days later gives 2 days 9 hours, so 2.
            passDay = TimeTool.GetLeadTimeDay(TimeTool.GetTomorrowBegin(), Convert.ToDateTime(firstLoginDate));
            // The block runs only when passSeconds differs from the value saved at its last run.
            if (PlayerPrefs.GetInt("beforePassSecond", 0) != passSeconds)
            {
                if (passSeconds > 0)
                {
                    Debug.Log("检测到已经经过了一天时间");
                    //找到今天服务器的时间用来判断经过多少天了

                    EventManager.OnPassAtLastOneDay.BroadCastEvent();
                    EventManager.OnPassOneDayTimesUpdate.BroadCastEvent();
                    // Moving the marker to the coming midnight keeps the day events from firing
                    // again before the next midnight.
                    _firstDataTime = TimeTool.GetTomorrowBegin().ToString();
                    PlayerPrefs.SetString("IS_SET_FIRST_Day", _firstDataTime);
                    // Restarts the within-day refresh cycle from the current hour, and GetNeedHour
                    // stores the hours to the next refresh.
                    PlayerPrefs.SetInt("LastHour", TimeTool.GetNowTime().TimeOfDay.Hours);
                    GetNeedHour();
                }
                else
                {
                    CheckInOneDayPassSelectTime();
                    Debug.Log("没有经过了一天时间");
                }
                PlayerPrefs.SetInt("beforePassSecond", passSeconds);
            }

            if (passDay > 0)
            {
                // A result of zero leaves GlobalData.passLoginDayFromFirst as it was.
                GlobalData.passLoginDayFromFirst = passDay;
            }
        }



    }


    /// <summary>
    /// Fires the within-day refresh once as many hours have passed since LastHour as the stored
    /// lastNeedHour; -1 means never stored. Example: last refresh at 9 with need 3 (12 - 9); at
    /// 12:xx, 12 - 9 = 3, so the event fires, the need becomes 6 and LastHour becomes 12.
    /// </summary>
    private void CheckInOneDayPassSelectTime()
    {
        Debug.Log(TimeTool.GetNowTime().TimeOfDay);

        int lastHour = PlayerPrefs.GetInt("LastHour",-1);
        int lastNeedHour = PlayerPrefs.GetInt("lastNeedHour",-1);
        if (lastHour == -1)
        {
            lastHour = TimeTool.GetNowTime().TimeOfDay.Hours;
            PlayerPrefs.SetInt("LastHour", lastHour);
        }
        

        if (lastNeedHour == -1)
        {
            // With no stored need, only the wait is computed and no event fires on this run.
            lastNeedHour = GetNeedHour();
        }
        else
        {
            if (TimeTool.GetNowTime().TimeOfDay.Hours - lastHour >= lastNeedHour)
            {
                lastNeedHour = GetNeedHour();
                lastHour = TimeTool.GetNowTime().TimeOfDay.Hours;
                PlayerPrefs.SetInt("LastHour", TimeTool.GetNowTime().TimeOfDay.Hours);
                EventManager.OnPassOneDayTimesUpdate.BroadCastEvent();
            }
        }
    }

    /// <summary>
    /// Hours from now to the next of 12, 18 and 24 o'clock. Since hours run from 0 to 23 the loop
    /// always matches, giving 1 to 12, e.g. 20:xx gives 4. The result is also saved as
    /// lastNeedHour.
    /// </summary>
    int GetNeedHour()
    {
        int lastNeedHour = 0;
        int[] ints = new int[] { 12, 18, 24 };
        for (int i = 0; i < ints.Length; i++)
        {
            if (TimeTool.GetNowTime().TimeOfDay.Hours < ints[i])
            {
                lastNeedHour = ints[i] - TimeTool.GetNowTime().TimeOfDay.Hours;
                break;
            }
        }
        PlayerPrefs.SetInt("lastNeedHour", lastNeedHour);
        return lastNeedHour;
    }

    //离开游戏
    private void OnApplicationPause(bool pause)
    {

        if (pause == true)
        {
            Debug.Log("离线已经暂停");

            // Pause and quit both write this stamp, and the next OnStart reads the latest write.
            PlayerPrefs.SetString("OffLineTime", TimeTool.GetNowTime().ToString());
            Debug.Log("设置离线时间:" + TimeTool.GetNowTime().ToString());
        }

    }
    private void OnApplicationFocus(bool focus)
    {

    }
    private void OnApplicationQuit()
    {
        Debug.Log("离线退出 true");
        PlayerPrefs.SetString("OffLineTime", TimeTool.GetNowTime().ToString());
        Debug.Log("设置离线时间:" + TimeTool.GetNowTime().ToString());


    }


}
