/*
 * Target list panel. During Awake it registers a BodySizeCmShowData for each SizeRewardEntity in
 * GlobalData.sizeCM_Dic, then clones a TargetTaskUI row that reads that entry. Showing the panel
 * refreshes every row and the money label. Money events update the label only while the panel is
 * visible, and quest-state events recompute the red dot that is broadcast to other code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 目标任务界面
/// </summary>
public class TargetPanel : UIBase<TargetPanel>
{
    readonly string mGOContent = "mGOContent";
    readonly string mTextSeeVideo = "mTextSeeVideo";
    readonly string mGOItem = "mGOItem";
    readonly string mGOParent = "mGOParent";
    readonly string mTextHealth = "mTextHealth";
    public readonly string mTextMoney = "mTextMoney";
    readonly string mBtnReward = "mBtnReward";
    readonly string mTextAllRewardLabel = "mTextAllRewardLabel"/*体型成就～*/;
    /// <summary>
    /// InitData fills this list with one entry per cloned row. CheckTargetSizeRedPoint iterates
    /// over it.
    /// </summary>
    public List<TargetTaskUI> itemInfos;

    /// <summary>
    /// 资源地址
    /// </summary>
    public string logoPath = "Image/TargetSize/";

    public static TargetPanel Instance { get; set; }

    private void Awake()
    {
        // Instance is set before InitData runs, because each row's InitInfo reads
        // TargetPanel.Instance.logoPath.
        Instance = this;
        BindUI();
        EventManager.OnMoneyValueChange.AddEventHandler(UpdateCountInfo);
        EventManager.OnTargetSizeQuestStateChange.AddEventHandler(CheckTargetSizeRedPoint);

        InitData();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
        // The template row stays hidden; each clone is activated on its own.
        _Get<GameObject>(mGOItem).SetActive(false);
        var data = AbstractDBModel<SizeRewardDBModel, SizeRewardEntity>.Instance.GetList();
        for (int i = 0; i < data.Count; i++)
        {
            // The dictionary entry has to exist before InitInfo, which looks it up by TargetName.
            // Assigning through the indexer overwrites an entry that has the same name.
            GlobalData.sizeCM_Dic[data[i].TargetName] = new BodySizeCmShowData(data[i].TargetName,data[i].StartSize, data[i].MaxSize);

            GameObject go = Instantiate(_Get<GameObject>(mGOItem), _Get<GameObject>(mGOParent).transform);
            go.SetActive(true);
            go.name = data[i].TargetName;
            go.GetComponent<TargetTaskUI>().InitInfo(data[i]);
            itemInfos.Add(go.GetComponent<TargetTaskUI>());

        }
        // Broadcasts the starting red-dot state once all rows exist.
        CheckTargetSizeRedPoint();
    }
    private void Start()
    {
    }
    public override void ShowUI()
    {
        base.ShowUI();
        UpdateUI();
    }

    public void UpdateUI()
    {
        for (int i = 0; i < itemInfos.Count; i++)
        {
            itemInfos[i].UpdateUI();
        }
        UpdateCountInfo();
    }

    public void UpdateCountInfo()
    {
        // While the panel is hidden the label is left alone; ShowUI refreshes it through UpdateUI.
        if (isThisUIShow)
        {
            _Get<Text>(mTextMoney).text = ((int)GlobalData.I_MoneyCount).ToString();
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    void OnClickClose()
    {
        HideUI();
    }
    /// <summary>
    /// The red dot is on when at least one row is finished and its current level has not been
    /// claimed.
    /// </summary>
    public void CheckTargetSizeRedPoint()
    {
        bool isHave = false;
        for (int i = 0; i < itemInfos.Count; i++)
        {
            if (!itemInfos[i].IsGetReward && itemInfos[i].IsFinish)
            {
                isHave = true;
            }
        }
        EventManager.OnTargetSizeRedPoint.BroadCastEvent(isHave);
    }
}
