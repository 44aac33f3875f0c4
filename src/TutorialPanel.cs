/*
 * Runs the first-launch tutorial when GlobalData.CanShowTuTorial is set. Start hides the objects
 * in hideObj, shows the intro animation and copies each TutorialDBModel entry into a TutorialInfo.
 * The start and confirm handlers move through the intro and body-part selection. Confirming starts
 * TutorialAtor, which plays the steps in list order and waits on each step's isDone. At the end it
 * saves the IS_SHOW_TUTORIAL flag, restores hideObj and destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : UIBase<TutorialPanel>
{
    public Animation m_Hand;//教程手动画组建
    public LabelShowTool labelItem;

    public List<TutorialInfo> tutorialInfoList;
    public Toggle[] toggles;
    public GameObject [] hideObj;

    readonly string mGOContent = "mGOContent";
    readonly string mGOAnimationTutorial = "mGOAnimationTutorial";
    readonly string mGOHandTutorial = "mGOHandTutorial";

    readonly string mGOBtn = "mGOBtn";
    public readonly string mGOMask = "mGOMask";
    readonly string mGOFirstPanel = "mGOFirstPanel";

    public readonly string mGOTutorialClick = "mGOTutorialClick";
    public readonly string mGOPlayerSpeak = "mGOPlayerSpeak";
    public readonly string mBtnHandClick = "mBtnHandClick";
    public readonly string mBtnLabel = "mBtnLabel";
    public readonly string mTextTip = "mTextTip";

    private TutorialPanel()
    {
        isShowUIEffect = false;
    }

    void Awake()
    {
        // Instance is set here, before Start, because TutorialInfo reaches this panel's widgets
        // through it.
        Instance = this;
        BindUI();
    }
    void Start()
    {
        if (GlobalData.CanShowTuTorial)
        {
            //开始页面统计
            SDKLogManager.Instance.BeginPage("教程页");
            ShowUI();

            for (int i = 0; i < hideObj.Length; i++)
            {
                hideObj[i].SetActive(false);
            }

            SDKLogManager.SendOnceEvent("FinishStartComic");
            _Get<GameObject>( mGOAnimationTutorial).SetActive(true);
            _Get<GameObject>(mGOTutorialClick).SetActive(false);
            _Get<GameObject>(mGOHandTutorial).SetActive(false);
            tutorialInfoList = new List<TutorialInfo>();
            var tuTorialList = TutorialDBModel.Instance.GetList();
            for (int i = 0; i < tuTorialList.Count; i++)
            {
                // The database list order is the order in which the steps run.
                var info = GameTool.AutoCopy<TutorialEntity, TutorialInfo>(tuTorialList[i]);
                tutorialInfoList.Add(info);
            }          
        }
    }

    private void OnClickStart() {
        SDKLogManager.SendOnceEvent("ClickStartComic");

        _Get<GameObject>(mGOAnimationTutorial).SetActive(false);
        _Get<GameObject>(mGOHandTutorial).SetActive(true);
        _Get<GameObject>(mGOFirstPanel).SetActive(true);
        _Get<GameObject>(mGOTutorialClick).SetActive(false);
    }

    private void OnClickConfirm() {

        // Confirmation is blocked until the selection count reaches
        // GlobalData.i_MaxCanSelectBodyPart.
        if (MusclePlane.Instance.i_CurrentSelectBodyPart < GlobalData.i_MaxCanSelectBodyPart)
        {
            TipPanel.Instance.ShowUITip("至少选择三个部位锻炼", TipType.MessageTip);
            return;
        }

        MusclePlane.Instance.i_CurrentSelectBodyPart = 0;
        if (MusclePlane.Instance)
        {
            // Copies the tutorial's toggle choices onto MusclePlane's items by index, so toggles
            // needs at least as many entries as bodyAddItems.
            for (int i = 0; i < MusclePlane.Instance.bodyAddItems.Length; i++)
            {
                if (toggles[i].isOn) {
                    MusclePlane.Instance.bodyAddItems[i].toggle.isOn = true;
                }
            }
        }
 
            _Get<GameObject>(mGOFirstPanel).SetActive(false);
        _Get<GameObject>(mGOTutorialClick).SetActive(true);
        SDKLogManager.SendOnceEvent("FirstSelectBody");
        StartCoroutine(TutorialAtor());
    }

    IEnumerator TutorialAtor() {
        for (int i = 0; i < tutorialInfoList.Count; i++)
        {
            tutorialInfoList[i].Show();
            yield return new WaitUntil(() => tutorialInfoList[i].isDone == true);
            // One extra frame passes before the next step's Show.
            yield return null;
        }
        //教程结束
        PlayerPrefs.SetInt("IS_SHOW_TUTORIAL", 1);
        HideUI();
        Debug.Log("教程完成，结束");
        SDKLogManager.Instance.EndPage("教程页");
        SDKLogManager.SendOnceEvent("FinishTutorial");

        // The objects hidden in Start are brought back before the panel removes itself.
        for (int i = 0; i < hideObj.Length; i++)
        {
            hideObj[i].SetActive(true);
        }
        Destroy(gameObject);
    }
}
