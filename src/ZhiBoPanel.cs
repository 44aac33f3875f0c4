/*
 * Runs a once-a-day livestream mini game. ShowUI turns the OnLive rows into weighted gift choices
 * and prices the stream from settings. A click checks the daily flag and the muscle count, draws
 * one to three gifts, and starts a coroutine that shows each gift while Update fills a progress
 * bar; the two hand off through the isEnterSuccess and isEnterBar flags. The player may double the
 * fans with a reward video before ZhiBoResultSet pays the cost, applies the fans and puts the
 * player figure back. Fans, stream count and the daily flag persist in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 直播Panel
/// </summary>
public class ZhiBoPanel : UIBase<ZhiBoPanel>
{
    private readonly string mGOContent = "mGOContent";
    private readonly string mTextFans = "mTextFans";
    private readonly string mTextTotalUpValue = "mTextTotalUpValue";
    private readonly string mTextTarget = "mTextTarget";
    private readonly string mTextCurrentSpeed = "mTextCurrentSpeed";
    private readonly string mBtnShowUp = "mBtnShowUp";
    private readonly string mGOPlayer = "mGOPlayer";
    private readonly string mGOZhiBoImage = "mGOZhiBoImage";//直播小游戏
    private readonly string mGOZhiBoMask = "mGOZhiBoMask";//直播小游戏背景
    private readonly string mImgZhiBoBar = "mImgZhiBoBar";//直播小游戏进度条
    private readonly string mGOZhiBoResult = "mGOZhiBoResult";//直播小游戏结果
    private readonly string mBtnSeeVideo = "mBtnSeeVideo";
    private readonly string mTextResult = "mTextResult";
    private readonly string mTextTIp = "mTextTIp";
    private readonly string mGOEffectPoint = "mGOEffectPoint";

    public Transform startPoint;
    public Transform endPoint;
    public Transform playerRole;
    public GameObject SliderBar;

    //直播数据结构
    private string logoPath = "Image/Logo/ZhiBo/";
    /// <summary>
    /// Fans needed per bonus step, read from settings index 0; UpdateUI and ShowResultUI divide by
    /// it.
    /// </summary>
    private int fansCut;
    private int times;
    private int totalFansAdd;
    /// <summary>
    /// Price of the next stream, computed in ShowUI; the click compares against it and
    /// ZhiBoResultSet deducts it.
    /// </summary>
    private NumberInfo currentCost;
    private float mi_value;
    private float nowFanUpValue;
    private List<RandomGift> quanList;
    private List<ZhiBoSuccessData> leiJiFansAdd;

    //成功区间数据
    private float needTime = 5.5f;
    /// <summary>
    /// True while Update is filling the progress bar; cleared by Update at needTime and by the
    /// coroutine before each gift.
    /// </summary>
    private bool isEnterBar;

    /// <summary>
    /// True while a gift popup is open; the coroutine waits until the popup callback or ShowSuccess
    /// clears it.
    /// </summary>
    private bool isEnterSuccess;
    private float timer;
    private List<OnLiveEntity> onLiveEntitiesList;
    private List<NpcNameEntity> npcNameEntitiesList;

    public static ZhiBoPanel Instance { get; set; }

    private int CurrentFansNumber
    {
        get { return PlayerPrefs.GetInt("CurrentFansNumber", 0); }
        set { PlayerPrefs.SetInt("CurrentFansNumber", value); }
    }

    /// <summary>
    /// Count of finished streams, used as the exponent in the cost formula.
    /// </summary>
    private int CurrentZhiBoTimes
    {
        get { return PlayerPrefs.GetInt("CurrentZhiBoTimes", 0); }
        set { PlayerPrefs.SetInt("CurrentZhiBoTimes", value); }
    }

    /// <summary>
    /// Daily lock stored as 0 or 1; set once a stream is paid and cleared by ResetData.
    /// </summary>
    private bool IsGetTodayReward
    {
        get { return PlayerPrefs.GetInt("IsGetTodayReward", 0) != 0; }
        set { PlayerPrefs.SetInt("IsGetTodayReward", value ? 1 : 0); }
    }

    private void Awake()
    {
        Instance = this;
        // Subscribed in Awake rather than ShowUI, so the day-passed reset runs whether or not the
        // panel is showing.
        EventManager.OnPassAtLastOneDay.AddEventHandler(ResetData);
    }

    private void Update()
    {
        if (isEnterBar)
        {
            timer += Time.deltaTime;
            // Fill grows linearly: after 2.75 s of the 5.5 s needTime the bar is half full. timer
            // is zeroed only here, so a fill that was stopped early resumes from its old value.
            this._Get<Image>(mImgZhiBoBar).fillAmount = timer / needTime;
            if (timer >= needTime)
            {
                timer = 0;
                isEnterBar = false;
            }
        }
    }

    private void ResetData()
    {
        IsGetTodayReward = false;
    }

    public override void ShowUI()
    {
        BindUI();
        base.ShowUI();
        EventManager.OnMuscleAddValueChange.AddEventHandler(UpdateAddMuscleText);
        onLiveEntitiesList = OnLiveDBModel.Instance.GetList();
        npcNameEntitiesList = NpcNameDBModel.Instance.GetList();
        quanList = new List<RandomGift>();
        for (var i = 0; i < onLiveEntitiesList.Count; i++)
        {
            quanList.Add(new RandomGift(i, onLiveEntitiesList[i].Per));
        }

        var settingInfo = GameSetting.Instance.GetSettingInfo("ZhiBoPanel");
        fansCut = StringUtil.ToInt(settingInfo[0]);
        // Settings order: index 0 is fansCut, index 1 is the base cost string, and index 2 is the
        // growth base.
        mi_value = StringUtil.ToFloat(settingInfo[2]);
        // Cost grows geometrically with past streams: with mi_value 1.5 and two earlier streams,
        // the base cost is multiplied by 2.25.
        currentCost = GameTool.GetNumberInfoByString(settingInfo[1]) *
                      Mathf.Pow(mi_value, CurrentZhiBoTimes);
        UpdateUI();
    }

    public void UpdateUI()
    {
        this._Get<Text>(mTextTarget).text = currentCost.showInfo;
        this._Get<Text>(mTextFans).text = CurrentFansNumber.ToString();
        // Rounded bonus steps: 260 fans with fansCut 100 gives 2.6, which rounds to 3. The result
        // is kept so ZhiBoResultSet can add only the change.
        nowFanUpValue = Mathf.Round(CurrentFansNumber * (1.0f / fansCut));
        this._Get<Text>(mTextTotalUpValue).text = nowFanUpValue.ToString();
        this._Get<Text>(mTextCurrentSpeed).text = GlobalData.realAddMuscleValue.showInfo;
    }

    private void UpdateAddMuscleText()
    {
        this._Get<Text>(mTextCurrentSpeed).text = GlobalData.realAddMuscleValue.showInfo;
    }

    private void OnClickThis()
    {
        if (IsGetTodayReward)
        {
            TipPanel.Instance.ShowUITip("今日已开播过，明日再来吧", TipType.MessageTip);
            return;
        }

        // The cost is only checked here; it is deducted later in ZhiBoResultSet, after the mini
        // game.
        if (GlobalData.N_MuscleCount >= currentCost)
        {
            CountFansGetNumber();
            StartCoroutine(ZhiboAtor());
        }
        else
        {
            TipPanel.Instance.ShowUITip("肌肉值不足", TipType.MessageTip);
        }
    }

    System.Collections.IEnumerator ZhiboAtor()
    {
        UITool.SetVisiable(this._Get<GameObject>(mGOZhiBoImage).gameObject, true);
        // Moves the player figure under the mini game's parent, copies the placeholder's position
        // and scale, and puts it first so the other siblings draw over it.
        playerRole.SetParent(this._Get<GameObject>(mGOPlayer).transform.parent);
        playerRole.transform.localPosition = this._Get<GameObject>(mGOPlayer).transform.localPosition;
        playerRole.transform.localScale = this._Get<GameObject>(mGOPlayer).transform.localScale;
        playerRole.transform.SetAsFirstSibling();
        this._Get<GameObject>(mGOZhiBoMask).SetActive(true);
        SliderBar.SetActive(false);
        isEnterBar = true;
        PlayerSpineConfig.Instance.ChangeToLittleAction(1);
        yield return new WaitForSeconds(1);
        PlayerSpineConfig.Instance.ChangeToPose();
        yield return new WaitForSeconds(1);
        isEnterSuccess = true;
        isEnterBar = false;
        // Gift slots 0, 1 and 2 are tried in turn; any slot past the drawn gifts returns at once
        // without showing a popup.
        ShowSuccess(0);
        yield return new WaitUntil(() => !isEnterSuccess);
        PlayerSpineConfig.Instance.ChangeToPose();
        yield return new WaitForSeconds(1);
        isEnterSuccess = true;
        isEnterBar = false;
        ShowSuccess(1);
        yield return new WaitUntil(() => !isEnterSuccess);
        isEnterBar = true;
        yield return new WaitForSeconds(1);
          
        PlayerSpineConfig.Instance.ChangeToPose();
        isEnterSuccess = true;
        isEnterBar = false;
        ShowSuccess(2);
        yield return new WaitUntil(() => !isEnterSuccess);
        yield return new WaitForSeconds(1);
        // Waits for the bar restarted after the last gift to finish filling before offering the
        // result.
        yield return new WaitUntil(() => !isEnterBar);
        this._Get<Button>(mBtnSeeVideo).interactable = true;
        ShowResultUI();
    }

    void ShowResultUI()
    {
        this._Get<GameObject>(mGOZhiBoResult).SetActive(true);
        this._Get<Text>(mTextResult).text =
            string.Format("粉丝增加{0}名\n健身效率x{1}", totalFansAdd, Mathf.Round(totalFansAdd * (1.0f / fansCut)));
        this._Get<Text>(mTextTIp).text = string.Format("粉丝每增加{0}名，全体器械效率x2", fansCut);
    }

    /// <summary>
    /// 将玩家人物还原
    /// </summary>
    private void PutRolePlayerBack()
    {
        Transform point = null;
        if (StatePanel.Instance.isShow)
        {
            point = startPoint;
        }
        else
        {
            point = endPoint;
        }

        playerRole.SetParent(point.transform.parent);
        playerRole.transform.localPosition = point.transform.localPosition;
        playerRole.transform.localScale = point.transform.localScale;
        playerRole.GetComponent<PlayerSpineConfig>().ChangeToLittleAction(1);
        this._Get<GameObject>(mGOZhiBoImage).SetActive(false);
        this._Get<GameObject>(mGOZhiBoResult).SetActive(false);
        this._Get<GameObject>(mGOZhiBoMask).SetActive(false);
        SliderBar.SetActive(true);
    }

    /// <summary>
    /// 获取，次数/随机数数组
    /// </summary>
    private void CountFansGetNumber()
    {
        // Integer Random.Range excludes its upper bound, so one to three gifts are drawn.
        times = UnityEngine.Random.Range(1, 4); //随机次数
        leiJiFansAdd = new List<ZhiBoSuccessData>();
        totalFansAdd = 0;
        for (var i = 0; i < times; i++)
        {
            // The pick is weighted by each row's Per, and the picked ID indexes
            // onLiveEntitiesList.
            int id = RandomHelper.GetRandomList(quanList, 1)[0].ID;
            // maxValue itself is never drawn, since the upper bound is exclusive.
            var addFans = UnityEngine.Random.Range(onLiveEntitiesList[id].minValue, onLiveEntitiesList[id].maxValue);
            leiJiFansAdd.Add(new ZhiBoSuccessData()
            {
                sprite = Resources.Load<Sprite>(logoPath + onLiveEntitiesList[id].Pic),
                addFans = addFans,
                fansName = npcNameEntitiesList[UnityEngine.Random.Range(0, npcNameEntitiesList.Count)].name,
                itemName = onLiveEntitiesList[id].name
            });
            totalFansAdd += addFans;
        }
    }


    private void ZhiBoResultSet()
    {
        GlobalData.N_MuscleCount -= currentCost;
        CurrentFansNumber += totalFansAdd;
        CurrentZhiBoTimes += 1;
        IsGetTodayReward = true;
        // Adds only the growth in rounded steps: 260 fans gave 3 steps, plus 150 makes 410, which
        // rounds to 4, so the bonus rises by 1. This must run before UpdateUI, which overwrites
        // nowFanUpValue.
        GlobalData.I_AddMuscleTotalUpValue += Mathf.Round(CurrentFansNumber * (1.0f / fansCut)) - nowFanUpValue;
        UpdateUI();
        PutRolePlayerBack();
        CollectEffectPanel.Instance.ShowCollectEffect(this._Get<Button>(mBtnShowUp).transform,
            this._Get<Text>(mTextFans).transform,
            CollectEffectPanel.IconType.Fans, true);
    }

    void ShowSuccess(int i)
    {
        // When there are fewer gifts than slots, this clears the popup flag and restarts the bar
        // at once so the coroutine moves on.
        if (i >= leiJiFansAdd.Count)
        {
            isEnterSuccess = false;
            isEnterBar = true;
            return;
        }

        // The fan name shown here is drawn fresh instead of taken from fansName, and rewardCount
        // gives a new random value on each read.
        SuccessfulPanel.Instance.ShowUI("粉丝增加" + leiJiFansAdd[i].addFans,
            "粉丝:" + npcNameEntitiesList[UnityEngine.Random.Range(0, npcNameEntitiesList.Count)].name + "赠送了" +
            leiJiFansAdd[i].rewardCount + "个" + leiJiFansAdd[i].itemName, leiJiFansAdd[i].sprite, () =>
            {
                isEnterSuccess = false;
                isEnterBar = true;
            });
    }

    private void OnClickGetNow()
    {
        ZhiBoResultSet();
    }

    private void OnClickGetVideo()
    {
        // Setting null and then the new handler leaves only this doubling on the controller.
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = () =>
        {
            // Doubles only the pending total, which ZhiBoResultSet applies later; disabling the
            // button prevents a second doubling.
            totalFansAdd *= 2;
            this._Get<Button>(mBtnSeeVideo).interactable = false;
            TipPanel.Instance.ShowUITip("粉丝数已翻倍", TipType.MessageTip);
            CollectEffectPanel.Instance.ShowCollectEffect(this._Get<Button>(mBtnShowUp).transform,
                this._Get<Text>(mTextResult).transform,
                CollectEffectPanel.IconType.Fans, true);
            ShowResultUI();
        };
        // In the editor, or when TestState is 1, the reward runs immediately without an ad.
        if (Application.isEditor || PlayerPrefs.GetInt("TestState", 0) == 1)
        {
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
        }
        else
        {
            MonoSingleton<VideoAdController>.Instance.ShowRewardAd("点击直播双倍粉丝视频");
        }
    }

    public override void HideUI()
    {
        base.HideUI();
        EventManager.OnMuscleAddValueChange.RemoveEventHandler(UpdateAddMuscleText);
    }
}

public class RandomGift : RandomObject
{
    public int ID { get; set; }

    public RandomGift(int ID, int Weight) : base()
    {
        this.ID = ID;
        this.Weight = Weight;
    }
}

public struct ZhiBoSuccessData
{
    public Sprite sprite { get; set; }
    public int addFans { get; set; }
    public string fansName { get; set; }
    public string itemName { get; set; }
    /// <summary>
    /// Computed on every access, so each read returns a new value from 1 to 4.
    /// </summary>
    public int rewardCount => UnityEngine.Random.Range(1, 5);
}
