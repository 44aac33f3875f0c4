/*
 * Loads every WorkSkillEntity at Awake into workSkillDataDic, keyed by ID, wrapping each as a
 * WorkSkillData with its muscle cost parsed. SpendWorkSkillValue deducts money or muscle from
 * GlobalData. LearnSkill applies a buff to one instrument or to the global total, may schedule a
 * random money reward, and rebuilds the list panel if it exists. CheckRedPoint runs on every
 * muscle or money change and sets the bottom-panel red point when any shown, locked skill is
 * affordable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class WorkSkillManager : MonoBehaviour
{
    public static WorkSkillManager Instance { get; set; }

    public List<WorkSkillEntity> workSkillInfoList;

    public string LogoPath => "Image/Logo/Instrument/";

    public Dictionary<int, WorkSkillData> workSkillDataDic = new Dictionary<int, WorkSkillData>();

    private void Awake()
    {
        Instance = this;
        EventManager.OnMuscleValueChange.AddEventHandler(CheckRedPoint);
        EventManager.OnMoneyValueChange.AddEventHandler(CheckRedPoint);
        workSkillInfoList = WorkSkillDBModel.Instance.GetList();
        for (int i = 0; i < workSkillInfoList.Count; i++)
        {
            // Add throws on a duplicate ID.
            workSkillDataDic.Add(workSkillInfoList[i].ID, CreateWorkSkillData(workSkillInfoList[i]));
        }
    }

    private WorkSkillData CreateWorkSkillData(WorkSkillEntity data)
    {
        var workSkillData = GameTool.AutoCopy<WorkSkillEntity, WorkSkillData>(data);
        workSkillData.currentCostMuscle = GameTool.GetNumberInfoByString(workSkillData.costMuscle);
        return workSkillData;
    }

    public void SpendWorkSkillValue(WorkSkillData data)
    {
        // The affordability check repeats here; video costs deduct nothing.
        if (!data.CanSpend)
        {
            return;
        }

        switch (data.WorkSkillSpendType)
        {
            case WorkSkillSpendType.CostMoney:
                GlobalData.I_MoneyCount -= data.CostMoney;
                break;
            case WorkSkillSpendType.CostMuscle:
                GlobalData.N_MuscleCount -= data.currentCostMuscle;
                break;
            case WorkSkillSpendType.CostVideo:
                break;
        }
    }


    public void LearnSkill(int upInstrumentID, int buffType, float buffValue)
    {
        if (upInstrumentID > 0)
        {
            var instrumentData = InstrumentManager.Instance.GetInstrumentData(upInstrumentID);
            if (buffType == 1)
            {
                // The muscle gain is raised at once only if the instrument is owned and the level
                // requirement is met: equipintadd 10 with buffValue 1.5 adds 5. BuffValue is
                // multiplied in either case.
                if (GlobalData.I_MuscleLevel >= instrumentData.equipneedlv && instrumentData.Level >= 1)
                {
                    GlobalData.N_AddMuscleCount += instrumentData.equipintadd * (buffValue - 1);
                }

                instrumentData.BuffValue *= buffValue;
            }
            else if (buffType == 2)
            {
                // A discount of 0.2 multiplies CostLessValue by 0.8.
                instrumentData.CostLessValue *= 1 - buffValue;
            }
        }
        else if (upInstrumentID == 0)
        {
            // ID 0 adds buffValue to the global total. A negative ID logs an error and returns
            // before any reward roll.
            GlobalData.I_AddMuscleTotalUpValue += buffValue;
        }
        else
        {
            Debug.LogError("错误的强化id:" + upInstrumentID);
            return;
        }

        // With possibleGetMoney 0.3 this passes when Random.value exceeds 0.7, about 30% of the
        // time; the reward is added after a 0.5 s timer.
        if (Random.value > (1 - GlobalData.possibleGetMoney))
        {
            GlobalTimer.Instance.AddTimer(0.5f, () =>
            {
                var val = Random.Range(GlobalData.rewardValue1, GlobalData.rewardValue2);
                GlobalData.I_JiLeiMoneyCount += val;
            });
        }

        if (WorkSkillPlane.Instance != null)
        {
            WorkSkillPlane.Instance.CreateWorkSkillList();
        }
    }


    public void CheckRedPoint()
    {
        bool canLearn = false;
        foreach (var workSkillData in workSkillDataDic.Values)
        {
            // Only rows currently on screen count. The loop stops at the first match, and the
            // panel's buttons are refreshed only when a match is found.
            if (workSkillData.isThisShow && workSkillData.IsUnLock == 0 && workSkillData.CanSpend)
            {
                canLearn = true;
                if (WorkSkillPlane.Instance && WorkSkillPlane.Instance.isThisUIShow)
                {
                    WorkSkillPlane.Instance.UpdateAllState();
                }

                break;
            }
        }

        BottomPanel.Instance.RedPointWorkSkill(canLearn);
    }
}
