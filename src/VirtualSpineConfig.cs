/*
 * Keeps a second, hidden copy of a Spine skeleton graphic and briefly shows it as an overlay whose
 * bone scales follow those in PlayerSpineConfig.Instance.jointInfoDic. Start fills
 * virtualJointInfo from the matching player entries for every SkeletonUtilityBone and clears slot
 * colours so the copy starts invisible. FadeAllTween and FadePartTween copy the player values into
 * the virtual joints and call VirtualScaleTween on them. FadeAllTween then hides the whole graphic
 * by setting its scale to zero after 0.7 seconds. Start relies on the player dictionary already
 * being filled and on joints named "zuoxiaobi" and "youxiaobi" being present.
 */
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class VirtualSpineConfig : MonoBehaviour
{
    public static VirtualSpineConfig Instance { get; set; }

    public SpineAtlasAsset mSpineAtlas;
    public SkeletonGraphic mSkeletonAnimation;
    public Dictionary<string, JointData> virtualJointInfo = new Dictionary<string, JointData>();
    /// <summary>
    /// This is the visible scale, applied in Start and in every FadeAllTween; ResetFade hides the
    /// graphic by setting its scale to zero instead.
    /// </summary>
    private float scaleValue = 0.6f;

    private Spine.Skeleton _skeleton;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    private void Start()
    {
        _skeleton = mSkeletonAnimation.Skeleton;
        mSkeletonAnimation.transform.localScale = Vector3.one * scaleValue;
        // Passing true also collects inactive bone objects, and each one's name must match a
        // skeleton bone, because FindBone's result is used without a null check.
        var bonesList = mSkeletonAnimation.transform.GetComponentsInChildren<SkeletonUtilityBone>(true);
        foreach (var t in bonesList)
        {
            //找到对应Bone
            var tempBone = _skeleton.FindBone(t.name);
            //找到对应Slot
            var tempSlot = _skeleton.FindSlot(tempBone.ToString());
            if (PlayerSpineConfig.Instance.jointInfoDic.ContainsKey(tempBone.ToString()))
            {
                var originJinfo = PlayerSpineConfig.Instance.jointInfoDic[tempBone.ToString()];
                var jInfo = new JointData(tempBone.ToString(), tempBone, originJinfo.partAtlas,
                    originJinfo.scaleList, originJinfo.offsetList, true);
                virtualJointInfo[tempBone.ToString()] = jInfo;
            }

            // Bones without a slot of the same name still get a joint entry but no colour clear.
            if (tempSlot == null) continue;
            tempSlot.SetColor(Color.clear);
        }

        // The indexer throws if Start did not create this entry. The setup-pose reset runs only
        // when CurrentSizeIndex is 0, and the explicit clears below hide these two slots again in
        // either case.
        if (virtualJointInfo["zuoxiaobi"].CurrentSizeIndex == 0)
        {
            _skeleton.SetSlotsToSetupPose(true, "zuo");
        }

        if (virtualJointInfo["youxiaobi"].CurrentSizeIndex == 0)
        {
            _skeleton.SetSlotsToSetupPose(true, "you");
        }

        _skeleton.FindSlot("zuoxiaobi").SetColor(Color.clear);
        _skeleton.FindSlot("youxiaobi").SetColor(Color.clear);
    }

    /// <summary>
    ///     虚拟数据还原
    /// </summary>
    public void ResetVirtualSize()
    {
        // Only ScaleX and ScaleY are copied back from the player bones; keys missing on the player
        // side are skipped.
        foreach (var kv in virtualJointInfo)
        {
            if (PlayerSpineConfig.Instance.jointInfoDic.ContainsKey(kv.Key))
            {
                kv.Value.bone.ScaleX = PlayerSpineConfig.Instance.jointInfoDic[kv.Key].bone.ScaleX;

                kv.Value.bone.ScaleY = PlayerSpineConfig.Instance.jointInfoDic[kv.Key].bone.ScaleY;
            }
        }
    }

    public void FadeAllTween()
    {
        ResetVirtualSize();
        mSkeletonAnimation.transform.localScale = Vector3.one * scaleValue;
        foreach (var kv in virtualJointInfo)
        {
            kv.Value.VirtualScaleTween();
        }

        // Every call queues its own ResetFade, so calls made less than 0.7 s apart each zero the
        // scale when their own delay ends.
        Invoke(nameof(ResetFade), 0.7f);
    }

    public void ChangeToSkin(string skinName)
    {
        _skeleton.SetSkin(skinName);
    }

    public void FadePartTween(string jointName)
    {
        if (virtualJointInfo.ContainsKey(jointName))
        {
            var jointDataTemp = virtualJointInfo[jointName];
            // This lookup assumes the key also exists on the player side, which holds for every
            // key Start added.
            var jointDataPlayer = PlayerSpineConfig.Instance.jointInfoDic[jointName];
            jointDataTemp.ScaleX = jointDataPlayer.ScaleX;
            jointDataTemp.ScaleY = jointDataPlayer.ScaleY;
            jointDataTemp.PosOffset = jointDataPlayer.PosOffset;
            // Joints whose names contain "jian", "jiao" or "Parent", or equal "zuoshou" or
            // "youshou", receive the copied values but get no tween and no flash.
            if (jointName.Contains("jian")
                || jointName.Equals("zuoshou")
                || jointName.Equals("youshou")
                || jointName.Contains("jiao"))
            {
                return;
            }

            if (jointName.Contains("Parent"))
            {
                return;
            }

            jointDataTemp.VirtualScaleTween();
            var slot = _skeleton.FindSlot(jointName);
            // Color is a struct, so the tween changes this captured local and OnUpdate pushes each
            // new value into the slot. Alpha goes 0 → 0.8 in 0.2 s, and the two Yoyo loops bring
            // it back to 0, so the flash takes 0.4 s and ends transparent.
            var color = new Color(1, 1, 1, 0);
            slot.SetColor(color);

            DOTween.To(() => color.a, x => color.a = x, 0.8f, 0.2f).OnUpdate(() => { slot.SetColor(color); })
                .SetLoops(2, LoopType.Yoyo);
        }
        else
        {
            Debug.LogError("找不到节点名字:" + jointName);
        }
    }

    private void ResetFade()
    {
        mSkeletonAnimation.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Clones the graphic under this object with worldPositionStays false, grows it to scale 2
    /// while fading its alpha to 0 over the same 0.5 s, and destroys the clone when the scale tween
    /// completes.
    /// </summary>
    private void CreatePart()
    {
        var go = Instantiate(mSkeletonAnimation.gameObject);
        go.transform.SetParent(transform, false);
        go.transform.DOScale(2f, 0.5f).OnComplete(() => { Destroy(go); });
        go.GetComponent<SkeletonGraphic>().CrossFadeAlpha(0, 0.5f, true);
    }
}
