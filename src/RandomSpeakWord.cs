/*
 * Shows a random phrase from PlayerSpeakWordDBModel in a speech bubble, fading it in and out with
 * DOTween on an Update-driven timer.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RandomSpeakWord : UIBaseChild
{
    private CanvasGroup canvasGroup;
    public readonly string _mGOSpeak = "_mGOSpeak";
    public readonly string _mTextSpeak = "_mTextSpeak";

    private float processTime = 0.5f; //渐变时间

    private float timer = 0f;
    List<PlayerSpeakWordEntity> wordSpeak;

    private void Awake()
    {
        BindUI();
        wordSpeak = PlayerSpeakWordDBModel.Instance.GetList();
    }

    // Update is called once per frame
    void Update()
    {
        // The first phrase comes after 5 seconds. Resetting to -6 spaces later phrases 11 seconds
        // apart: 0.5s fade in, 5s shown, 0.5s fade out, then about 5s hidden.
        timer += Time.deltaTime;
        if (timer >= 5)
        {
            timer = 0;
            // Integer Random.Range excludes the upper bound, so every row can be picked.
            _Get<Text>(_mTextSpeak).text = wordSpeak[Random.Range(0, wordSpeak.Count)].name;
            CanvasGroup speakGroup = _Get<GameObject>(_mGOSpeak).GetComponent<CanvasGroup>();
            speakGroup.alpha = 0;
            //渐变出现效果
            DOTween.To(() => speakGroup.alpha, (x) => speakGroup.alpha = x, 1, processTime)
                .OnComplete(() =>
                {
                    speakGroup.alpha = 1;
                    //显示5秒消失效果
                    DOTween.To(() => speakGroup.alpha, (x) => speakGroup.alpha = x, 0, processTime)
                        .SetDelay(5); //再5秒后说下一句话
                });

            timer = -6;
        }
    }
}
