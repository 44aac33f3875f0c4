/*
 * Panel that holds the one-off muscle purchase rows and the levelable upgrade rows. In Start it
 * hands them consecutive entries from the gym assistant table. It also keeps the main menu's red
 * dot in sync, lighting it while any upgrade row's level is within the unlocked scene count. The
 * dot is rechecked whenever that count changes. A pointing hand hint can be flashed for three
 * seconds when a purchase fails for lack of money.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SportManPanel : UIBase<SportManPanel>
{
    private readonly string mGOMask = "mGOMask";
    private readonly string mGOContent = "mGOContent";
    private readonly string mTextTitleTip = "mTextTitleTip";
    private readonly string mGOHand = "mGOHand";

    public SportManSingle[] sportManSingles;
    public SportManLevelUp[] sportManLevel;

    private List<GymassistantEntity> dataList;
    private void Awake()
    {
        // Registers this object as the shared instance, which the child rows use to call
        // ClickShowHand.
        MonoSingleton<SportManPanel>.Instance = this;
        BindUI();
        EventManager.OnUnLockSceneNumberValueChange.AddEventHandler(CheckRedPoint);
    }

    void Start()
    {
        InitUI();
    }

    public override void ShowUI()
    {
        base.ShowUI();
        UpdateUI();
        for (int i = 0; i < sportManSingles.Length; i++)
        {
            sportManSingles[i].UpdateUI();
        }
        for (int i = 0; i < sportManLevel.Length; i++)
        {
            sportManLevel[i].UpdateUI();
        }
    }
    private void InitUI()
    {
        // The table needs at least 3 + sportManLevel.Length entries, or the loops below index past
        // its end.
        dataList = GymassistantDBModel.Instance.GetList();

        for (int i = 0; i < sportManSingles.Length; i++)
        {
            sportManSingles[i].InitData(dataList[i]);
        }
        for (int i = 0; i < sportManLevel.Length; i++)
        {
            // Upgrade rows start at entry 3, after the one-off rows. This lines up only while
            // there are three one-off rows.
            sportManLevel[i].InitData(dataList[i + 3]);
        }
        CheckRedPoint();
    }

    private void UpdateUI()
    {
        _Get<Text>(mTextTitleTip).text = "当前最大升级次数:" + GlobalData.I_UnLockScreenNumber.ToString();
    }
    public void CheckRedPoint()
    {
        bool needShowRedPoint = false;
        // Stops at the first upgrade row that is allowed to level up; one is enough to show the
        // dot.
        for (int i = 0; i < sportManLevel.Length; i++)
        {
            if (GlobalData.I_UnLockScreenNumber >= sportManLevel[i].Level)
            {
                needShowRedPoint = true;
                break;
            }
        }
        MainUI.Instance.RedPointSportManUpdate(needShowRedPoint);
    }

    public void OnClickHelp()
    {
        MonoSingleton<JianZhiPanel>.Instance.ShowUI();
    }

    public void ClickShowHand()
    {
        // Cancelling the pending hide first means repeated clicks restart the three-second timer
        // instead of hiding early.
        CancelInvoke("HideHand");
        ShowHand();
        Invoke("HideHand", 3f);
    }

    private void ShowHand()
    {
        _Get<GameObject>(mGOHand).SetActive(true);
        _Get<GameObject>(mGOHand).GetComponent<Animation>().Play();
    }

    private void HideHand()
    {
        _Get<GameObject>(mGOHand).SetActive(false);
    }

}
