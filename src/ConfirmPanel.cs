/*
 * Asks a yes-or-no question: ShowUI(message, onConfirm, onCancel) shows the message in mTextInfo;
 * the confirm button hides the panel and runs onConfirm, the cancel button hides it and runs
 * onCancel, if any.
 */
using System;
using UnityEngine.UI;

public class ConfirmPanel : UIBase<ConfirmPanel>
{
    private readonly string mTextInfo = "mTextInfo";
    private Action confirmAction;
    private Action cancelAction;

    private void Awake()
    {
        BindUI();
    }

    public void ShowUI(string message, Action onConfirm, Action onCancel = null)
    {
        ShowUI();
        _Get<Text>(mTextInfo).text = message;
        confirmAction = onConfirm;
        cancelAction = onCancel;
    }

    void OnClickConfirm()
    {
        Close(confirmAction);
    }

    void OnClickCancel()
    {
        Close(cancelAction);
    }

    private void Close(Action action)
    {
        HideUI();
        confirmAction = null;
        cancelAction = null;
        action?.Invoke();
    }
}
