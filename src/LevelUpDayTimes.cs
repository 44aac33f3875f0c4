/*
 * Counts down, second by second, to the next grant of upgrade chances. It steps through a fixed
 * list of tiers, each with its own wait and grant size. The countdown is hooked to the TimerCenter
 * once-per-second callback one second after start. The tier index is saved whenever it advances
 * and the remaining seconds when the app pauses, and a day-passed event from RecordTimeManager
 * starts the first tier again with its full wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpDayTimes : MonoBehaviour
{
    //显示时间的text
    public Text tx_timeRemain;
    //当前的轮次
    public int nowRewardIndex = 0;

    //剩余时间
    int _residueTime = 0;

    /// <summary>
    /// Tiers are used in order; once the last is reached the index stays there, so its 60-minute
    /// wait and 4-point grant repeat from then on.
    /// </summary>
    public LevelUpDayStruct[] levelUpDayStructs = new LevelUpDayStruct[] {
    new LevelUpDayStruct(){needMintues = 1,givePoint = 1},
    new LevelUpDayStruct(){needMintues = 3,givePoint = 2},
    new LevelUpDayStruct(){needMintues = 5,givePoint = 2},
    new LevelUpDayStruct(){needMintues = 10,givePoint = 3},
    new LevelUpDayStruct(){needMintues = 20,givePoint = 3},
    new LevelUpDayStruct(){needMintues = 30,givePoint = 4},
    new LevelUpDayStruct(){needMintues = 60,givePoint = 5},
    new LevelUpDayStruct(){needMintues = 90,givePoint = 8},
    new LevelUpDayStruct(){needMintues = 60,givePoint = 4},
    };

    private void Awake()
    {
        EventManager.OnPassAtLastOneDay.AddEventHandler(ResetOneDay);
    }



    private void Start()
    {
        StartCoroutine(LateStart());

    }

    IEnumerator LateStart()
    {
        yield return new WaitForSeconds(1);
        // A stored zero means no countdown was in progress, so the current tier starts with its
        // full wait, e.g. tier 3 gives 10 * 60 = 600 seconds.
        _residueTime = PlayerPrefs.GetInt("LevelUpTimes_RemainTime", 0);

        nowRewardIndex = PlayerPrefs.GetInt("NowRewardIndex", 0);

        if (_residueTime == 0)
        {
            _residueTime = levelUpDayStructs[nowRewardIndex].needMintues * 60;
        }

        // Registering also runs RigestTimeUpdate once immediately, so the text is filled before
        // the first tick.
        TimerCenter.Instance.AddActionToSecondUpdate("UI_MAIN_TIMER", RigestTimeUpdate);
    }

    //倒计时
    void RigestTimeUpdate()
    {
        // The post-decrement shows the value before counting down, so 600 displays 10:00 and
        // leaves 599; minutes are not wrapped into hours, so 90 minutes show as 90:00.
        TimeSpan timeSpan = new TimeSpan(0, 0, _residueTime--);
        string str = $"{(int)timeSpan.TotalMinutes:00}:{timeSpan.Seconds:00}";
        //显示剩余时间
        tx_timeRemain.text = str + "后增加" + levelUpDayStructs[nowRewardIndex].givePoint + "次升级次数";
        if (_residueTime <= 0)
        {
            nowRewardIndex++;
            if (nowRewardIndex >= levelUpDayStructs.Length)
            {
                nowRewardIndex = levelUpDayStructs.Length - 1;
            }
            PlayerPrefs.SetInt("NowRewardIndex", nowRewardIndex);
            _residueTime = levelUpDayStructs[nowRewardIndex].needMintues * 60;
        }
    }



    void ResetOneDay()
    {
        _residueTime = levelUpDayStructs[0].needMintues * 60;
        nowRewardIndex = 0;
        PlayerPrefs.SetInt("LevelUpTimes_RemainTime", 0);
        PlayerPrefs.SetInt("NowRewardIndex", 0);
    }


    private void OnApplicationPause(bool pause)
    {

        if (pause == true)
        {
            PlayerPrefs.SetInt("LevelUpTimes_RemainTime", _residueTime);
        }

    }
}
