/*
 * Test component for a Spine SkeletonGraphic. On P, it parents a clone of anima here, scales the
 * clone to 2 over half a second while fading its alpha to zero, and then destroys it. Find adjusts
 * one bone's scale and position and logs the result.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using DG.Tweening;
using Spine.Unity.Modules;
using Framework;
using Spine.Unity.Modules.AttachmentTools;

public class TestScale : MonoBehaviour
{
	public SkeletonGraphic anima;

    string zuobi = "zuobi1";

	void Update()
	{
        if (Input.GetKeyDown(KeyCode.P))
		{
            GameObject go = Instantiate(anima.gameObject);
            go.transform.SetParent(transform,false);
            go.transform.DOScale(2, 0.5f).OnComplete(() => { Destroy(go); });
            go.GetComponent<SkeletonGraphic>().CrossFadeAlpha(0, 0.5f, true);
        }
        // This tests the same key as the block above, so a single P press both creates the fading
        // clone and calls FadeAllTween.
        if (Input.GetKeyDown(KeyCode.P))
        {
            VirtualSpineConfig.Instance.FadeAllTween();
        }
        if (Input.GetKeyDown(KeyCode.O))
        {

        }
    }

    public void Find()
    {
        Bone tempBone = anima.Skeleton.FindBone(zuobi);  // 获取骨骼
        // Each call to Find adds 0.1 to the bone's Y scale and 100 to its X, so repeated calls add
        // up.
        tempBone.ScaleY = (tempBone.ScaleY+0.1f);  // 设置骨骼的缩放
        tempBone.X = (tempBone.X + 100);

        print(tempBone.ToString());
        print( tempBone.ScaleY);
    }
}
