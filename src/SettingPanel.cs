/*
 * Toggles background music and sound effects. Each flag is loaded from PlayerPrefs in Awake,
 * applied to its button icon and to AudioManager, and saved as 1 or 0 after every click. Both
 * buttons share the same show and hide sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPanel : UIBase<SettingPanel>
{
    public static SettingPanel Instance { get; set; }

    #region UI
    private readonly string mGOMask = "mGOMask";
    private readonly string mGOContent = "mGOContent";
    private readonly string mBtnBG = "mBtnBG";
    private readonly string mBtnMusic = "mBtnMusic";

    public Sprite show_Sprite;
    public Sprite hide_Sprite;

    private bool isCloseBG = false;
    private bool isCloseMusicEffect = false;

    #endregion

    private void Awake()
    {
        Instance = this;
        // BindUI must run before the Set methods, which fetch the buttons by name, and
        // AudioManager.Instance must already exist.
        BindUI();

        // Any nonzero stored value counts as closed. A missing key reads as 0, so sound starts on.
        isCloseBG = PlayerPrefs.GetInt("isCloseBG", 0) != 0;
        isCloseMusicEffect = PlayerPrefs.GetInt("isCloseMusicEffect", 0) != 0;

        SetBGMData();
        SetMusicEffectData();
    }

    private void OnClickSettingBG()
    {
        isCloseBG = !isCloseBG;
        SetBGMData();
        PlayerPrefs.SetInt("isCloseBG", isCloseBG ? 1 : 0);
    }

    private void SetBGMData()
    {
        // The hide sprite marks a closed channel.
        this._Get<Button>(mBtnBG).GetComponent<Image>().sprite = isCloseBG ? hide_Sprite : show_Sprite;
        if (isCloseBG)
        {
            AudioManager.Instance.CloseBGM();
        }
        else
        {
            AudioManager.Instance.OpenBGM();
        }
    }

    private void OnClickSettingMusic()
    {
        isCloseMusicEffect = !isCloseMusicEffect;
        SetMusicEffectData();
        PlayerPrefs.SetInt("isCloseMusicEffect", isCloseMusicEffect ? 1 : 0);
    }

    private void SetMusicEffectData()
    {
        this._Get<Button>(mBtnMusic).GetComponent<Image>().sprite = isCloseMusicEffect ? hide_Sprite : show_Sprite;
        if (isCloseMusicEffect)
        {
            AudioManager.Instance.CloseMusicEffect();
        }
        else
        {
            AudioManager.Instance.OpenMusicEffect();
        }
    }
}
