/*
 * Fan mail: a letter for each FanMailDBModel row, made from the mGOItem template (a Button with a
 * Text) under mGOParent. Tapping an unclaimed letter claims it once: its buff is learned as a work
 * skill buff (upInstrument, buffType, upValue) and the claim is saved.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EmailPanel : UIBase<EmailPanel>
{
    private readonly string mGOItem = "mGOItem";
    private readonly string mGOParent = "mGOParent";
    private readonly Dictionary<FanMailEntity, GameObject> letters = new Dictionary<FanMailEntity, GameObject>();

    private void Awake()
    {
        BindUI();
    }

    void Start()
    {
        _Get(mGOItem).SetActive(false);
        foreach (FanMailEntity mail in FanMailDBModel.Instance.GetList())
        {
            GameObject item = Instantiate(_Get(mGOItem), _Get(mGOParent).transform);
            item.name = "Mail" + mail.ID;
            item.SetActive(true);
            item.GetComponent<Button>().onClick.AddListener(() => OnClickMail(mail));
            letters.Add(mail, item);
        }
        UpdateUI();
    }

    public override void ShowUI()
    {
        base.ShowUI();
        UpdateUI();
    }

    private bool IsGet(FanMailEntity mail)
    {
        return PlayerPrefs.GetInt("FanMail_" + mail.ID + "_IsGet", 0) == 1;
    }

    private void UpdateUI()
    {
        foreach (KeyValuePair<FanMailEntity, GameObject> letter in letters)
        {
            letter.Value.GetComponentInChildren<Text>(true).text = letter.Key.name + "\n" + letter.Key.beizhu + (IsGet(letter.Key) ? "\n已领取" : "");
            letter.Value.GetComponent<Button>().interactable = !IsGet(letter.Key);
        }
    }

    private void OnClickMail(FanMailEntity mail)
    {
        if (IsGet(mail))
        {
            return;
        }
        PlayerPrefs.SetInt("FanMail_" + mail.ID + "_IsGet", 1);
        SDKLogManager.SendOnceEvent("FirstClickemail");
        WorkSkillManager.Instance.LearnSkill(mail.upInstrument, mail.buffType, mail.upValue);
        MonoSingleton<TipPanel>.Instance.ShowUITip("领取成功:" + mail.name, TipType.MessageTip);
        UpdateUI();
    }

    void OnClickClose()
    {
        HideUI();
    }
}
