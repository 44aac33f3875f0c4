/*
 * Extends a WorkSkillEntity row with per-player state and cost helpers. The unlock flag and the
 * watched-video count live in PlayerPrefs under keys built from the skill name (plus ID for
 * videos), so they persist across sessions. CanSpend, CostInfo and CostLogo each switch on
 * SpendType cast to WorkSkillSpendType, and an unmatched type gives false, "" and null.
 * currentCostMuscle must be assigned before the muscle branches are read.
 */
using UnityEngine;

public class WorkSkillData : WorkSkillEntity
{
    public NumberInfo currentCostMuscle;

    public bool isThisShow;
    
    public int IsUnLock
    {
        // The key is the name plus "_isUnLock", so a skill named "Run" uses "Run_isUnLock"; 1
        // means learned and the default 0 means locked.
        get { return PlayerPrefs.GetInt($"{this.name}_isUnLock", 0); }
        set { PlayerPrefs.SetInt($"{this.name}_isUnLock", value); }
    }

    public WorkSkillSpendType WorkSkillSpendType
    {
        get { return (WorkSkillSpendType) this.SpendType; }
    }

    public int SeeVideoTime
    {
        // No separator is used, so name "Run" with ID 3 gives the key "Run3SeeVideoTime".
        get { return PlayerPrefs.GetInt(this.name + ID + "SeeVideoTime", 0); }
        set { PlayerPrefs.SetInt(this.name + ID + "SeeVideoTime", value); }
    }

    public bool CanSpend
    {
        get
        {
            bool canSpend = false;
            switch (WorkSkillSpendType)
            {
                case WorkSkillSpendType.CostMoney:
                    if (GlobalData.I_MoneyCount >= CostMoney)
                    {
                        canSpend = true;
                    }

                    break;
                case WorkSkillSpendType.CostMuscle:
                    // This compares through NumberInfo's >= operator against the cost parsed at
                    // creation.
                    if (GlobalData.N_MuscleCount >= currentCostMuscle)
                    {
                        canSpend = true;
                    }

                    break;
                case WorkSkillSpendType.CostVideo:
                    // Affordable once the watch count reaches CostVideo: with a cost of 3, two
                    // watches give false and three give true.
                    if (SeeVideoTime >= CostVideo)
                    {
                        canSpend = true;
                    }

                    break;
                default:
                    break;
            }

            return canSpend;
        }
    }

    public string CostInfo
    {
        get
        {
            string info = "";
            switch (WorkSkillSpendType)
            {
                case WorkSkillSpendType.CostMoney:
                    info = this.CostMoney.ToString();
                    break;
                case WorkSkillSpendType.CostMuscle:
                    info = currentCostMuscle.showInfo;
                    break;
                case WorkSkillSpendType.CostVideo:
                    // Video costs show a fixed text label instead of a number.
                    info = "免费";
                    break;
                default:
                    break;
            }

            return info;
        }
    }

    public Sprite CostLogo
    {
        get
        {
            Sprite logo = null;
            switch (WorkSkillSpendType)
            {
                case WorkSkillSpendType.CostMoney:
                    logo = CollectEffectPanel.Instance.moneySprite;
                    break;
                case WorkSkillSpendType.CostMuscle:
                    logo = CollectEffectPanel.Instance.healthSprite;
                    break;
                case WorkSkillSpendType.CostVideo:
                    // Video costs have no logo; the resulting null makes WorkSkillInfo hide its
                    // cost image.
                    break;
                default:
                    break;
            }

            return logo;
        }
    }
}
