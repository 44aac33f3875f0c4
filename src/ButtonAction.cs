/*
 * Scales the object up to 1.2 times when the pointer goes down and back to 1 when it goes up, then
 * calls whichever down or up callback another script has assigned.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAction : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Action pointDown_Action;
    public Action pointup_Action;
    public void OnPointerDown(PointerEventData eventData)
    {
        transform.localScale = Vector3.one * 1.2f;
        pointDown_Action?.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
        pointup_Action?.Invoke();
    }
}
