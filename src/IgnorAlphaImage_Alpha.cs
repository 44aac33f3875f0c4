/*
 * UI Image that passes begin-drag, drag and end-drag events to optional callbacks, and also
 * ignores raycasts on pixels whose alpha is below alpahThreshold.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

/// <summary>
/// 背景图，按Alpha阈值响应点击，推拽事件传递
/// </summary>
public class IgnorAlphaImage_Alpha : Image, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [Tooltip("设定Sprite响应的Alpha阈值,使用的图片必须是开启可读写功能的")]
    public float alpahThreshold = 0.5f;

    public System.Action<PointerEventData> onBeginDrag;
    public System.Action<PointerEventData> onDrag;
    public System.Action<PointerEventData> onEndDrag;
    protected override void Awake()
    {
        base.Awake();
        // The threshold is copied only once, in Awake, so later edits to alpahThreshold are not
        // picked up; Unity's alpha hit test needs the sprite's texture to be readable.
        alphaHitTestMinimumThreshold = alpahThreshold;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null)
        {
            onBeginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
        {
            onDrag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null)
        {
            onEndDrag(eventData);
        }
    }
}
