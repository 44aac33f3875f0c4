/*
 * Adds clothing-set unlock state on top of ShopEntity. Progress toward costValue comes from ads
 * watched, money held or login days. A claimed flag goes with it, and the ad count and claim are
 * stored in PlayerPrefs under name, ID and a suffix.
 */
using UnityEngine;
using Newtonsoft.Json;

public class ShopInfo : ShopEntity
{
    public ShopItemQuestType shopItemQuestType
    {
        get { return (ShopItemQuestType)costType; }
    }

    public int SeeAdTimes
    {
        get { return PlayerPrefs.GetInt(name + ID + "SeeAdTimes", 0); }
        set { PlayerPrefs.SetInt(name + ID + "SeeAdTimes", value); }
    }

    public int CurrentProcess//当前解锁进度
    {
        get
        {
            switch (shopItemQuestType)
            {
                case ShopItemQuestType.SeeAD:
                    // Progress is capped at costValue: with a cost of 5 and 7 ads watched, it
                    // reports 5.
                    return SeeAdTimes >= costValue ? costValue : SeeAdTimes;
                case ShopItemQuestType.CostMoney:
                    return GlobalData.I_MoneyCount >= costValue ? costValue : (int)GlobalData.I_MoneyCount;
                case ShopItemQuestType.LoginDay:
                    return GlobalData.passLoginDayFromFirst >= costValue ? costValue : GlobalData.passLoginDayFromFirst;
            }
            // Returns -1 for any other cost type, which keeps IsFinish false for a non-negative
            // cost.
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
        get { return PlayerPrefs.GetInt(name + ID + "IsGetReward", 0) == 1; }
        set
        {
            // Money is deducted only on the first change from unclaimed to claimed, and only for
            // money items; later writes just store the flag.
            if (!IsGetReward)
            {
                if (value)
                {
                    if (shopItemQuestType == ShopItemQuestType.CostMoney)
                    {
                        GlobalData.I_MoneyCount -= costValue;
                    }
                }
            }
            PlayerPrefs.SetInt(name + ID + "IsGetReward", value ? 1 : 0);
        }
    }
}

public enum ShopItemQuestType
{
    SeeAD,
    CostMoney,
    LoginDay,
}
