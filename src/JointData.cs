// 关节数据类
using DG.Tweening;
using Spine;
using Spine.Unity.AttachmentTools;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 关节数据类
/// </summary>
public class JointData
{
    /// <summary>
    /// 修改的部位名称
    /// </summary>
    public readonly string name;
    /// <summary>
    ///修改的骨骼名称
    /// </summary>
    public readonly Bone bone;
    /// <summary>
    /// 可换部位的图片名数组
    /// </summary>
    public List<string> partAtlas;
    /// <summary>
    /// 可换部位的大小差
    /// </summary>
    public List<float> scaleList;
    /// <summary>
    /// 可换部位的偏移差
    /// </summary>
    public List<Vector2> offsetList;

    /// <summary>
    /// 最大小大小
    /// </summary>
    private float maxScaleY;
    private float scaleX;

    /// <summary>
    /// Set only for shenti_3 and shenti_1 in the constructor; when present, it swaps clothes to
    /// match the body size.
    /// </summary>
    public DressPointInfo dressInfo;
    private bool isVirtual;

    /// <summary>
    /// True once CurrentSizeIndex reaches scaleList.Count, that is, past the last target: with 3
    /// targets, index 3 is the maximum. Parts without a scaleList never report the maximum.
    /// </summary>
    public bool IsMaxSize
    {
        get
        {
            if (scaleList != null)
            {
                if (CurrentSizeIndex < scaleList.Count)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }

    public BodySize CurrentBodySize
    {
        get
        {
            return (BodySize)CurrentSizeIndex;
        }
    }

    /// <summary>
    /// Writes to the Spine bone and persists under name + "bonePosOffset_X/Y". MoveJointData uses
    /// the same keys, so both share one saved offset for a given part name.
    /// </summary>
    public Vector2 PosOffset
    {
        get { return bone.bonePosOffset; }
        set
        {
            bone.bonePosOffset = value;
            PlayerPrefs.SetFloat(name + "bonePosOffset_X", bone.bonePosOffset.x);
            PlayerPrefs.SetFloat(name + "bonePosOffset_Y", bone.bonePosOffset.y);
        }
    }

    public float ScaleX
    {
        get
        {
            // A saved 0 counts as nothing saved, so the bone's own scale is used instead; the
            // setter moves the bone and saves in one step.
            if(PlayerPrefs.GetFloat(name + "_ScaleX", 0) != 0)
            {
                return PlayerPrefs.GetFloat(name + "_ScaleX", 0);
            }
            return bone.ScaleX;
        }
        set
        {
            bone.ScaleX = value;
            PlayerPrefs.SetFloat(name+ "_ScaleX",value);
        }
    }

    public float ScaleY
    {
        get {
            if (PlayerPrefs.GetFloat(name + "_ScaleY", 0) != 0)
            {
                return PlayerPrefs.GetFloat(name + "_ScaleY", 0);
            }
            return bone.ScaleY;
        }
        set
        {       
            bone.ScaleY = value;
            PlayerPrefs.SetFloat(name+ "_ScaleY", value);
        }
    }

    /// <summary>
    /// 当前大小的下标
    /// </summary>
    public int CurrentSizeIndex
    {
        // Read from and written to PlayerPrefs on every access with no backing field, so every
        // object with the same name shares one index.
        get
        {
            return PlayerPrefs.GetInt(name + "_CurrentSizeIndex", 0);
        }
        set
        {
            PlayerPrefs.SetInt(name + "_CurrentSizeIndex", value);
        }
    }

    /// <summary>
    /// 升级的次数
    /// </summary>
    public int UpBodyTimes
    {
        get
        {
            // Counts growth steps across sessions. It is compared with the cumulative thresholds
            // in sizeArray and cleared only by ResetData.
            return PlayerPrefs.GetInt(name + "_UpBodyTimes", 0);
        }
        set
        {
            PlayerPrefs.SetInt(name + "_UpBodyTimes", value);
        }
    }
    public Vector2 scaleSize = Vector2.zero;

    /// <summary>
    /// Scale added per growth step. It stays at 0.1 when scaleList is null, because
    /// UpdateEachScaleValue then changes nothing.
    /// </summary>
    private float scaleUpEachValue = 0.1f;  // 每次放大缩小的值

    public JointData(string name, Bone bone, List<string> partAtlas, List<float> scaleList, List<Vector2> offsetList
        ,bool isVirtual = false)
    {
        this.name = name;
        this.bone = bone;
        // name is assigned first because the ScaleX/ScaleY getters and all the later PlayerPrefs
        // keys build on it; this line restores the saved scale onto the bone.
        this.bone.ScaleX = this.ScaleX;
        this.bone.ScaleY = this.ScaleY;
        this.scaleList = scaleList;
        this.offsetList = offsetList;
        this.partAtlas = partAtlas;
        this.isVirtual = isVirtual;

        CurrentSizeIndex = PlayerPrefs.GetInt(name + "_CurrentSizeIndex", 0);
        PosOffset = new Vector2(PlayerPrefs.GetFloat(name + "bonePosOffset_X", 0), PlayerPrefs.GetFloat(name + "bonePosOffset_Y", 0));
       
        // Restores the saved offset, then the part image for the saved size index.
        ChangePartOffset(PosOffset);
    
        ChangeBodyPart(isVirtual);

        if(this.name.Equals("shenti_3"))
        {
            dressInfo = DressPointManager.Instance.GetTun();
        }
        else if(this.name.Equals("shenti_1"))
        {
            dressInfo = DressPointManager.Instance.GetXiongji();
        }

        // Clothes are matched to the restored size before the per-step value is computed.
        if (dressInfo != null)
        {
            dressInfo.ChangeClothesToMatchBodySize(this.CurrentBodySize);
        }

        UpdateEachScaleValue();
    }

    /// <summary>
    /// 更新每次放大缩小的值
    /// </summary>
    private void UpdateEachScaleValue()
    {
        // Spreads the remaining distance to the current target over the steps left between
        // thresholds. With scaleList[1]=1.6, |ScaleY|=1, sizeArray[0]=10 and sizeArray[1]=30,
        // index 1 gives (1.6-1)/(30-10)=0.03 per step. At index 0 the lower threshold is 0. Abs
        // handles bones mirrored by a negative scale.
        if (scaleList != null)
        {
            if (this.IsMaxSize)
            {
                scaleUpEachValue = 0;
            }
            else
            {
                // A scale already at or past its target stops further growth.
                if ((scaleList[CurrentSizeIndex] - Mathf.Abs(ScaleY)) <= 0)
                {
                    scaleUpEachValue = 0;
                }
                else
                {
                    int minSize = CurrentSizeIndex - 1 < 0 ? 0 : PlayerSpineConfig.Instance.sizeArray[CurrentSizeIndex - 1];
                    scaleUpEachValue = (scaleList[CurrentSizeIndex] - Mathf.Abs(ScaleY)) / (PlayerSpineConfig.Instance.sizeArray[CurrentSizeIndex] - minSize);
                }
            }
        }
    }

    public void UpBoneSize()
    {
        float value = this.scaleUpEachValue;
        Vector2 vector2 = new Vector2(0, value);
        // The default grows Y only. Left shoulder and hand take a negated X step, which grows the
        // magnitude when ScaleX is negative. Feet and parent bones never change, and the left shin
        // and thigh take a negated Y step.
        switch (name)
        {
            case "zuojian":
            case "zuoshou":
                vector2 = new Vector2(-value,value);
                break;
            case "youjian":
            case "youshou":
                vector2 = new Vector2(value, value);
                break;
            case "zuojiao":
            case "youjiao":
            case "zuoshouParent":
            case "youshouParent":
            case "zuotuiParent":
            case "youtuiParent":
                vector2 = new Vector2(0, 0);
                    break;
            case "zuoxiaotui":
            case "zuodatui":
                vector2 = new Vector2(0,-value);
                break;

        }
        this.ScaleX += vector2.x;
        this.ScaleY += vector2.y;
        
        // Counted even when the step is zero, so thresholds are still reached.
        this.UpBodyTimes ++;

        // Only parts that have both an image list and a target list change their size index.
        if (partAtlas != null && scaleList != null)       //部位是否可变
        {
            if (this.IsMaxSize)       
            {
                Debug.Log("已经达到最大，无需更换 :" + name);
                return;
            }

            // With sizeArray[0]=10, the tenth step moves the index from 0 to 1.
            if (this.UpBodyTimes >= PlayerSpineConfig.Instance.sizeArray[CurrentSizeIndex])     
            {
                this.CurrentSizeIndex += 1;
                // Clothes follow the size only up to index 3.
                if (dressInfo != null && this.CurrentSizeIndex <= 3)
                {
                    dressInfo.ChangeClothesToMatchBodySize(this.CurrentBodySize);
                }

                // Scale returns to unit magnitude with its sign kept, since the next, larger image
                // takes over; growth then restarts from 1 towards the new target.
                ScaleX = ScaleX > 0 ? 1 : -1;     // 只放大缩小 的 头部位不能发生偏移
                ScaleY = ScaleY > 0 ? 1 : -1;     // 只放大缩小 的 头部位不能发生偏移
               
                if (offsetList != null)
                {
                    // offsetList needs an entry for every index reached here.
                    ChangePartOffset(offsetList[CurrentSizeIndex]);
                }
                
                this.ChangeBodyPart();

                UpdateEachScaleValue();    // 更新 放大缩小 每次的值

                // Copies the new index to the virtual skeleton's joint of the same name and swaps
                // its image too.
                if (VirtualSpineConfig.Instance.virtualJointInfo.ContainsKey(name))
                {
                    VirtualSpineConfig.Instance.virtualJointInfo[name].CurrentSizeIndex = CurrentSizeIndex;
                    VirtualSpineConfig.Instance.virtualJointInfo[name].ChangeBodyPart(true);
                }
            }

        }

    }

    /// <summary>
    /// // 更改 部位 图片
    /// </summary>
    public void ChangeBodyPart(bool isVirtual = false)
    {
        // Looks up the region that partAtlas names at the current index, in either the player's or
        // the virtual atlas. It then replaces the slot's attachment with a clone remapped to that
        // region. It returns quietly when there is no list, the index is out of range, the region
        // is missing or the slot is empty.
        if (partAtlas == null)
        {
            return;
        }
        if (CurrentSizeIndex < 0 || CurrentSizeIndex >= this.partAtlas.Count )
        {
            return;
        }

        var atlasName = this.partAtlas[CurrentSizeIndex];    // 图集名
        Atlas atlas = null;
        Slot slot = null;
        if (isVirtual)
        {
            atlas = VirtualSpineConfig.Instance.mSpineAtlas.GetAtlas();
            slot = VirtualSpineConfig.Instance.mSkeletonAnimation.Skeleton.FindSlot(name);  //查找部位
        }
        else
        {
            atlas = PlayerSpineConfig.Instance.mSpineAtlas.GetAtlas();
            slot = PlayerSpineConfig.Instance.mSkeletonGraphic.Skeleton.FindSlot(name);  //查找部位
        }

        var origAttachment = slot.Attachment;
        var newRegion = atlas.FindRegion(atlasName);        //查找小图
        if (newRegion == null )
        {
            return;
        }
        if (origAttachment == null)
        {
            return;
        }
        var cloneAttachment = origAttachment.GetRemappedClone(newRegion, false, false, 0.01f);
        slot.Attachment = cloneAttachment;
    }
    /// <summary>
    /// 改变部位偏移值
    /// </summary>
    /// <param name="pos"></param>
    public void ChangePartOffset(Vector2 pos)
    {
        // Goes through PosOffset, which moves the bone and saves under the bonePosOffset keys,
        // then also saves under the _posOffsetX/Y keys.
        this.PosOffset =  pos;
        PlayerPrefs.SetFloat(name + "_posOffsetX", PosOffset.x);
        PlayerPrefs.SetFloat(name + "_posOffsetY", PosOffset.y);
    }

    public void VirtualScaleTween()
    {
        // 换装后，手臂向上收一点
        var scaleYSign = 0f;
        if (bone.ScaleY < 0)
        {
            scaleYSign = -1;
        }
        else
        {
            scaleYSign = 1;
        }


        // Arm and leg parts at small sizes tween further: the sign is multiplied by 6 at index 0
        // and by 3 at index 1.
        if(CurrentSizeIndex <= 1)
        {
            if (name.Contains("xiaobi") || name.Contains("dabi") || name.Contains("xiaotui") || name.Contains("datui"))
            {
                if (CurrentSizeIndex == 0)
                {
                    scaleYSign = scaleYSign * 6;
                }
                else if (CurrentSizeIndex == 1)
                {
                    scaleYSign = scaleYSign * 3;
                }
            }
        }
        
        // The target is (sign + ScaleY) × 1.3. For example, ScaleY 1 on a xiaobi part at index 0
        // gives (6+1)×1.3=9.1, reached over 0.3 s. The bone is changed directly, so nothing is
        // saved.
        scaleYSign = (scaleYSign + bone.ScaleY) * 1.3f;

        DOTween.To(() => bone.ScaleY, x => bone.ScaleY = x, scaleYSign, 0.3f);
    }


    public void ResetData(bool isVirtual = false)
    {
        this.ScaleX = this.ScaleX < 0 ? -1 : 1;
        this.ScaleY = this.ScaleY < 0 ? -1 : 1;

        // The index goes to 0 before the image swap and the step update, because both read it.
        this.CurrentSizeIndex = 0;
        if (offsetList != null)
        {
            ChangePartOffset(offsetList[CurrentSizeIndex]);
        }
        this.ChangeBodyPart(isVirtual);
        this.UpBodyTimes = 0;

        if (isVirtual)
        {
            VirtualSpineConfig.Instance.ChangeToSkin("mini");
        }
        else
        {
            PlayerSpineConfig.Instance.ChangeToSkin("mini");
        }
        UpdateEachScaleValue();

        if (dressInfo != null)
        {
            dressInfo.ChangeClothesToMatchBodySize(BodySize.MinSize);
        }

        PlayerSpineConfig.Instance.mSkeleton.SetSlotsToSetupPose(false, "zuo");
    }
}
