/*
 * UI Image that takes begin-drag, drag and end-drag events from the EventSystem and passes each
 * one to the matching callback if one is assigned. An unassigned callback makes that event do
 * nothing, but the image still receives it as the drag target.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

/// <summary>
/// 背景图，能响应透明像素处滑动，推拽事件传递
/// </summary>
public class IgnorAlphaImage : Image, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public System.Action<PointerEventData> onBeginDrag;
    public System.Action<PointerEventData> onDrag;
    public System.Action<PointerEventData> onEndDrag;

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null)
        {
            onBeginDrag(eventData );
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
