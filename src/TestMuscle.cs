/*
 * Test panel bound through BindUI. Two of its button handlers call PlayerSpineConfig's
 * ChangeToLittleAction and ChangeToHardAction, each with the argument 1.
 */
using DG.Tweening;
using Framework;
using UnityEngine;
using UnityEngine.UI;

public class TestMuscle : UIBase<TestMuscle>
{
    readonly string mTextls="mTextls";
    readonly string mGOInfo = "mGOInfo";
    private void Awake()
    {
        BindUI();
    }

    void OnClickChangeBodySmall()
    {
    }

    void OnClickChangeBodyMiddle()
    {
    }

    void OnClickChangeBodyBig()
    {
    }

    void OnClickChangeToLittle()
    {
        PlayerSpineConfig.Instance.ChangeToLittleAction(1);
    }

    void OnClickChangeToBig()
    {
        PlayerSpineConfig.Instance.ChangeToHardAction(1);
    }
}
