/*
 * Shows the daily tasks as StartTaskPanel shows the start tasks: a DailyTaskUI row for each, made
 * from the mGOItem template under mGOParent, and the big reward for finishing them all.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the daily tasks and the big reward for finishing them all. Start runs once: it hides the
/// mGOItem template, then clones it under mGOParent for each task DailyTaskManager holds, names the
/// clone after the task and keeps its DailyTaskUI in itemInfos. ShowUI refreshes every row, then
/// the panel's own part. That part is the big reward's money, its label (已领取 once taken, else 领取奖励)
/// and the reward button, which is enabled only while CheckFinishAll holds. Claiming the big reward
/// refreshes the panel but not the rows, since that claim leaves the tasks as they are.
/// </summary>
public class DailyTaskPanel : UIBase<DailyTaskPanel>
{
    public List<DailyTaskUI> itemInfos = new List<DailyTaskUI>();

    private readonly string mGOItem = "mGOItem";
    private readonly string mGOParent = "mGOParent";
    private readonly string mBtnReward = "mBtnReward";
    private readonly string mTextAllRewardLabel = "mTextAllRewardLabel";
    private readonly string mTextBigReward = "mTextBigReward";

    private void Awake()
    {
        BindUI();
    }

    void Start()
    {
        _Get(mGOItem).SetActive(false);
        foreach (DailyTaskData info in DailyTaskManager.Instance.dailyTaskInfoDic.Values)
        {
            GameObject item = Instantiate(_Get(mGOItem), _Get(mGOParent).transform);
            item.SetActive(true);
            item.name = info.name;
            item.GetComponent<DailyTaskUI>().InitDailyTask(info);
            itemInfos.Add(item.GetComponent<DailyTaskUI>());
        }
    }

    public override void ShowUI()
    {
        base.ShowUI();
        foreach (DailyTaskUI item in itemInfos)
        {
            item.UpdateUI();
        }
        UpdateUI();
    }

    public void UpdateUI()
    {
        _Get<Text>(mTextBigReward).text = DailyTaskManager.Instance.bigRewardMoneyCount + "钞票";
        _Get<Text>(mTextAllRewardLabel).text = DailyTaskManager.Instance.IsGetTodayBigReward ? "已领取" : "领取奖励";
        _Get<Button>(mBtnReward).interactable = DailyTaskManager.Instance.CheckFinishAll();
    }

    void OnClickClose()
    {
        HideUI();
    }

    void OnClickGetAllReward()
    {
        DailyTaskManager.Instance.DailyTaskGetBigReward();
        UpdateUI();
    }
}
