/*
 * A task row (Dailytask or Starttask) with its saved state: taskType is what counts, value1 the
 * instrument it must be (0 any), value2 how many times. Progress and the claim are kept in
 * PlayerPrefs under savePath, which names the manager and the row.
 */
using UnityEngine;

public class DailyTaskData : DailytaskEntity
{
    public string savePath = "";
    public bool IsShowQuest;

    public DailyTaskType dailyTaskType
    {
        get { return (DailyTaskType)taskType; }
    }

    public int up_Instrument_ID
    {
        get { return value1; }
    }

    public int needUpTimes
    {
        get { return value2; }
    }

    public int CurrentProcess
    {
        get { return PlayerPrefs.GetInt(savePath + "_CurrentProcess", 0); }
        set { PlayerPrefs.SetInt(savePath + "_CurrentProcess", value); }
    }

    public bool IsGetReward
    {
        get { return PlayerPrefs.GetInt(savePath + "_IsGetReward", 0) == 1; }
        set { PlayerPrefs.SetInt(savePath + "_IsGetReward", value ? 1 : 0); }
    }

    public bool IsFinish
    {
        get { return CurrentProcess >= needUpTimes; }
    }
}
