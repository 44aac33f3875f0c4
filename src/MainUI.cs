/*
 * Main-screen buttons open the various panels. Two event subscriptions made in Awake keep a
 * red-point badge and a floating "+money" popup in step with game state. UI elements are fetched
 * by the string keys below through _Get, so BindUI must run before any of them is used.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MainUI : UIBase<MainUI>
{ 

    public static MainUI Instance { get; set; }
    readonly string mGORedPoint_SportMan = "mGORedPoint_SportMan";
    readonly string mGORedPoint_TargetSize = "mGORedPoint_TargetSize";
    readonly string mGOPao = "mGOPao";
    readonly string mTextCount = "mTextCount";
    void Awake()
    {
        Instance = this;
        BindUI();
        EventManager.OnTargetSizeRedPoint.AddEventHandler(state =>
        {
            _Get<GameObject>(mGORedPoint_TargetSize).SetActive(state);
        });
        // Negative amounts are ignored. Otherwise the popup's alpha is zeroed before its animation
        // restarts, so each change replays it from a hidden start. The label then shows the
        // amount, e.g. 30 gives "+30".
        EventManager.OnJiLeiMoneyCountValueChange.AddEventHandler(money =>
        {
            if (money < 0)
                return;
            _Get<GameObject>(mGOPao).GetComponent<CanvasGroup>().alpha = 0;
            _Get<GameObject>(mGOPao).GetComponent<Animation>().Play();
            _Get<Text>(mTextCount).text = "+" + money.ToString();
        });
    }
    void InHelfAction()
    {
        PlayerSpineConfig.Instance.ChangeToHardAction(1.0f);
    }


    public void OnClickEmail()
    {
        EmailPanel.Instance.ShowUI();
    }
   public void OnClickSport()
    {
        MonoSingleton<SportManPanel>.Instance.ShowUI();
    }
    public void OnClickPlayAD()
    {
        SceneManager.LoadScene("ADExample");
    }
    public void OnClickShop()
    {
        MonoSingleton<ShopPanel>.Instance.ShowUI();
    }
    
    public void OnClickGameTarget()
    {
        TargetPanel.Instance.ShowUI();
    }

    public void OnClickDeleteAll()
    {
        Debug.Log("OnClickDeleteAll");
        // Wipes every saved PlayerPrefs key, progress included, then quits so the next launch
        // starts fresh.
        PlayerPrefs.DeleteAll();
        Application.Quit();
    }

    public void OnClickLoadExcel()
    {
        Debug.Log("OnClickLoadExcel");
    }
    public void OnClickPig()
    {
        MuscleNextDayPanel.Instance.ShowUI();
    }
    public void OnClickSetting()
    {
        SettingPanel.Instance.ShowUI();
    }
    public void RedPointSportManUpdate(bool state)
    {
        _Get<GameObject>(mGORedPoint_SportMan).SetActive(state);
    }
   
}
