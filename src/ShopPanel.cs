/*
 * Builds one shop row for each shop database entry and runs a money reward earned by watching ads
 * in tiers. Awake clones the hidden item template per entry, subscribes to money changes, loads
 * the tier tables from game settings and restores the saved ad count and tier. Each completed ad
 * adds to the count. When the count reaches the current tier's target, the tier's money is granted
 * and the next tier becomes current. The ad count, the tier index and the total number of rewards
 * earned are kept in PlayerPrefs, so progress survives restarts.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : UIBase<ShopPanel>
{
    public string imagePath = "Image/Shop/";
    private readonly string mGOMask = "mGOMask";
    private readonly string mGOContent = "mGOContent";
    private readonly string mGOParent = "mGOParent";
    private readonly string mGOItem = "mGOItem";
    private readonly string mTextMoney = "mTextMoney";
    private readonly string mTextSeeAD = "mTextSeeAD";
    private readonly string mTextRewardMoney = "mTextRewardMoney";
    private readonly string mTextTitle = "mTextTitle";
    /// <summary>
    /// Shop data keyed by entry ID; Dictionary.Add throws if the database returns the same ID
    /// twice.
    /// </summary>
    private Dictionary<int, ShopInfo> shopInfoDic = new Dictionary<int, ShopInfo>();
    private List<ShopItemUI> shopItemUIsList;

    /// <summary>
    /// Counts completed ad tiers, not single ads. Each set saves the value and broadcasts
    /// OnUpdateShopItemUI so shop rows can refresh.
    /// </summary>
    public int SeeShopVideoTimes
    {
        get
        {
            return PlayerPrefs.GetInt($"SeeShopVideoTimes", 0);
        }
        set
        {
            PlayerPrefs.SetInt($"SeeShopVideoTimes", value);
            EventManager.OnUpdateShopItemUI.BroadCastEvent();
        }
    }

    /// <summary>
    /// Ads needed per tier. This and the next two arrays are only defaults: Awake replaces all
    /// three from the settings rows, whose values are separated by '|'.
    /// </summary>
    private int[] seeADTimes = new int[] { 5,10, 20 };
    private string[] names = new string[] { "新手见面礼", "老手超值礼", "特惠礼包"};
    private int[] rewardCount = new int[] { 200, 500, 1200 };

    private int seeShopVideoTimes;
    /// <summary>
    /// Ads watched toward the current tier; resets to 0 when a tier pays out.
    /// </summary>
    private int countSeeVideoTimes;

    private int m_nowIndex;
    private int currentNumber;
    /// <summary>
    /// Index into the three tier arrays, clamped only against seeADTimes. names and rewardCount
    /// therefore need at least as many entries. With three tiers, setting it to 3 gives 2, so the
    /// last tier repeats forever.
    /// </summary>
    private int NowIndex
    {
        get
        {
            return m_nowIndex;
        }
        set
        {
            m_nowIndex = value;
            if (m_nowIndex >= seeADTimes.Length)
            {
                m_nowIndex = seeADTimes.Length - 1;
            }
            PlayerPrefs.SetInt($"SeeVideo_nowIndex", value);
        }
    }

    private void Awake()
    {
        BindUI();
        // The template stays hidden; only its clones are shown.
        _Get<GameObject>(mGOItem).SetActive(false);

        List<ShopEntity> shopList = ShopDBModel.Instance.GetList();

        shopItemUIsList = new List<ShopItemUI>();
        for (int i = 0; i < shopList.Count; i++)
        {
            ShopInfo shopInfo = new ShopInfo();
            shopInfo.ID = shopList[i].ID;
            shopInfo.name = shopList[i].name;
            shopInfo.des = shopList[i].des;
            shopInfo.item = shopList[i].item;
            shopInfo.image = shopList[i].image;
            shopInfo.costType = shopList[i].costType;
            shopInfo.costValue = shopList[i].costValue;
            shopInfoDic.Add(shopList[i].ID, shopInfo);

            GameObject go = Instantiate(_Get<GameObject>(mGOItem), _Get<GameObject>(mGOParent).transform);
            ShopItemUI itemUI = go.GetComponent<ShopItemUI>();
            itemUI.gameObject.SetActive(true);
            itemUI.InitData(shopInfo);
            shopItemUIsList.Add(itemUI);
        }

        EventManager.OnMoneyValueChange.AddEventHandler(UpdateCountInfo);

        string[] datas = MonoSingleton<GameSetting>.Instance.GetSettingInfo(this.name);
        // Settings row 0 holds ad targets, row 1 titles and row 2 reward amounts. A non-numeric
        // value in row 0 or 2 makes int.Parse throw.
        seeADTimes = Array.ConvertAll(datas[0].Split('|'), s => int.Parse(s));
        names = datas[1].Split('|');
        rewardCount = Array.ConvertAll(datas[2].Split('|'), s => int.Parse(s));

        countSeeVideoTimes = PlayerPrefs.GetInt("countSeeVideoTimes", 0);
        // Routed through the setter so a saved index past the end is clamped before it is used
        // below.
        NowIndex = PlayerPrefs.GetInt($"SeeVideo_nowIndex", 0);
        _Get<Text>(mTextRewardMoney).text = $"{rewardCount[NowIndex]}钞票";
        _Get<Text>(mTextTitle).text = $"{names[NowIndex]}";
        _Get<Text>(mTextSeeAD).text = $"观看广告{countSeeVideoTimes}/{seeADTimes[NowIndex]}";
    }

    public override void ShowUI()
    {
        base.ShowUI();

        // Money text is skipped while the panel is hidden (see UpdateCountInfo), so it is brought
        // up to date on every show.
        UpdateCountInfo();
        for (int i = 0; i < shopItemUIsList.Count; i++)
        {
            shopItemUIsList[i].UpdateUI();
        }
    }

    void OnClickSeeAD()
    {
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        // Plain assignment replaces any handler set elsewhere, so only this reward logic runs when
        // the ad completes.
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = () =>
        {
            countSeeVideoTimes++;
            // Example with targets {5,10,20}: at tier 0 the fifth ad resets the count, grants 200
            // and moves to tier 1, which needs 10 more ads.
            if (countSeeVideoTimes >= (seeADTimes[NowIndex]))
            {
                countSeeVideoTimes = 0;
                SeeShopVideoTimes++;
                GlobalData.I_MoneyCount += rewardCount[NowIndex];
                Action action1 = () =>
                {
                    CollectEffectPanel.Instance.ShowCollectEffect(SuccessfulPanel.Instance._Get<Button>(SuccessfulPanel.Instance.mBtnConfirm).transform, _Get<Text>(mTextMoney).transform,
                       CollectEffectPanel.IconType.Money, nativeSize: true);
                };
                // The dialog shows the current tier's reward before NowIndex advances. The
                // fly-to-money effect runs only when the dialog invokes action1.
                SuccessfulPanel.Instance.ShowUI($"获得钞票", $"+{rewardCount[NowIndex]}", SuccessfulPanel.Instance.moneySprite, action1);
                NowIndex++;
                _Get<Text>(mTextTitle).text = $"{names[NowIndex]}";
                _Get<Text>(mTextRewardMoney).text = $"{rewardCount[NowIndex]}钞票";
            }
            else
            {
                MonoSingleton<TipPanel>.Instance.ShowUITip($"观看视频次数:{countSeeVideoTimes}/{seeADTimes[NowIndex]}", TipType.MessageTip);
            }

            _Get<Text>(mTextSeeAD).text = $"观看广告{countSeeVideoTimes}/{seeADTimes[NowIndex]}";
            PlayerPrefs.SetInt("countSeeVideoTimes", countSeeVideoTimes);
        };
        // In the editor, or when TestState is 1, the reward runs at once without showing an ad.
        if (Application.isEditor || PlayerPrefs.GetInt($"TestState", 0) == 1)
        {
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
        }
        else
        {
            MonoSingleton<VideoAdController>.Instance.ShowRewardAd("点击商城视频");
        }
    }

    public void UpdateCountInfo()
    {
        // isThisUIShow gates the update, so money events that arrive while the panel is hidden
        // change nothing until ShowUI.
        if (isThisUIShow)
        {
            _Get<Text>(mTextMoney).text = ((int)GlobalData.I_MoneyCount).ToString();
        }
    }
}
