/*
 * Every interval seconds, sets the Image to a randomly chosen sprite from imgs and resizes it to
 * that sprite's native size. The same sprite can come up twice in a row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
//动画效果
public class UIAnimation : MonoBehaviour
{
    Image _img;
    public Sprite[] imgs;//美术出的视频动画
    public float interval = 0.2f;//刷新间隔

    void Start()
    {
        //动画实现
        _img = GetComponent<Image>();
        StartCoroutine(ChangeIcon());
    }

    IEnumerator ChangeIcon()
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);
            int index = Random.Range(0, imgs.Length);
            _img.sprite = imgs[index];
            _img.SetNativeSize();
        }
    }
}
