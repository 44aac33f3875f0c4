/*
 * Tracks a draggable bone's position offset and persists it in PlayerPrefs under the part name, so
 * it survives restarts. The constructor restores the saved offset onto the bone,
 * AddPositionByVector2 accumulates moves, and ResetData zeroes the offset. checkJointDatasList
 * holds the joints the part affects but is only stored here.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

public class MoveJointData
{
    /// <summary>
    /// 修改的部位名称
    /// </summary>
    public readonly string name;

    private Bone bone;
    /// <summary>
    /// 修改部位 所影响的 其他部位
    /// </summary>
    public List<JointData> checkJointDatasList;

    public Vector2 PosOffset
    {
        get { return bone.bonePosOffset; }
        set { 
            bone.bonePosOffset = value;
            PlayerPrefs.SetFloat(name + "bonePosOffset_X", value.x);
            PlayerPrefs.SetFloat(name + "bonePosOffset_Y", value.y);
        }
    }

    public MoveJointData(string name, Bone bone, List<JointData> checkJointDatasList)
    {
        this.name = name;
        this.bone = bone;
        this.checkJointDatasList = checkJointDatasList;
        PosOffset = new Vector2(PlayerPrefs.GetFloat(name + "bonePosOffset_X", 0), PlayerPrefs.GetFloat(name + "bonePosOffset_Y", 0));
    }


    public void AddPositionByVector2(Vector2 position)
    {
        PosOffset = PosOffset + position;
    }

    public void ResetData()
    {
        PosOffset = Vector2.zero;
    }
}
