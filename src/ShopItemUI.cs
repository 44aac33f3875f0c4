/*
 * Shows one clothing-set entry in the shop and handles its clicks. InitData binds the UI, fills
 * the fixed texts and subscribes UpdateUI to OnUpdateShopItemUI. UpdateUI then shows the cost or
 * progress and, once the set is claimed, whether all of it is worn. A click wears a claimed set,
 * claims a finished one by unlocking each clothing id, or otherwise shows a tip. The video button
 * adds one ad view through the reward callback, and the set's clothing ids come from data.item
 * split on '|'.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShopItemUI : UIBaseChild
{
    readonly string _mTextName = "_mTextName";
    readonly string _mImgSprite = "_mImgSprite";
    readonly string _mImgBar = "_mImgBar";
    readonly string _mTextProcess = "_mTextProcess";
    readonly string _mTextDes = "_mTextDes";
    readonly string _mTextInfo = "_mTextInfo";
    readonly string _mGOBar = "_mGOBar";
    readonly string _mTextLabel = "_mTextLabel";
    readonly string _mBtnVideo = "_mBtnVideo";

    private ShopInfo data;
    private ShopItemQuestType shopItemQuestType;

    public bool IsAllWear
    {
        get
        {
            bool allWorn = true;
            // True only when every listed piece is worn. When ClothesManager.Instance is absent,
            // no piece is checked and the result stays true.
            string[] items = data.item.Split('|');
            for (int i = 0; i < items.Length; i++)
            {
                if (ClothesManager.Instance && !ClothesManager.Instance.GetClothesData(int.Parse(items[i])).IsWear)
                {
                    allWorn = false;
                    break;
                }
            }
            return allWorn;
        }
    }

    /// <summary>
    /// Each call adds another UpdateUI handler, so call it only once per item.
    /// </summary>
    public void InitData(ShopInfo data)
    {
        BindUI();
        this.data = data;
        shopItemQuestType = (ShopItemQuestType)data.costType;
        this._Get<Text>(_mTextName).text = data.name;
        this._Get<Text>(_mTextDes).text = data.des;
        this._Get<Image>(_mImgSprite).sprite = Resources.Load<Sprite>(MonoSingleton<ShopPanel>.Instance.imagePath + data.image);

        string infoFormat = "";
        switch (shopItemQuestType)
        {
            case ShopItemQuestType.SeeAD:
                infoFormat = "观看广告{0}次即可解锁";
                break;
            case ShopItemQuestType.CostMoney:
                infoFormat = "花费钞票{0}即可解锁";
                break;
            case ShopItemQuestType.LoginDay:
                infoFormat = "再登录{0}天即可解锁";
                break;
        }
        // {0} takes costValue; a cost type outside the three cases leaves the text empty.
        this._Get<Text>(_mTextInfo).text = string.Format(infoFormat, data.costValue);

        EventManager.OnUpdateShopItemUI.AddEventHandler(UpdateUI);
    }



    public void UpdateUI()
    {
        if (shopItemQuestType == ShopItemQuestType.CostMoney)
        {
            this._Get<GameObject>(_mGOBar).SetActive(false);
            this._Get<Text>(_mTextLabel).text = (data.costValue).ToString() + "钞票";
        }
        else
        {
            // The video button shows only for ad items that are neither finished nor claimed.
            if (shopItemQuestType == ShopItemQuestType.SeeAD)
                this._Get<Button>(_mBtnVideo).gameObject.SetActive((!data.IsFinish && !data.IsGetReward));
            this._Get<Text>(_mTextProcess).text = data.CurrentProcess + "/" + data.costValue;
            // Example: 3 of 5 ads shows 3/5 and a fill of 0.6.
            this._Get<Image>(_mImgBar).fillAmount = data.CurrentProcess * (1f / data.costValue);
            this._Get<GameObject>(_mGOBar).SetActive(true);
            this._Get<Text>(_mTextLabel).text = "解锁";
        }
        if (data.IsGetReward)
        {
            // For a claimed item the label shows the worn state instead, whatever the cost type.
            this._Get<Text>(_mTextLabel).text = IsAllWear ? "已穿戴" : "可穿戴";
        }
    }
    private void OnClickThisItem()
    {
        if (data.IsGetReward)
        {
            string[] items = data.item.Split('|');
            for (int i = 0; i < items.Length; i++)
            {
                if (!ClothesManager.Instance.GetClothesData(int.Parse(items[i])).IsWear)
                {
                    ClothesManager.Instance.WearThisClothes(ClothesManager.Instance.GetClothesData(int.Parse(items[i])));
                }
            }
            // Refreshes this item first, then broadcasts so the other items update their worn
            // labels.
            UpdateUI();
            EventManager.OnUpdateShopItemUI.BroadCastEvent();
            return;
        }
        if (data.IsFinish)
        {
            // The literal equals UMengEventKey.FirstBuyClothes.
            SDKLogManager.SendOnceEvent("FirstBuyClothes");
            // Setting IsGetReward also deducts the cost for money items. It must come before
            // UpdateUI so the label switches to the worn state.
            data.IsGetReward = true;
            UpdateUI();
            SuccessfulPanel.Instance.ShowUI("获得套装", data.name, this._Get<Image>(_mImgSprite).sprite);
            string[] items = data.item.Split('|');
            for (int i = 0; i < items.Length; i++)
            {
                if (!ClothesManager.Instance.UnLockClothes(ClothesManager.Instance.GetClothesData(int.Parse(items[i])), false))
                {
                    Debug.Log("解锁失败了??");
                }
            }
            EventManager.OnClothesStateChange.BroadCastEvent();
        }
        else
        {
            MonoSingleton<TipPanel>.Instance.ShowUITip("未满足条件", TipType.MessageTip);
        }
    }

    public void OnClickVideo()
    {
        // Clearing first leaves only this item's callback, so a single ad reward counts for this
        // item alone.
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete = null;
        MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete += () =>
        {
            data.SeeAdTimes++;
            UpdateUI();
            MonoSingleton<TipPanel>.Instance.ShowUITip("成功，视频次数+1", TipType.MessageTip);
        };
        // In the editor, or with the TestState pref set to 1, the reward is granted at once
        // without an ad.
        if (Application.isEditor || PlayerPrefs.GetInt("TestState", 0) == 1)
        {
            MonoSingleton<VideoAdController>.Instance.onRewardVideoComplete?.Invoke();
            return;
        }
        MonoSingleton<VideoAdController>.Instance.ShowRewardAd("点击商城套装视频");
    }
}
