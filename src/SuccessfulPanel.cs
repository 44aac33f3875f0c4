/*
 * Success popup that shows a name, a tip and, optionally, an icon. While open it spins an image,
 * and it runs a caller-supplied callback after confirmation. Awake stores the component in the
 * static Instance so other code can call ShowUI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 成功界面
/// </summary>
public class SuccessfulPanel : UIBase<SuccessfulPanel>
{
    //字段
    readonly string mGOMask = "mGOMask";
    readonly string mGOContent = "mGOContent";
    public float speed;
    readonly string mImgRotate = "mImgRotate";
    readonly string mImgInfo = "mImgInfo";
    readonly string mTextName = "mTextName";
    readonly string mTextTip = "mTextTip";
    public readonly string mBtnConfirm = "mBtnConfirm";

    public Sprite healthSprite;
    public Sprite moneySprite;
    public Sprite starSprite;
    System.Action closeAction;
    AudioSource sound;
    public static SuccessfulPanel Instance { get; set; }

    private void Awake()
    {
        BindUI();

        Instance = this;
    }

    public void ShowUI(string name, string tip, Sprite sprite = null, Action close = null)
    {
        // Each call replaces closeAction, so only the most recent callback runs. The tip-only
        // overload clears it, plays no sound and keeps the previous name and icon.
        ShowUI();
        closeAction = close;
        // A null sprite leaves the previously shown icon in place.
        if (sprite != null)
        {
            _Get<Image>(mImgInfo).sprite = sprite;
        }
        _Get<Text>(mTextName).text = name;
        _Get<Text>(mTextTip).text = tip;
        sound = AudioManager.Instance.PlayAudio(AudioType.Successful, false);
    }

    public void ShowUI(string tip)
    {
        ShowUI();
        closeAction = null;
        _Get<Text>(mTextTip).text = tip;
    }


    public override void HideUI()
    {
        base.HideUI();
        // The Unity object check on sound skips an audio source that was never set or has been
        // destroyed.
        if (sound && sound.isPlaying)
        {
            sound.Stop();
        }
    }

    public void Update()
    {
        // While the panel is shown, rotates the image around Z at speed degrees per second.
        if (isThisUIShow && _Get<Image>(mImgRotate))
        {
            _Get<Image>(mImgRotate).transform.Rotate(new Vector3(0, 0, speed) * Time.deltaTime);
        }
    }

    void OnClickConfirm()
    {
        // Hiding before the callback runs means a callback that reopens this panel is not
        // immediately closed again.
        HideUI();
        closeAction?.Invoke();
    }

}
