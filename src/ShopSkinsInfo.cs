/*
 * Adds skin unlock state on top of ShopEntity. Progress comes from peak muscle, money held or
 * unlocked drop items. A claimed flag is stored in PlayerPrefs under name, ID and IsGetReward, and
 * claiming a money item charges it once.
 */
using UnityEngine;
using Newtonsoft.Json;

public class ShopSkinsInfo : ShopEntity
{
    public ShopSkinQuestType shopSkinQuestType
    {
        get { return (ShopSkinQuestType)costType; }
    }

    public int CurrentProcess//当前解锁进度
    {
        get
        {
            switch (shopSkinQuestType)
            {
                case ShopSkinQuestType.MaxMuscle:
                    return GlobalData.I_MaxMuscleCount >= costValue ? costValue : (int)GlobalData.I_MaxMuscleCount;
                case ShopSkinQuestType.CostMoney:
                    return GlobalData.I_MoneyCount >= costValue ? costValue : (int)GlobalData.I_MoneyCount;
                case ShopSkinQuestType.HasDrop:
                    // Unlike the other cases, this count is not capped at costValue.
                    return GlobalData.I_UnlockDropItem;
            }
            return -1;
        }
    }

    public bool IsFinish
    {
        get
        {
            if (CurrentProcess >= costValue && !IsGetReward)
                return true;
            return false;
        }
    }

    public bool IsGetReward
    {
        get { return PlayerPrefs.GetInt(name + ID + "IsGetReward", 0) != 0; }
        set
        {
            // Sends the one-time FirstBuySkin event only while the stored flag still reads
            // unclaimed, before the money is taken.
            if (IsFinish && value && !IsGetReward)
                SDKLogManager.SendOnceEvent("FirstBuySkin");
            // As in ShopInfo, money is taken only when an unclaimed money item is first claimed.
            if (!IsGetReward)
            {
                if (value)
                {
                    if (shopSkinQuestType == ShopSkinQuestType.CostMoney)
                    {
                        GlobalData.I_MoneyCount -= costValue;
                    }
                }
            }
            PlayerPrefs.SetInt(name + ID + "IsGetReward", value ? 1 : 0);
        }
    }
}

public enum ShopSkinQuestType
{
    MaxMuscle,
    CostMoney,
    HasDrop,
}
