/*
 * Shows short floating tips. ShowUITip picks a TipItem template by TipType, and InstantiateTip
 * spawns a copy from that template's pool and fills its text. The copy is placed at the start
 * point and tweened to the end point, then returned to the pool when the move ends. Two tip types
 * also fade their CanvasGroup out over the same time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class TipPanel : UIBase<TipPanel>
{

    #region
    public TipItem showInfoTip;

    public TipItem clickAddMuscleTip;

    public TipItem changeMuscleValueTip;


    /// <summary>
    /// 提示Text组件.
    /// </summary>
    private readonly string mTextTipContent = "mTextTipContent";
    /// <summary>
    /// 移动Text显示方块.
    /// </summary>
    private readonly string mGOContent = "mGOContent";

    private readonly string mGOStartPoint = "mGOStartPoint";
    private readonly string mGOEndPoint = "mGOEndPoint";

    private readonly string mGOClickAddMuscleTip = "mGOClickAddMuscleTip";

    float transLateTime = 1.5f;
    #endregion

    private void Awake()
    {
        Instance = this;
        BindUI();
        // Hides the Text bound under the mTextTipContent name.
        _Get<Text>(mTextTipContent).gameObject.SetActive(false);
    }

    public void ShowUITip(string message, TipType tipType = TipType.MessageTip)
    {
        TipItem item = null;
        //是否有透明度
        bool hasAlpha = false;
        // Reset on every call because ClickAddMuscleTip shortens the duration to 1 second, which
        // would otherwise carry over to later tips.
        transLateTime = 1.5f;

        switch (tipType)
        {
            case TipType.MessageTip:
                item = showInfoTip;
                break;
            case TipType.ClickAddMuscleTip:
                item = clickAddMuscleTip ;
                transLateTime = 1f;
                hasAlpha = true;
                break;
            case TipType.MuscleValueChangeTip:
                item = changeMuscleValueTip; 
                hasAlpha = true;
                break;
            // Any other type leaves item null, and InstantiateTip then throws a
            // NullReferenceException on tipItem.pool.
            default:
                break;
        }
        InstantiateTip(item, message, hasAlpha);
    }

    private void InstantiateTip(TipItem tipItem , string message,bool isAlpha = false)
    {
        TipItem goItem = tipItem.pool.Spawn(tipItem.transform, tipItem.parent).GetComponent<TipItem>();

        goItem.showInfoText.text = message;

        // Scale and position are copied as local values from the start point.
        goItem.transform.localScale = goItem.startPoint.localScale;

        goItem.transform.localPosition = goItem.startPoint.localPosition;

        goItem.gameObject.SetActive(true);
        //移动到要去的地方
        goItem.transform.DOLocalMove(goItem.endPoint.localPosition, transLateTime).OnComplete(() =>
        {
            goItem.pool.Despawn(goItem.transform);
        });

        // Fades alpha from 1 to 0 over the move's duration, then sets it back to 1 so a pooled
        // copy starts opaque next time. The tip must carry a CanvasGroup.
        if (isAlpha)
        {
            //关闭透明度
            DOTween.To(() => { return goItem.GetComponent<CanvasGroup>().alpha; }
          , x => goItem.GetComponent<CanvasGroup>().alpha = x, 0f, transLateTime).OnStart(() =>
          {
              goItem.GetComponent<CanvasGroup>().alpha = 1;

          }).OnComplete(() =>
          {
              goItem.GetComponent<CanvasGroup>().alpha = 1;
          });
        }







    }












}
