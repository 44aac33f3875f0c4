/*
 * Drives one tutorial step. Show finds the step's target control and click callback, then moves
 * TutorialPanel's shared click button onto that target. It counts the player's clicks down from
 * NeedClickTime, running the per-type callback from GetAction on each click. When the count
 * reaches zero, isDone is raised either at once or after waitTime through GlobalTimer.
 * TutorialPanel's coroutine calls Show and then polls isDone, so this flag alone ends the step.
 * Speak steps show a talking label instead of the hand, and ShowSuccessful steps hand control to
 * SuccessfulPanel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TutorialInfo : TutorialEntity
{
    /// <summary>
    /// Show sets this false, and it becomes true once the last required click and any wait
    /// complete; TutorialPanel polls it every frame.
    /// </summary>
    public bool isDone;
    private Action clickAction;
    private RectTransform point;

    /// <summary>
    /// Delay between the final click and isDone. It stays 0 unless the ClickMuscle or
    /// ClickAutoTimePanel callback sets it, and those callbacks run before the check in Show's
    /// listener.
    /// </summary>
    private float waitTime;
    /// <summary>
    /// Parsed from the TutorialType string on every access. Enum.Parse is case-sensitive here and
    /// throws ArgumentException if the text names no TutorialCheckType member.
    /// </summary>
    private TutorialCheckType ThisTutorialType { get { return (TutorialCheckType)Enum.Parse(typeof(TutorialCheckType), TutorialType); } }
    /// <summary>
    /// Speak steps are clicked through the label button and every other type through the hand-click
    /// button. Both buttons belong to TutorialPanel and are reused by every step.
    /// </summary>
    private Button ThisClickButton {
        get {

            if (ThisTutorialType == TutorialCheckType.Speak) {
                return TutorialPanel.Instance._Get<Button>(TutorialPanel.Instance.mBtnLabel);
            }
            else
            {
                return TutorialPanel.Instance._Get<Button>(TutorialPanel.Instance.mBtnHandClick);
            }

        }
    }

    private Text TextTip {
        get {
            return TutorialPanel.Instance._Get<Text>(TutorialPanel.Instance.mTextTip);
        }
    }

    /// <summary>
    /// Must run before any click is handled, because the listener uses clickAction and Show
    /// positions the button from point.
    /// </summary>
    public void InitData() {
        point = GetPoint();
        clickAction = GetAction();
    }

    /// <summary>
    /// Returns null for Speak and for any type without a case, so a click then only counts down.
    /// </summary>
    public Action GetAction()
    {
        clickAction = null;
        switch (ThisTutorialType)
        {
            case TutorialCheckType.ClickMuscle:
                clickAction = () => {
                    //等待时间是动画时间,锻炼界面的动画时间
                    waitTime = .5f;
                    StatePanel.Instance.JustShow();
                    BottomPanel.Instance.OnClickMuscle(true);
                    SDKLogManager.SendOnceEvent("FirstClickBodyPanel");
                };
                break;
            case TutorialCheckType.UpMuscle:
                clickAction = () =>
                {
                    MusclePlane.Instance.OnClickLevelUP();
                    SDKLogManager.SendOnceEvent("FirstClickUpBody");
                };
                break;
            case TutorialCheckType.ClickInstrument:
                clickAction = () =>
                {
                    SDKLogManager.SendOnceEvent("FirstClickBody");
                    BottomPanel.Instance.OnClickInstrument(true);
                    BottomPanel.Instance.OnClickMuscle (false);
                };
                break;
            case TutorialCheckType.UpInstrument:
                clickAction = () =>
                {
                    // UpID is used as a 1-based index: UpID 1 targets itemInfos[0], and an UpID of
                    // 0 would index -1 and throw.
                    InstrumentPlane.Instance.itemInfos[UpID-1].OnClickLevelUp();
                    SDKLogManager.SendOnceEvent("FirstClickUpInstrument");
                };
                break;
            case TutorialCheckType.ClickAutoTimePanel:
                clickAction = () => {
                    waitTime = .4f;
                    StatePanel.Instance.OnClickOpenAutoClick();
                };
                break;
            case TutorialCheckType.ClickAutoTime:
                clickAction = () => {
                    AutoClickPanel.Instance.OnClickOpenForFree();
                    SDKLogManager.SendOnceEvent("FirstClickAutoClick");
                };
                break;
            case TutorialCheckType.ClickStartTaskPanel:
                clickAction = () => {
                    StartTaskPanel.Instance.ShowUI();

                };
                break;
            case TutorialCheckType.Speak:        
                break;
            default:
                break;
        }
        return clickAction;
    }

    /// <summary>
    /// Finds the on-screen control the hand should point at. Speak, ShowSuccessful and unlisted
    /// types get null, and so does a target without a RectTransform.
    /// </summary>
    public RectTransform GetPoint()
    {
        Transform point = null;
        switch (ThisTutorialType)
        {
            case TutorialCheckType.ClickMuscle:
                point = BottomPanel.Instance._Get<Toggle>(BottomPanel.Instance.mToggleMuscle).transform;
                break;
            case TutorialCheckType.UpMuscle:
                point = MusclePlane.Instance._Get<Button>(MusclePlane.Instance.mBtnCilck).transform;
                break;
            case TutorialCheckType.ClickInstrument:
                point = BottomPanel.Instance._Get<Toggle>(BottomPanel.Instance.mToggleInstrument).transform;
                break;
            case TutorialCheckType.UpInstrument:
                point = InstrumentPlane.Instance.itemInfos[UpID-1]._Get<Button>(InstrumentPlane.Instance.itemInfos[UpID - 1]._mBtnLevelUp).transform;
                break;
            case TutorialCheckType.ClickAutoTimePanel:
                point = StatePanel.Instance._Get<GameObject>(StatePanel.Instance.mGOClock).transform;
                break;
            case TutorialCheckType.ClickAutoTime:
                point = AutoClickPanel.Instance._Get<Button>(AutoClickPanel.Instance.mBtnOpen).transform;
                break;
            case TutorialCheckType.ClickStartTaskPanel:
                point = StatePanel.Instance._Get<GameObject>(StatePanel.Instance.mGOStartTaskItem).transform;
                break;
            default:
                break;
        }
        if (point == null)
        {
            return null;
        }
        return point.GetComponent<RectTransform>();
    }

    public void Show() {
        InitData();
        isDone = false;
        // Captures the starting count so the tip can show how many clicks have been made.
        int startNumber = NeedClickTime;
        ThisClickButton.gameObject.SetActive(true);
        // The button is shared across steps, so the previous step's listener must be removed or it
        // would also fire on this step's clicks.
        ThisClickButton.onClick.RemoveAllListeners();
        ThisClickButton.onClick.AddListener(
            () => {
                // If NeedClickTime starts at 0 or below, clicks do nothing and isDone stays false.
                if (NeedClickTime > 0)
                {              
                    NeedClickTime--;
                    clickAction?.Invoke();
                    if (NeedClickTime == 0)
                    {
                        if (waitTime <= 0)
                        {
                            isDone = true;
                        }
                        else
                        {
                            GlobalTimer.Instance.AddTimer(waitTime, () => { isDone = true; });
                        }
                        return;
                    }
                    // Progress is startNumber minus the remaining count: with NeedClickTime 3, the
                    // first click leaves 2 and the tip is formatted with 1.
                    TextTip.text = NeedClickTime > 0 ? string.Format(TutorialLabel, startNumber - NeedClickTime) : TutorialLabel;
                }
            }
            );

        TutorialPanel.Instance._Get<GameObject>(TutorialPanel.Instance.mGOMask).SetActive(true);
        if (ThisTutorialType == TutorialCheckType.Speak)
        {
            TutorialPanel.Instance._Get<GameObject>(TutorialPanel.Instance.mGOPlayerSpeak).SetActive(true);       
            TutorialPanel.Instance._Get<GameObject>(TutorialPanel.Instance.mGOTutorialClick).SetActive(false);
            // Speak returns before the positioning at the end, so the label button keeps its own
            // place.
            TutorialPanel.Instance.labelItem.BeginText(TutorialLabel, ThisClickButton);
            TutorialPanel.Instance.m_Hand.gameObject.SetActive(false);
            TextTip.gameObject.SetActive(false);
            return;
        }
        else
        {
            if (ThisTutorialType == TutorialCheckType.ShowSuccessful)
            {
                TutorialPanel.Instance._Get<GameObject>(TutorialPanel.Instance.mGOPlayerSpeak).SetActive(false);
                TutorialPanel.Instance._Get<GameObject>(TutorialPanel.Instance.mGOTutorialClick).SetActive(false);
                Sprite logo = InstrumentPlane.Instance.itemInfos[UpID - 1]._Get<Image>(InstrumentPlane.Instance.itemInfos[UpID - 1]._mImgLogo).sprite;
                // Closing the success panel invokes the shared button's onClick, which runs the
                // listener above and counts down this step.
                SuccessfulPanel.Instance.ShowUI(TutorialLabel, "", logo, () => { ThisClickButton.onClick.Invoke(); });
                return;
            }
            else
            {
                TutorialPanel.Instance._Get<GameObject>(TutorialPanel.Instance.mGOPlayerSpeak).SetActive(false);            
                TutorialPanel.Instance._Get<GameObject>(TutorialPanel.Instance.mGOTutorialClick).SetActive(true);
                TextTip.gameObject.SetActive(true);
                TextTip.text = string.Format(TutorialLabel, 0);
                TutorialPanel.Instance.m_Hand.gameObject.SetActive(true);
                TutorialPanel.Instance.m_Hand.Play(HandAnimationWay == 1 ? "HandDown" : "HandDown");
            }
        }
        // Relies on GetPoint having found a target for this step type. The tutorial button is laid
        // over that control, and the control's effect then comes from clickAction.
        ThisClickButton.transform.position = point.transform.position;
    }
}
