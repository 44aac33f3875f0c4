/*
 * Shows a target by growing its scale from 0.3 to 1, or hides it by shrinking from 1 to 0.3 and
 * deactivating it once the tween ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UITool : MonoBehaviour
{

    public static void SetVisiable(GameObject target,bool isActive)
    {
        if (isActive)
            target.gameObject.SetActive(true);
        float a = isActive ? 1.0f : .3f;
        target.transform.localScale = isActive ? Vector3.one*.3f: Vector3.one*1;
        target.transform.DOScale(a, .35f).OnComplete(() => target.gameObject.SetActive(isActive));
    }
}
