/*
 * Drives a Spine UI character whose body parts step through size levels. Awake loads the size
 * thresholds from settings. Start then builds the lookup tables: part groups, per-level attachment
 * names, scale steps and per-level offsets. It also wraps each skeleton bone in a JointData and
 * each limb parent bone in a MoveJointData, and reads twelve limb-shift vectors from
 * BodyMoveDBModel. ScaleBoneUp is the main entry: it enlarges every bone in the requested groups
 * once, finds the largest resulting size, and has PartAddOffset shift the limb parent bones. The
 * other methods switch skin, looping animations and poses, flipping the Y scale of two arm bones
 * as they go.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSpineConfig : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so reading it before any instance has awoken yields null, and a later
    /// instance replaces an earlier one.
    /// </summary>
    public static PlayerSpineConfig Instance { get; protected set; }

    /// <summary>
    /// Pose counter for ChangeToPose; starting at 1 makes the first call play pose3.
    /// </summary>
    private int index = 1;

    /// <summary>
    /// These twelve vectors are overwritten from BodyMoveDBModel during Start, so inspector values
    /// last only until then; PartAddOffset picks the small, middle or big entry when the largest
    /// grown size is MinSize, SmallSize or MiddleSize.
    /// </summary>
    [Header("放大身体移动左右手参数")] public Vector2 up_body_MoveHand_small;
    public Vector2 up_body_MoveHand_middle;
    public Vector2 up_body_MoveHand_big;
    [Header("放大身体移动左右腿参数")] public Vector2 up_body_MoveLeg_small;
    public Vector2 up_body_MoveLeg_middle;
    public Vector2 up_body_MoveLeg_big;
    [Header("放大左手或右手移动左右手参数")] public Vector2 up_Hand_MoveHand_small;
    public Vector2 up_Hand_MoveHand_middle;
    public Vector2 up_Hand_MoveHand_big;
    [Header("放大左腿或右腿移动左右腿参数")] public Vector2 up_Leg_MoveLeg_small;
    public Vector2 up_Leg_MoveLeg_middle;
    public Vector2 up_Leg_MoveLeg_big;

    public SpineAtlasAsset mSpineAtlas;
    [HideInInspector] public Skeleton mSkeleton;
    public SkeletonGraphic mSkeletonGraphic;
    [SpineSkin("", "")] public string templateSkinName;
    /// <summary>
    /// Size thresholds, one per level index, parsed from settings; PartAddOffset divides by the gap
    /// between a level's entry and the previous one.
    /// </summary>
    public int[] sizeArray;

    /// <summary>
    /// Maps a scale request key such as UP_BODY to the bone names it enlarges; one bone may sit in
    /// several groups.
    /// </summary>
    public Dictionary<string, List<string>> jointScaleUpDic = new Dictionary<string, List<string>>();
    /// <summary>
    /// Per bone, four attachment names ordered by size level, handed to that bone's JointData.
    /// </summary>
    public Dictionary<string, List<string>> jointAtlasGroupDic = new Dictionary<string, List<string>>();
    /// <summary>
    /// Per part, three scale factors from BodyPartDBModel; bones with no table row get no entry,
    /// and their JointData receives null.
    /// </summary>
    public Dictionary<string, List<float>> jointScaleValueDic = new Dictionary<string, List<float>>();
    /// <summary>
    /// Per part, four offsets indexed by size level, the first always zero.
    /// </summary>
    public Dictionary<string, List<Vector2>> jointOffsetValueDic = new Dictionary<string, List<Vector2>>();

    /// <summary>
    /// Every utility bone except root and bone, keyed by bone name.
    /// </summary>
    public Dictionary<string, JointData> jointInfoDic = new Dictionary<string, JointData>();
    /// <summary>
    /// Keyed by limb request name rather than bone name; each entry wraps that limb's parent bone.
    /// </summary>
    public Dictionary<string, MoveJointData> moveJointInfoDic = new Dictionary<string, MoveJointData>();


    /// <summary>
    /// Loading thresholds in Awake means sizeArray exists before any Start, including this one, so
    /// ScaleBoneUp never sees it unset.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        LoadScaleLevelList();
    }

    private void Start()
    {
        OnInit();
    }


    /// <summary>
    /// Bones already enlarged during the current ScaleBoneUp call; cleared at its start so shared
    /// bones scale once per call.
    /// </summary>
    private List<string> jointPart = new List<string>();


    /// <summary>
    /// 读取缩放值到集合
    /// </summary>
    private void LoadScaleLevelList()
    {
        // Every returned string must parse as an integer, since int.Parse throws FormatException
        // otherwise and Awake stops there.
        var sizeSettings = MonoSingleton<GameSetting>.Instance.GetSettingInfo("PlayerSpineConfig");
        sizeArray = new int[sizeSettings.Length];
        for (int i = 0; i < sizeSettings.Length; i++)
        {
            sizeArray[i] = int.Parse(sizeSettings[i]);
        }
    }

    private void OnInit()
    {
        // Cached first because every later init step resolves bones through mSkeleton.
        mSkeleton = mSkeletonGraphic.Skeleton;

        // Order matters: the three table builders must run before InitJointData, which reads them,
        // and InitJointMoveGroup needs the JointData entries that InitJointData creates. Every
        // builder uses Dictionary.Add, so a second run throws on duplicate keys.
        InitJointScaleUpDic();
        InitJointGroupAtlas();
        InitJointScale();
        InitJointData();
        InitJointMoveGroup();
        InitOffsetValue();

        //进来默认为缩小状态
        if (jointInfoDic["zuoxiaobi"].CurrentSizeIndex==0)
        {
            // Only a starting size index of 0 leads to this SetSlotsToSetupPose call with this
            // side's prefix; larger starting sizes leave the slots as they are.
            mSkeleton.SetSlotsToSetupPose(true, "zuo");
        }

        if (jointInfoDic["youxiaobi"].CurrentSizeIndex == 0)
        {
            mSkeleton.SetSlotsToSetupPose(true, "you");
        }
    }

    public void InitOffsetValue()
    {
        // Consumes exactly twelve rows in fixed order: body-hand, body-leg, hand-hand and leg-leg,
        // each as small, middle and big. Fewer rows throw ArgumentOutOfRangeException.
        List<BodyMoveEntity> bodyList = BodyMoveDBModel.Instance.GetList();
        var index = 0;


        // X and Y come from the same row: the first indexing reads index unchanged, and the
        // postfix increment advances only after the second indexing. Row 0 therefore fills this
        // field and row 1 the next.
        up_body_MoveHand_small = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
        up_body_MoveHand_middle = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
        up_body_MoveHand_big = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);

        up_body_MoveLeg_small = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
        up_body_MoveLeg_middle = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
        up_body_MoveLeg_big = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);


        up_Hand_MoveHand_small = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
        up_Hand_MoveHand_middle = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
        up_Hand_MoveHand_big = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);

        up_Leg_MoveLeg_small = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
        up_Leg_MoveLeg_middle = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
        up_Leg_MoveLeg_big = new Vector2(bodyList[index].MoveX, bodyList[index++].MoveY);
    }

    /// <summary>
    /// Searches limb entries first and then all joints, matching the stored name rather than the
    /// dictionary key; a limb entry wins on a tie, and an unknown name gives zero.
    /// </summary>
    private Vector2 CheckJointData(string key)
    {
        foreach (var moveJointData in moveJointInfoDic.Values)
        {
            if (moveJointData.name.Equals(key))
            {
                return moveJointData.PosOffset;
            }
        }

        foreach (var jointData in jointInfoDic.Values)
        {
            if (jointData.name.Equals(key))
            {
                return jointData.PosOffset;
            }
        }

        return Vector2.zero;
    }

    /// <summary>
    /// shenti_3 appears in the body group and both leg groups, and each group ends with a parent
    /// bone, so one request also enlarges that parent bone.
    /// </summary>
    private void InitJointScaleUpDic()
    {
        jointScaleUpDic.Add("UP_BODY", new List<string> {"shenti_1", "shenti_2", "shenti_3", "zuoshouParent", "youshouParent"});
        jointScaleUpDic.Add("UP_RIGHT_HAND", new List<string> {"youjian", "youxiaobi", "youdabi", "youshou", "youshouParent"});
        jointScaleUpDic.Add("UP_LEFT_HAND", new List<string> {"zuojian", "zuoxiaobi", "zuodabi", "zuoshou", "zuoshouParent"});
        jointScaleUpDic.Add("UP_RIGHT_LEG", new List<string> {"shenti_3", "youdatui", "youxiaotui", "youjiao", "youtuiParent"});
        jointScaleUpDic.Add("UP_LEFT_LEG", new List<string> {"shenti_3", "zuodatui", "zuoxiaotui", "zuojiao", "zuotuiParent"});
    }

    /// <summary>
    /// Keys reuse the limb request names so PartAddOffset can index this dictionary with the key it
    /// receives; each entry pairs the parent bone with that bone's JointData.
    /// </summary>
    private void InitJointMoveGroup()
    {
        moveJointInfoDic.Add("UP_LEFT_HAND", new MoveJointData("zuoshouParent", mSkeleton.FindBone("zuoshouParent"),
            new List<JointData> {GetJointData("zuoshouParent")}));

        moveJointInfoDic.Add("UP_LEFT_LEG", new MoveJointData("zuotuiParent", mSkeleton.FindBone("zuotuiParent"),
            new List<JointData> {GetJointData("zuotuiParent")}));

        moveJointInfoDic.Add("UP_RIGHT_HAND", new MoveJointData("youshouParent", mSkeleton.FindBone("youshouParent"),
            new List<JointData> {GetJointData("youshouParent")}));

        moveJointInfoDic.Add("UP_RIGHT_LEG", new MoveJointData("youtuiParent", mSkeleton.FindBone("youtuiParent"),
            new List<JointData> {GetJointData("youtuiParent")}));
    }

    /// <summary>
    /// List positions are size levels 0 to 3, and mirrored parts share the same attachment names.
    /// </summary>
    private void InitJointGroupAtlas()
    {
        jointAtlasGroupDic.Add("shenti_1", new List<string> {"mini_shenti_1", "small_shenti_1", "middle_shenti_1", "big_shenti_1"});
        jointAtlasGroupDic.Add("shenti_2", new List<string> {"mini_shenti_2", "small_shenti_2", "middle_shenti_2", "big_shenti_2"});
        jointAtlasGroupDic.Add("shenti_3", new List<string> {"mini_shenti_3", "small_shenti_3", "middle_shenti_3", "big_shenti_3"});

        jointAtlasGroupDic.Add("zuodabi", new List<string> {"mini_dabi", "small_dabi", "middle_dabi", "big_dabi"});
        jointAtlasGroupDic.Add("youdabi", new List<string> {"mini_dabi", "small_dabi", "middle_dabi", "big_dabi"});

        jointAtlasGroupDic.Add("zuojian", new List<string> {"mini_jian", "small_jian", "middle_jian", "big_jian"});
        jointAtlasGroupDic.Add("youjian", new List<string> {"mini_jian", "small_jian", "middle_jian", "big_jian"});

        jointAtlasGroupDic.Add("zuoxiaobi", new List<string> {"mini_xiaobi", "small_xiaobi", "middle_xiaobi", "big_xiaobi"});
        jointAtlasGroupDic.Add("youxiaobi", new List<string> {"mini_xiaobi", "small_xiaobi", "middle_xiaobi", "big_xiaobi"});

        jointAtlasGroupDic.Add("zuoxiaotui", new List<string> {"mini_xiaotui", "small_xiaotui", "middle_xiaotui", "big_xiaotui"});
        jointAtlasGroupDic.Add("youxiaotui", new List<string> {"mini_xiaotui", "small_xiaotui", "middle_xiaotui", "big_xiaotui"});

        jointAtlasGroupDic.Add("zuodatui", new List<string> {"mini_datui", "small_datui", "middle_datui", "big_datui"});
        jointAtlasGroupDic.Add("youdatui", new List<string> {"mini_datui", "small_datui", "middle_datui", "big_datui"});

        jointAtlasGroupDic.Add("zuojiao", new List<string> {"mini_jiao", "small_jiao", "middle_jiao", "big_jiao"});
        jointAtlasGroupDic.Add("youjiao", new List<string> {"mini_jiao", "small_jiao", "middle_jiao", "big_jiao"});

        // The hand's first two levels use the same attachment, so going from level 0 to 1 changes
        // no hand image.
        jointAtlasGroupDic.Add("zuoshou", new List<string> {"small_shou", "small_shou", "middle_shou", "big_shou"});
        jointAtlasGroupDic.Add("youshou", new List<string> {"small_shou", "small_shou", "middle_shou", "big_shou"});
    }

    public void InitJointScale()
    {
        var list = BodyPartDBModel.Instance.GetList();
        for (int i = 0; i < list.Count; i++)
        {
            var entity = list[i];
            // Only three scale factors, one per step up from the lowest level, while the offsets
            // below get four entries.
            jointScaleValueDic.Add(entity.name, new List<float> {entity.ChangeHowMuchtoSmallScale, entity.ChangeHowMuchtoMiddleScale, entity.ChangeHowMuchtoBigScale});
            // A zero first entry gives the lowest level no offset and makes this list four long,
            // like the attachment lists.
            jointOffsetValueDic.Add(entity.name, new List<Vector2>
            {
                new Vector2(0, 0),
                new Vector2(entity.offsetX_small, entity.offsetY_small),
                new Vector2(entity.offsetX_middle, entity.offsetY_middle),
                new Vector2(entity.offsetX_big, entity.offsetY_big)
            });
        }
    }

    //初始化关节节点数据
    public void InitJointData()
    {
        //获取身体所有骨头
        SkeletonUtilityBone[] bones = mSkeletonGraphic.transform.GetComponentsInChildren<SkeletonUtilityBone>(true);
        // The true argument includes inactive children. Each GameObject name must match a skeleton
        // bone: FindBone returns null for an unknown name, and the ToString call then throws.
        foreach (var bone in bones)
        {
            Bone b = mSkeleton.FindBone(bone.name);

            string boneName = b.ToString();
            // Leaving out root and bone means GetJointData returns null for them.
            if (boneName != "root" && boneName != "bone")
            {
                // Bones without table entries still get a JointData, only with null lists.
                JointData jointData = new JointData(boneName, b, jointAtlasGroupDic.ContainsKey(boneName) ? jointAtlasGroupDic[boneName] : null,
                    jointScaleValueDic.ContainsKey(boneName) ? jointScaleValueDic[boneName] : null,
                    jointOffsetValueDic.ContainsKey(boneName) ? jointOffsetValueDic[boneName] : null);

                // A second utility bone with the same name makes Add throw.
                jointInfoDic.Add(boneName, jointData);
            }
        }
    }


    //更改皮肤
    public void ChangeToSkin(string skinName)
    {
        mSkeleton.SetSkin(skinName);
    }

    //默认小行为
    public void ChangeToLittleAction(float speed = 1.0f)
    {
        // TimeScale belongs to the whole AnimationState, so it also changes the speed of every
        // other track.
        mSkeletonGraphic.AnimationState.TimeScale = speed;
        mSkeletonGraphic.AnimationState.SetAnimation(0, "SmallAction", true);
        var leftForearm = mSkeletonGraphic.Skeleton.FindBone("zuoxiaobi");
        // Takes the absolute value, which undoes the negative Y scale that ChangeToPose puts on
        // both arm bones.
        leftForearm.ScaleY = leftForearm.ScaleY < 0 ? -leftForearm.ScaleY : leftForearm.ScaleY;

        var rightForearm = mSkeletonGraphic.Skeleton.FindBone("youxiaobi");
        rightForearm.ScaleY = rightForearm.ScaleY < 0 ? -rightForearm.ScaleY : rightForearm.ScaleY;
    }

    //猛烈的行为
    public void ChangeToHardAction(float speed = 1.0f)
    {
        // Same as ChangeToLittleAction, but loops HardAction.
        mSkeletonGraphic.AnimationState.TimeScale = speed;
        mSkeletonGraphic.AnimationState.SetAnimation(0, "HardAction", true);
        var leftForearm = mSkeletonGraphic.Skeleton.FindBone("zuoxiaobi");
        leftForearm.ScaleY = leftForearm.ScaleY < 0 ? -leftForearm.ScaleY : leftForearm.ScaleY;

        var rightForearm = mSkeletonGraphic.Skeleton.FindBone("youxiaobi");
        rightForearm.ScaleY = rightForearm.ScaleY < 0 ? -rightForearm.ScaleY : rightForearm.ScaleY;
    }

    public void ChangeToPose()
    {
        // Increment, then wrap into 1..3: from 1 the value goes 2 and then 2%3+1=3. Successive
        // calls therefore play pose3, pose2, pose1, pose3 and so on.
        index++;
        index = (index % 3) + 1;
        mSkeletonGraphic.AnimationState.SetAnimation(0, "pose" + index, true);

        var leftForearm = mSkeletonGraphic.Skeleton.FindBone("zuoxiaobi");
        // Forces a negative Y scale on both bones during poses; the two action methods make it
        // positive again.
        leftForearm.ScaleY = leftForearm.ScaleY > 0 ? -leftForearm.ScaleY : leftForearm.ScaleY;

        var rightForearm = mSkeletonGraphic.Skeleton.FindBone("youxiaobi");
        rightForearm.ScaleY = rightForearm.ScaleY > 0 ? -rightForearm.ScaleY : rightForearm.ScaleY;
    }

    /// <summary>
    /// 放大骨头,所有放大骨头中体型最大作为传递依据
    /// </summary>
    /// <param name="keys"></param>
    public void ScaleBoneUp(List<string> keys)
    {
        // Starts at MinSize and rises to the largest size among the enlarged bones, ignoring
        // shenti_3.
        BodySize maxIndex = BodySize.MinSize;
        jointPart.Clear();
        // isUpBodyReached records that UP_BODY has been reached. Once the body offset has run,
        // isReCheckShenti blocks the offset step for every later key.
        bool isUpBodyReached = false;
        bool isReCheckShenti = false;

        for (int j = 0; j < keys.Count; j++)
        {
            // The flag is set when UP_BODY itself comes up, so keys before it shift as their own
            // limb and the body offset sees the sizes of every bone enlarged up to then.
            if (keys[j] == "UP_BODY")
            {
                isUpBodyReached = true;
            }
            
            #region 放大骨头集体逻辑

            // An unknown key ends the whole call at once: later keys stay unscaled, while earlier
            // ones are already scaled and shifted.
            if (jointScaleUpDic.ContainsKey(keys[j]))
            {
                foreach (var key in jointScaleUpDic[keys[j]])
                {
                    // A bone shared by two requested groups, such as shenti_3 for both legs, grows
                    // once per call; repeats are only logged.
                    if (!jointPart.Contains(key))
                    {
                        jointPart.Add(key);
                        //先执行缩放再获得大小
                        var jointData = GetJointData(key);
                        jointData.UpBoneSize();
                        // Leaving shenti_3 out means a torso part enlarged by a leg request does
                        // not raise the size used for offsets.
                        if (key != "shenti_3")
                        {
                            maxIndex = jointData.CurrentBodySize > maxIndex ? GetJointData(key).CurrentBodySize : maxIndex;
                        }

                        // Each newly enlarged bone name goes on to VirtualSpineConfig.
                        VirtualSpineConfig.Instance.FadePartTween(key);
                    }
                    else
                    {
                        Debug.Log("该值已包含:" + key);
                    }
                }
            }
            else
            {
                return;
            }

            #endregion

            #region 位移逻辑
            // maxIndex here covers only the bones enlarged so far, so with several keys an early
            // key's offset does not see later keys' sizes.
            if (!isReCheckShenti)
            {
                var offsetKey = keys[j];
                if (isUpBodyReached && !isReCheckShenti)
                {
                    offsetKey = "UP_BODY";
                    isReCheckShenti = true;
                }
                switch (offsetKey)
                {
                    case "UP_BODY":
                        // The body case shifts all four limb parent bones with upShenti true, so
                        // the body tables are used.
                        foreach (var key in moveJointInfoDic.Keys)
                        {
                            PartAddOffset(key, maxIndex, true);
                        }

                        break;

                    case "UP_RIGHT_HAND":
                    case "UP_LEFT_HAND":
                    case "UP_RIGHT_LEG":
                    case "UP_LEFT_LEG":
                        // A single limb shifts only its own parent bone, using the limb tables.
                        PartAddOffset(offsetKey, maxIndex);
                        break;
                }
            }
            #endregion
        }
    }

    //部位添加位移
    private void PartAddOffset(string key, BodySize _bodySize, bool upShenti = false)
    {
        // Returns early at the top size or when shenti_1 is already at max. It also returns when a
        // bone in this limb's group other than shenti_3 is at max, but that check is skipped for
        // body calls.
        if (_bodySize == BodySize.BigSize)
        {
            Debug.Log("最大尺寸，不再位移");
            return;
        }

        //身体变到最大时继续变换尺寸，不再位移
        if (jointInfoDic["shenti_1"].IsMaxSize)
        {
            Debug.Log("身体已经最大，不再位移");
            return;
        }

        //放大关节中有最大尺寸时，不再位移
        foreach (var jointValue in jointScaleUpDic.Keys)
        {
            if (jointValue.Equals(key))
            {
                foreach (var part in jointScaleUpDic[jointValue])
                {
                    //大身体的时候传过来key为UP_BODY，再次遍历排除shenti_3
                    if (jointInfoDic[part].IsMaxSize && part != "shenti_3" && !upShenti)
                    {
                        Debug.Log("移动部位中已经有部位达到最大，不再位移:" + part);
                        return;
                    }
                }
            }
        }


        // direct flips only x: left keys get +1 and right keys -1, so mirrored limbs move in
        // opposite x directions while y keeps its sign.
        float direct = 0f;
        Vector2 position = Vector2.zero;
        // BigSize never reaches here; for any other key, position stays zero.
        if (key == "UP_LEFT_HAND" || key == "UP_RIGHT_HAND")
        {
            direct = key == "UP_LEFT_HAND" ? 1 : -1;
            switch (_bodySize)
            {
                case BodySize.MinSize:
                    position = upShenti ? up_body_MoveHand_small : up_Hand_MoveHand_small;
                    break;
                case BodySize.SmallSize:
                    position = upShenti ? up_body_MoveHand_middle : up_Hand_MoveHand_middle;
                    break;
                case BodySize.MiddleSize:
                    position = upShenti ? up_body_MoveHand_big : up_Hand_MoveHand_big;
                    break;
            }
        }
        else if (key == "UP_LEFT_LEG" || key == "UP_RIGHT_LEG")
        {
            direct = key == "UP_LEFT_LEG" ? 1 : -1;
            switch (_bodySize)
            {
                case BodySize.MinSize:
                    position = upShenti ? up_body_MoveLeg_small : up_Leg_MoveLeg_small;
                    break;
                case BodySize.SmallSize:
                    position = upShenti ? up_body_MoveLeg_middle : up_Leg_MoveLeg_middle;
                    break;
                case BodySize.MiddleSize:
                    position = upShenti ? up_body_MoveLeg_big : up_Leg_MoveLeg_big;
                    break;
            }
        }

        // Only the four limb keys exist here, so any other key throws KeyNotFoundException.
        MoveJointData moveJointData = moveJointInfoDic[key];

        // Scales the table shift by 5 over the width of the current size band: the level's
        // threshold minus the previous one, or the whole threshold at index 0. For example, with
        // sizeArray[1]=30, sizeArray[0]=10 and a size cast to 1, x=8 becomes 8*5/(30-10)=2.
        position.x = position.x * 5 / (sizeArray[(int) _bodySize] - (((int) _bodySize - 1) < 0 ? 0 : sizeArray[(int) _bodySize - 1]));
        position.y = position.y * 5 / (sizeArray[(int) _bodySize] - (((int) _bodySize - 1) < 0 ? 0 : sizeArray[(int) _bodySize - 1]));


        moveJointData.AddPositionByVector2(new Vector2(position.x * direct, position.y));
    }

    //获取左右手脚方向
    private Vector2 GetDirect(string key)
    {
        // Returns equal components: ±1 for hands and ±0.5 for legs, positive for left keys, and
        // zero for any other key.
        Vector2 direct = Vector2.zero;
        switch (key)
        {
            case "UP_RIGHT_HAND":
                direct = Vector2.one * -1;
                break;
            case "UP_LEFT_HAND":
                direct = Vector2.one * 1;
                break;
            case "UP_RIGHT_LEG":
                direct = Vector2.one * -0.5f;
                break;
            case "UP_LEFT_LEG":
                direct = Vector2.one * 0.5f;
                break;
        }

        return direct;
    }


    //获得关节数据
    public JointData GetJointData(string key)
    {
        // Returns null rather than throwing for an unknown name, including root and bone.
        jointInfoDic.TryGetValue(key, out var data);
        return data;
    }

    //获得移动节点数据
    public MoveJointData GetMoveJointData(string key)
    {
        // Same null-on-miss lookup, keyed by limb request name.
        moveJointInfoDic.TryGetValue(key, out var data);
        return data;
    }
}
