/*
 * Starter task manager built on the daily task base class. Awake loads every starter task into the
 * shared task dictionary, marks each one visible and reads the completion bonus from game
 * settings. Progress arrives through the OnUpdateDailyTaskData event. Claiming a single task pays
 * its reward, and once all tasks are finished a separate bonus can be claimed. After progress or a
 * claim, the red dot on the state panel is recomputed.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartTaskManager : DailyTaskManager
{

    public static StartTaskManager Instance
    {
        get; set;
    }

    private void Awake()
    {
        Instance = this;
        // Progress reports reach this manager only through this subscription.
        EventManager.OnUpdateDailyTaskData.AddEventHandler(UpdateDailyTaskData);

        List<StarttaskEntity> dataList = StarttaskDBModel.Instance.GetList();
        for (int i = 0; i < dataList.Count; i++)
        {
            // Each starter row is handled as a DailytaskEntity so the base class's
            // CreateDailyTaskData can build it.
            DailytaskEntity data = dataList[i];
            DailyTaskData taskData = CreateDailyTaskData(data);
            taskData.IsShowQuest = true;
            // Dictionary.Add throws if two starter tasks share an ID.
            dailyTaskInfoDic.Add(taskData.ID, taskData);
        }

        string[] datas = MonoSingleton<GameSetting>.Instance.GetSettingInfo(this.GetType().Name);
        bigRewardMoneyCount = StringUtil.ToInt(datas[0]);
        CheckDailyTaskRedPointState();
    }

    public void UpdateDailyTaskData(DailyTaskType dailyTaskType, int taskUpID, int upValue = 1)
    {
        // Only the first unfinished, unclaimed task that matches both the type and the target ID
        // advances. A second matching task starts moving only after the first one finishes.
        foreach (var item in dailyTaskInfoDic.Values)
        {
            if (item.IsShowQuest && !item.IsGetReward && item.IsFinish == false)
            {
                if (item.dailyTaskType == dailyTaskType)
                {
                    if (item.up_Instrument_ID == taskUpID)
                    {
                        item.CurrentProcess += upValue;
                        CheckDailyTaskRedPointState();
                        return;
                    }
                }
            }
        }
    }

    public void CheckDailyTaskRedPointState()
    {
        bool iscanReward = false;

        foreach (var item in dailyTaskInfoDic.Values)
        {
            if (item.IsShowQuest && !item.IsGetReward && item.IsFinish)
            {
                iscanReward = true;
                break;
            }
        }
        // The dot is also lit whenever every task counts as finished, even if no single task
        // reward is waiting.
        if (CheckFinishAll())
        {
            iscanReward = true;
        }
        MonoSingleton<StatePanel>.Instance.RedPointStartTask(iscanReward);
    }

    public void DailyTaskGoTo(DailyTaskData data)
    {
        StartTaskPanel.Instance.HideUI();
        if (data.dailyTaskType == DailyTaskType.Up_Instrument)
        {
            MonoSingleton<BottomPanel>.Instance.OnClickInstrument(true);
        }
        else if (data.dailyTaskType == DailyTaskType.Up_MuscleLevel)
        {
            MonoSingleton<BottomPanel>.Instance.OnClickMuscle(true);
        }
        else if (data.dailyTaskType == DailyTaskType.Up_JianZhi)
        {
            JianZhiButtonState.Instance.ClickShowHand();
        }
    }

    public void DailyTaskGetBigReward()
    {
        // The bonus is paid only while CheckFinishAll holds. IsGetTodayBigReward is set after the
        // payout.
        if (CheckFinishAll())
        {
            System.Action action = () =>
            {
                StartTaskPanel.Instance.HideUI();
                MonoSingleton<StatePanel>.Instance.UpdateUI();
            };

            GlobalData.I_MoneyCount += bigRewardMoneyCount;
            SuccessfulPanel.Instance.ShowUI("恭喜完成新手任务", "奖励+" + bigRewardMoneyCount.ToString() + "钞票", SuccessfulPanel.Instance.moneySprite, action);

            IsGetTodayBigReward = true;
        }
    }

    /// <summary>
    /// A finished, unclaimed task is marked claimed before its reward is paid. An unfinished,
    /// unclaimed task does nothing, with no message.
    /// </summary>
    public void DailyTaskGetReward(DailyTaskData data)
    {
        if (data.IsGetReward == false)
        {
            if (data.IsFinish == true)
            {
                data.IsGetReward = true;
                // A reward of 0 or less gives no money and only a completion tip.
                if (data.reward > 0)
                {
                    GlobalData.I_MoneyCount += data.reward;
                    MonoSingleton<TipPanel>.Instance.ShowUITip("获得钞票+" + data.reward, TipType.MessageTip);
                }
                else
                {
                    MonoSingleton<TipPanel>.Instance.ShowUITip("任务完成", TipType.MessageTip);
                }
                CheckDailyTaskRedPointState();
                return;
            }
        }
        else
        {
            Debug.Log("该任务奖励已领取");
        }
    }

}
