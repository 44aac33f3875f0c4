/*
 * Panel listing the starter tasks with a footer for the all-tasks bonus. Start clones the hidden
 * row template once for each task in StartTaskManager's dictionary. It relies on that manager's
 * Awake having already filled the dictionary and set its Instance. ShowUI refreshes every row and
 * then the footer. The footer shows the bonus amount and whether it was claimed, and the claim
 * button is enabled only while CheckFinishAll holds.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartTaskPanel : UIBase<StartTaskPanel>
{

    public static StartTaskPanel Instance
    {
        get; set;
    }

    /// <summary>
    /// Rows are added here in Start; ShowUI and later refreshes walk this list.
    /// </summary>
    public List<StartTaskUI> itemInfos;

    private readonly string mGOContent = "mGOContent";
    private readonly string mTextSeeVideo = "mTextSeeVideo";
    private readonly string mGOItem = "mGOItem";
    private readonly string mGOParent = "mGOParent";
    private readonly string mTextHealth = "mTextHealth";
    public readonly string mTextMoney = "mTextMoney";
    private readonly string mBtnReward = "mBtnReward";
    private readonly string mTextAllRewardLabel = "mTextAllRewardLabel";
    private readonly string mTextBigReward = "mTextBigReward";


    private void Awake()
    {
        Instance = this;
        BindUI();
    }

    void Start()
    {
        _Get<GameObject>(mGOItem).SetActive(false);
        foreach (var info in StartTaskManager.Instance.dailyTaskInfoDic.Values)
        {
            GameObject item = Instantiate(_Get<GameObject>(mGOItem), _Get<GameObject>(mGOParent).transform);
            item.SetActive(true);
            // Each clone is named after its task, which makes rows easy to find in the hierarchy.
            item.name = info.name;
            item.transform.GetComponent<StartTaskUI>().InitInfo(info);
            itemInfos.Add(item.transform.GetComponent<StartTaskUI>());
        }
    }

    public override void ShowUI()
    {
        base.ShowUI();
        for (int i = 0; i < itemInfos.Count; i++)
        {
            itemInfos[i].UpdateUI();
        }
        UpdateUI();
    }

    public void UpdateUI()
    {
        _Get<Text>(mTextBigReward).text = StartTaskManager.Instance.bigRewardMoneyCount + "钞票";
        _Get<Text>(mTextAllRewardLabel).text = StartTaskManager.Instance.IsGetTodayBigReward ? "已领取" : "领取奖励";
        _Get<Button>(mBtnReward).interactable = StartTaskManager.Instance.CheckFinishAll();
    }

    void OnClickClose()
    {
        HideUI();
    }

    void OnClickGetAllReward()
    {
        StartTaskManager.Instance.DailyTaskGetBigReward();
        // Refreshes right after the claim so the label changes to the claimed state at once.
        UpdateUI();
    }
}
