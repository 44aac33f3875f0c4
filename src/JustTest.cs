/*
 * Debug controls wired to UI buttons: grant money or muscle, toggle an auto-click label, turn ads
 * off, switch player animations, simulate a day change and vibrate the device. TestState makes
 * ad-gated rewards in JianZhiUIInfo fire without an ad. The day broadcasts trigger the same resets
 * that InstrumentManager and JianZhiPanel perform at a real day change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class JustTest : MonoBehaviour
{
    public Text clickAuto;
    private bool isOn;

    public Image image;
    public DG.Tweening.LoopType loopType;
    public int times;
    public string showInfo;
    NumberInfo ints;

    List<string> allNumbers;
    NumberInfo info;
    NumberInfo info2;
    private void Start()
    {

    }

    public void OnClickTestAddMoney(int value)
    {
        GlobalData.I_MoneyCount += value;
    }
    public void OnClickTestAddHealth(string value)
    {
        // The string is parsed by GameTool.GetNumberInfoByString, the same parser used for table
        // cost strings.
        GlobalData.N_MuscleCount += GameTool.GetNumberInfoByString(value);
    }
    public void OnClickOpenAuto()
    {
        if (isOn)
        {
            isOn = false;
            clickAuto.text = "打开自动点击";
            StopCoroutine("AutoClick");
        }
        else
        {
            isOn = true;
            clickAuto.text = "关闭自动点击";
        }
    }

    public void OnClickNotAD()
    {
        // Saved in PlayerPrefs, so ads stay skipped across sessions until the key changes.
        PlayerPrefs.SetInt("TestState", 1);
        MonoSingleton<TipPanel>.Instance.ShowUITip("已关闭所有广告",TipType.MessageTip);
    }

    public void OnClickSwitchAnimation()
    {
        PlayerSpineConfig.Instance.ChangeToPose();
    }

    public void OnClickSwitchBig()
    {
        PlayerSpineConfig.Instance.ChangeToHardAction(2.0f);
    }

    public void OnClickSwitchNormal()
    {
        PlayerSpineConfig.Instance.ChangeToLittleAction(1.0f);
    }

    public void OnClickGoToNextDay()
    {
        EventManager.OnPassAtLastOneDay.BroadCastEvent();
        EventManager.OnPassOneDayTimesUpdate.BroadCastEvent();
        MonoSingleton<TipPanel>.Instance.ShowUITip("重置今天为第二天成功",TipType.MessageTip);
    }
    public void OnClickZhengDong()
    {
        Debug.Log("震动一下");
        Handheld.Vibrate();
        Debug.Log("震动一下 Over");
    }






    void Gets()
    {

    }

    public float jianGe = 0.3f;

    public string value1 = "125a";
    public string value2 = "125a";

    public string result1 = "";
    public string result2 = "";
}
