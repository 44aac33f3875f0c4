/*
 * Drives one body-part toggle in the training list. The shared counter
 * MusclePlane.i_CurrentSelectBodyPart limits selection to three parts at once. Each toggle's state
 * is saved in PlayerPrefs under its GameObject name plus "isOn". When a part's size changes, the
 * event handler redraws that part's length label from GlobalData.sizeCM_Dic.
 */
using UnityEngine;
using UnityEngine.UI;

public class BodyAddItem : UIBaseChild
{
    public string m_thisTagetName;
    [HideInInspector]
    public Toggle toggle;
    public readonly string _mGOHidePart = "_mGOHidePart";
    public readonly string _mGOShowPart = "_mGOShowPart";
    public readonly string _mTextLength = "_mTextLength";


    void Awake()
    {
        base.BindUI();
        toggle = GetComponent<Toggle>();
        // The listener is added before the saved state is restored. A restored on state therefore
        // passes through SwitchThis and counts toward the three-part limit.
        toggle.onValueChanged.AddListener(SwitchThis);
        this._Get<GameObject>(_mGOShowPart).gameObject.SetActive(false);
        if (PlayerPrefs.GetInt(gameObject.name + "isOn", 0) == 1)
        {
            toggle.isOn = true;
        }
        else
        {
            toggle.isOn = false;
        }
        UpdateLengthValue(m_thisTagetName);
    }

    void OnEnable()
    {
        EventManager.OnCurrentCMShowValueChange.AddEventHandler(UpdateLengthValue);
    }

    private void UpdateLengthValue(string _name)
    {
        // Only the item whose m_thisTagetName matches the event name updates, and the dictionary
        // must contain that name. A value of 12, for example, is shown as "12cm".
        if (m_thisTagetName.Equals(_name)&& GlobalData.sizeCM_Dic != null)
        {
            if (this._Get<Text>(_mTextLength))
            {
                this._Get<Text>(_mTextLength).text = GlobalData.sizeCM_Dic[m_thisTagetName].CurrentCMShowValue + "cm";
            }
        }
    }

    public void SwitchThis(bool isOn)
    {
        if (isOn)
        {

            // The check happens before the increment, so counts of 0, 1 and 2 let a part in, and
            // the counter tops out at 3.
            if (MonoSingleton<MusclePlane>.Instance.i_CurrentSelectBodyPart < GlobalData.i_MaxCanSelectBodyPart)
            {
                toggle.isOn = true;
                this._Get<GameObject>(_mGOShowPart).SetActive(true);
                MonoSingleton<MusclePlane>.Instance.i_CurrentSelectBodyPart++;
                if (transform.Find("_PartTunShow"))
                {
                    transform.Find("_PartTunShow").gameObject.SetActive(true);
                }
            }
            else
            {
                // Turning the toggle off here fires SwitchThis(false) right away, which saves the
                // off state, hides the part and lowers the counter. The increment that follows
                // restores it, so with three parts selected the counter goes from 3 to 2 and back
                // to 3.
                toggle.isOn = false;
                MonoSingleton<MusclePlane>.Instance.i_CurrentSelectBodyPart++;
                MonoSingleton<TipPanel>.Instance.ShowUITip("最多同时只能锻炼" + GlobalData.i_MaxCanSelectBodyPart + "个部位", TipType.MessageTip);
                return;
            }
            PlayerPrefs.SetInt(gameObject.name + "isOn", 1);
        }
        else
        {
            toggle.isOn = false;
            PlayerPrefs.SetInt(gameObject.name + "isOn", 0);
            MonoSingleton<MusclePlane>.Instance.i_CurrentSelectBodyPart--;
            this._Get<GameObject>(_mGOShowPart).SetActive(false);
            if (transform.Find("_PartTunShow"))
            {
                transform.Find("_PartTunShow").gameObject.SetActive(false);
            }
        }
    }

    private void OnDisable()
    {
        EventManager.OnCurrentCMShowValueChange.RemoveEventHandler(UpdateLengthValue);
    }
}
