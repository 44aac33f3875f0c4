/*
 * Runs timed part-time jobs. JianZhiData adds state kept in PlayerPrefs under Name + ID to each
 * job table row: remaining seconds, working flag and daily video claim. JianZhiPanel creates one
 * UI item and one JianZhiData per row in Start. It also pays for elapsed work when offline time is
 * reported and clears the video claims at each day change. UpdateUI recounts the active jobs and
 * publishes their hourly reward, and JianZhiUIInfo calls back into it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JianZhiData : JianZhiNewEntity
{
    /// <summary>
    /// Remaining work time in seconds; negative values are stored as 0, so counting past zero stops
    /// at 0.
    /// </summary>
    public int RemainTime
    {
        get => PlayerPrefs.GetInt(this.Name + this.ID + "RemainTime", 0);
        set
        {
            if (value < 0)
                value = 0;
            PlayerPrefs.SetInt(this.Name + this.ID + "RemainTime", value);
        }
    }

    public bool IsInCountTime
    {
        get
        {
            // Stored as 0/1; any nonzero saved value reads as true.
            if (PlayerPrefs.GetInt(this.Name + this.ID + "IsInCountTime", 0) != 0)
                return true;
            else
                return false;
        }
        set
        {
            PlayerPrefs.SetInt(this.Name + this.ID + "IsInCountTime",value?1:0);
        }
    }


    /// <summary>
    /// Whether today's instant-reward video was claimed; ResetData clears it at the day change.
    /// </summary>
    public bool IsGetTodayVideo
    {
        get
        {
            if (PlayerPrefs.GetInt(this.Name + this.ID + "IsGetTodayVideo", 0) != 0)
                return true;
            else
                return false;
        }
        set
        {
            PlayerPrefs.SetInt(this.Name + this.ID + "IsGetTodayVideo", value ? 1 : 0);
        }
    }
}

public class JianZhiPanel : UIBase<JianZhiPanel>
{
    #region Variable Members
    private readonly string mGOMask = "mGOMask";
    private readonly string mGOContent = "mGOContent";
    private readonly string mTextCurrentHourReward = "mTextCurrentHourReward";

    /// <summary>
    /// UpdateUI recomputes this from the IsInCountTime flags, so the stored value is overwritten on
    /// every refresh.
    /// </summary>
    public int NowWorkCount
    {
        get => PlayerPrefs.GetInt("JianZhiPanel_NowWorkCount", 0);
        set => PlayerPrefs.SetInt("JianZhiPanel_NowWorkCount", value);
    }

    private readonly string mGOItem = "mGOItem";
    private readonly string mGOViewContent = "mGOViewContent";

    private readonly string mTextOneHour = "mTextOneHour";
    private readonly string mBtnVideo = "mBtnVideo";

    public string logoPath = "Image/JianZhi/";

    private JianZhiEntity data;
    private List<JianZhiNewEntity> jianZhiEntitiesList;
    private List<JianZhiUIInfo> itemInfos;
    private List<JianZhiData> jianZhiDataList;

    /// <summary>
    /// JianZhiUIInfo divides the length of an extra job by videoHour and multiplies the video
    /// reward by currentHour.
    /// </summary>
    public int videoHour;
    public int currentHour;
    private int currentHourReward;
    #endregion

    private void Awake()
    {
        BindUI();
        EventManager.OnGetOffLineTime.AddEventHandler(StartGetOffLineTime);
        EventManager.OnPassAtLastOneDay.AddEventHandler(ResetData);
    }

    private void Start()
    {
        jianZhiEntitiesList = JianZhiNewDBModel.Instance.GetList();

        _Get(mGOItem).SetActive(false);
        itemInfos = new List<JianZhiUIInfo>();
        jianZhiDataList = new List<JianZhiData>();
        for (int i = 0; i < jianZhiEntitiesList.Count; i++)
        {
            // Only rows 0 and 1 supply these two settings; with fewer rows, the missing ones stay
            // 0.
            if (i == 0)
            {
                currentHour = jianZhiEntitiesList[i].VideoGiveRewardTime;
            }
            if (i == 1)
            {
                videoHour = jianZhiEntitiesList[i].VideoGiveRewardTime;
            }

            GameObject item = Instantiate(_Get(mGOItem), _Get(mGOViewContent).transform);
            item.SetActive(true);
            item.name = jianZhiEntitiesList[i].Name;
            // Copies the table row into a JianZhiData so its persisted properties can be used.
            JianZhiData jianZhiData = GameTool.AutoCopy<JianZhiNewEntity, JianZhiData>(jianZhiEntitiesList[i]);
            item.GetComponent<JianZhiUIInfo>().InitInfo(jianZhiData);
            itemInfos.Add(item.GetComponent<JianZhiUIInfo>());
            jianZhiDataList.Add(jianZhiData);
        }
    }


    /// <summary>
    /// For each running job, pays Reward per hour for the shorter of the elapsed and remaining
    /// time, then cuts RemainTime by the elapsed seconds. Example: Reward 100, RemainTime 3600,
    /// minute 90 gives 100 and RemainTime 0; minute 30 gives 50 and RemainTime 1800. Jobs stay
    /// flagged as working; the per-second countdown ends them.
    /// </summary>
    private void StartGetOffLineTime(int minute)
    {
        float hour = 0;
        float money = 0;

        for (int i = 0; i < jianZhiDataList.Count; i++)
        {
            if (jianZhiDataList[i].IsInCountTime == true)
            {
                if ((minute * 60) >= jianZhiDataList[i].RemainTime)
                {
                    hour = jianZhiDataList[i].RemainTime / 3600f;
                }
                else
                {
                    hour = (minute / 60f);
                }
                money += (hour * jianZhiDataList[i].Reward);
                jianZhiDataList[i].RemainTime -= (minute * 60);
            }
        }
        // Fractions are dropped before paying.
        money = (int)money;
        Debug.Log("离线算钱,获得:" + money + "钞票");
        if (money > 0)
        {
            // The popup and the payment both happen 2 seconds later.
            GlobalTimer.Instance.AddTimer(2f, delegate ()
            {
                SuccessfulPanel.Instance.ShowUI("离线时打工", "赚了" + money + "钞票", SuccessfulPanel.Instance.moneySprite);
                GlobalData.I_MoneyCount += money;
            });
        }
        UpdateUI();
    }

    private void ResetData()
    {
        for (int i = 0; i < jianZhiDataList.Count; i++)
        {
            jianZhiDataList[i].IsGetTodayVideo = false;
        }
    }

    #region UI Functions
    public override void ShowUI()
    {
        base.ShowUI();

        UpdateUI();
    }

    /// <summary>
    /// Sums Reward over the running jobs; e.g. jobs paying 300 and 900 give currentHourReward 1200
    /// and money_TimeAddValue 1.
    /// </summary>
    public void UpdateUI()
    {
        int total = 0;
        bool isAnyWork = false;
        NowWorkCount = 0;
        for (int i = 0; i < jianZhiDataList.Count; i++)
        {
            if (jianZhiDataList[i].IsInCountTime == true)
            {
                total += jianZhiDataList[i].Reward;
                NowWorkCount++;
                isAnyWork = true;
            }
        }
        MonoSingleton<StatePanel>.Instance.UpdateJianZhiWorkState(isAnyWork ? JianZhiStateType.InWork : JianZhiStateType.NotWork);
        currentHourReward = total;
        _Get<Text>(mTextCurrentHourReward).text = "当前薪水" + currentHourReward;

        for (int i = 0; i < itemInfos.Count; i++)
        {
            itemInfos[i].UpdateUI();
        }

        // The video button is blue only when both the hourly total and currentHour are positive.
        if (currentHourReward * currentHour > 0)
        {
            _Get<Button>(mBtnVideo).GetComponent<Image>().color = GameTool.HexToColor("287BB9");
        }
        else
        {
            _Get<Button>(mBtnVideo).GetComponent<Image>().color = GameTool.HexToColor("7B7B7B");
        }

        GlobalData.money_TimeAddValue = currentHourReward / 1200f;
    }

    #endregion
}
