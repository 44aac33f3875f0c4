/*
 * Cross-fades an Image through a sprite list at a fixed interval. Every hideTime seconds it fades
 * the image out and pauses switching for ten seconds, using GlobalTimer to resume.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ImageSwitchAnimation : MonoBehaviour
{
    public Sprite[] sprites;
    private Image image;
    public float jiange = 3;
    public float switchHideTime = 0.25f;
    public float switchShowTime = 0.25f;
    public float timer;
    public int currentIndex;

    public float hideTime = 30f;
    public float hideTimer;

    private bool isHide = false;   // 隐藏标记

    void Awake()
    {
        image = GetComponent<Image>();
    }

    void Update()
    {
        // With fewer than two sprites nothing runs, including the periodic hiding.
        if (sprites.Length <= 1)
            return;

        //  隐藏期间暂停图片切换，计时结束后自动恢复
        if (!isHide)
        {
            // 图片切换
            timer += Time.deltaTime;
            if (timer > jiange)
            {
                // Starting below zero adds the fade time to the wait: with jiange 3 and both fades
                // at 0.25, a switch comes every 3.5 seconds.
                timer = -(switchHideTime + switchShowTime);

                ++currentIndex;
                // Wraps the index: with three sprites, 2 goes to 0.
                currentIndex %= sprites.Length;

                image.DOFade(0, switchHideTime).OnComplete(() =>
                {
                    // If hiding began during the fade-out, the sprite is not swapped and the image
                    // stays transparent until a later switch fades it back in.
                    if (isHide) return;// 隐藏时直接停止，不再执行显示动画

                    image.sprite = sprites[currentIndex];
                    image.DOFade(1, switchShowTime);
                });
            }
        }

        // =======================================
        // 每隔hideTime秒隐藏一次，10秒后恢复切换
        // =======================================
        hideTimer += Time.deltaTime;

        // hideTimer keeps counting during the pause and is zeroed when the pause ends, so the next
        // hide comes hideTime after switching resumes.
        if (hideTimer >= hideTime)
        {
            image.DOFade(0, switchHideTime);

            hideTimer = 0;
            isHide = true;  // 暂停图片切换
            GlobalTimer.Instance.AddTimer(10, () =>
            {
                hideTimer = 0f;
                 isHide = false;  //启动开启动画
            }, false);
        }
    }
}
