/*
 * The daily tasks: the Dailytask rows, counted from EventManager.OnUpdateDailyTaskData, claimed
 * one by one, with a big reward once all are finished, and the red point through
 * EventManager.OnShowDailyTaskRedPoint. A new day (EventManager.OnPassAtLastOneDay) starts them
 * over. StartTaskManager is the start-task form of it and keeps its own Awake and flow.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyTaskManager : MonoBehaviour
{
    public static DailyTaskManager Instance { get; set; }

    public Dictionary<int, DailyTaskData> dailyTaskInfoDic = new Dictionary<int, DailyTaskData>();
    public int bigRewardMoneyCount;

    public bool IsGetTodayBigReward
    {
        get { return PlayerPrefs.GetInt(GetType().Name + "_IsGetTodayBigReward", 0) == 1; }
        set { PlayerPrefs.SetInt(GetType().Name + "_IsGetTodayBigReward", value ? 1 : 0); }
    }

    private void Awake()
    {
        Instance = this;
        EventManager.OnUpdateDailyTaskData.AddEventHandler(UpdateDailyTaskData);
        EventManager.OnPassAtLastOneDay.AddEventHandler(ResetData);
        foreach (DailytaskEntity data in DailytaskDBModel.Instance.GetList())
        {
            DailyTaskData taskData = CreateDailyTaskData(data);
            taskData.IsShowQuest = true;
            dailyTaskInfoDic.Add(taskData.ID, taskData);
        }
        bigRewardMoneyCount = StringUtil.ToInt(MonoSingleton<GameSetting>.Instance.GetSettingInfo(GetType().Name)[0]);
        CheckDailyTaskRedPointState();
    }

    public DailyTaskData CreateDailyTaskData(DailytaskEntity data)
    {
        DailyTaskData taskData = GameTool.AutoCopy<DailytaskEntity, DailyTaskData>(data);
        taskData.savePath = GetType().Name + "_" + data.ID;
        return taskData;
    }

    /// <summary>
    /// True while the big reward waits: every shown task finished and the reward not yet taken.
    /// </summary>
    public bool CheckFinishAll()
    {
        if (IsGetTodayBigReward || dailyTaskInfoDic.Count == 0)
        {
            return false;
        }
        foreach (DailyTaskData item in dailyTaskInfoDic.Values)
        {
            if (item.IsShowQuest && !item.IsFinish)
            {
                return false;
            }
        }
        return true;
    }

    public void UpdateDailyTaskData(DailyTaskType dailyTaskType, int taskUpID, int upValue = 1)
    {
        foreach (DailyTaskData item in dailyTaskInfoDic.Values)
        {
            if (item.IsShowQuest && !item.IsGetReward && !item.IsFinish && item.dailyTaskType == dailyTaskType && item.up_Instrument_ID == taskUpID)
            {
                item.CurrentProcess += upValue;
                CheckDailyTaskRedPointState();
                return;
            }
        }
    }

    public void CheckDailyTaskRedPointState()
    {
        bool iscanReward = CheckFinishAll();
        foreach (DailyTaskData item in dailyTaskInfoDic.Values)
        {
            iscanReward |= item.IsShowQuest && !item.IsGetReward && item.IsFinish;
        }
        EventManager.OnShowDailyTaskRedPoint.BroadCastEvent(iscanReward);
    }

    // The same go-to as the start tasks' (which also hides their panel, shown or not).
    public void DailyTaskGoTo(DailyTaskData data)
    {
        DailyTaskPanel.Instance.HideUI();
        StartTaskManager.Instance.DailyTaskGoTo(data);
    }

    public void DailyTaskGetBigReward()
    {
        if (CheckFinishAll())
        {
            IsGetTodayBigReward = true;
            GlobalData.I_MoneyCount += bigRewardMoneyCount;
            SuccessfulPanel.Instance.ShowUI("完成今日任务", "奖励+" + bigRewardMoneyCount + "钞票", SuccessfulPanel.Instance.moneySprite);
            CheckDailyTaskRedPointState();
        }
    }

    public void DailyTaskGetReward(DailyTaskData data)
    {
        if (data.IsGetReward || !data.IsFinish)
        {
            return;
        }
        data.IsGetReward = true;
        GlobalData.I_MoneyCount += data.reward;
        MonoSingleton<TipPanel>.Instance.ShowUITip(data.reward > 0 ? "获得钞票+" + data.reward : "任务完成", TipType.MessageTip);
        SDKLogManager.SendOnceEvent("FirstGetDailyTaskReward");
        CheckDailyTaskRedPointState();
    }

    private void ResetData()
    {
        foreach (DailyTaskData item in dailyTaskInfoDic.Values)
        {
            item.CurrentProcess = 0;
            item.IsGetReward = false;
        }
        IsGetTodayBigReward = false;
        CheckDailyTaskRedPointState();
    }
}
