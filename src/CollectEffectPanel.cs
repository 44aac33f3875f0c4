/*
 * Plays pooled visual effects on the UI: a burst of icons flying from one point to another, and
 * timed firework or health effects at a point. Each effect spawns from its own SpawnPool. It is
 * despawned when its tween or GlobalTimer timer ends, so objects are reused rather than created on
 * each call.
 */
using System;
using DG.Tweening;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class CollectEffectPanel : MonoBehaviour
{
    public enum IconType
    {
        Health,
        Money,
        Diamond,
        Fans
    }
    public static CollectEffectPanel Instance { get; set; }

    public GameObject item;
    public Sprite healthSprite;
    public Sprite moneySprite;
    public Sprite diamondSprite;
    public Sprite human1;
    public Sprite human2;

    public SpawnPool pool;
    public SpawnPool poollihua;
    public SpawnPool poolHealth;

    public GameObject liHuaEffect;
    public GameObject healthEffect;
    
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 显示收集效果
    /// </summary>
    /// <param name="startPos"></param>
    /// <param name="endPos"></param>
    /// <param name="iconType"></param>
    /// <param name="nativeSize"></param>
    public void ShowCollectEffect(Transform startPos, Transform endPos, IconType iconType = IconType.Money, bool nativeSize = true)
    {
        // Each call spawns 30 icons from pool in the same frame.
        int iconCount = 30;
        Sprite icon = null;
        // Fans has no case here; it picks human1 or human2 for each icon below instead.
        switch (iconType)
        {
            case IconType.Health:
                icon = healthSprite;
                break;
            case IconType.Money:
                icon = moneySprite;
                break;
            case IconType.Diamond:
                icon = diamondSprite;
                break;
        }
        for (int i = 0; i < iconCount; i++)
        {
            Transform atrans = pool.Spawn(item, this.transform.position, this.transform.rotation);
            if(iconType == IconType.Fans)
            {
                atrans.GetComponent<Image>().sprite = UnityEngine.Random.value > 0.5f ? human1 : human2;
            }
            else
            {
                atrans.GetComponent<Image>().sprite = icon;
            }        
            if(nativeSize)
            {
                atrans.GetComponent<Image>().SetNativeSize();
            }
            atrans.gameObject.SetActive(true);
            // The position is set in world space and the scatter is added in local space. Each
            // icon therefore lands up to 400 units either way on x and y around the start, so
            // local (0,0) can end anywhere from -400 to 400 on each axis.
            atrans.transform.position = startPos.position;
            Vector2 newPos = atrans.transform.localPosition;
            newPos.x += UnityEngine.Random.Range(-400f, 400f);
            newPos.y += UnityEngine.Random.Range(-400f, 400f);
            // The scatter takes 0.4 s. After a random delay of 0 to 0.3 s comes a linear 0.5 s
            // flight to endPos, so each icon returns to the pool between 0.9 and 1.2 s after the
            // call.
            atrans.transform.DOLocalMove(newPos, 0.4f).OnComplete(() =>
            {
                atrans.transform.DOMove(endPos.position, 0.5f).SetEase(Ease.Linear).SetDelay(UnityEngine.Random.Range(0, 0.3f)).OnComplete(() =>
              {
                  pool.Despawn(atrans);
              });
            });
            
        }
    }

    /// <summary>
    /// 展示礼花特效
    /// </summary>
    /// <param name="point"></param>
    /// <param name="time"></param>
    public void ShowLiHuaEffect(Transform point, float time = 1.0f)
    {
        Transform atrans = poollihua.Spawn(liHuaEffect, point.position, point.rotation);
        atrans.transform.position = point.position;
        atrans.gameObject.SetActive(true);
        // time defaults to 1 s. The effect goes back to poollihua when it ends, whether or not its
        // animation has finished.
        GlobalTimer.Instance.AddTimer(time, () =>
        {
            poollihua.Despawn(atrans);
        });
       
    }

    /// <summary>
    /// 显示健康特效
    /// </summary>
    /// <param name="point"></param>
    /// <param name="time"></param>
    public void ShowHealthEffect(Transform point, float time = 1.0f)
    {
        Transform atrans = poolHealth.Spawn(healthEffect, point.position, point.rotation);
        atrans.transform.position = point.position;
        atrans.gameObject.SetActive(true);
        // Works the same way as the firework effect, but uses poolHealth.
        GlobalTimer.Instance.AddTimer(time, () =>
        {
            poolHealth.Despawn(atrans);
        });
    }
}
