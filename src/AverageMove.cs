/*
 * Holds a tracking target and an attack level; SetTarget stores the transform and turns tracking
 * on, while speed and the screen factor are plain settings.
 */
using UnityEngine;

public class AverageMove : MonoBehaviour
{

    #region 追踪模型
    /// <summary>
    /// 追踪攻击的物体
    /// </summary>
    private Transform target;
    /// <summary>
    /// 攻击等级
    /// </summary>
    public int attackLevel;
    /// <summary>
    /// 是否追踪
    /// </summary>
    bool isTrack;
    public void SetTarget(Transform target)
    {
        this.target = target;
        this.isTrack = true;
    }
    #endregion

    private float _screenBaseNum = 0.02f;
    [HideInInspector]
    public float speed = 1f;
}
