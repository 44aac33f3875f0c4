/*
 * One clothes point of the DressJoint table: the clothes image (ClothesManager's dress point of the
 * row's name) that sits on a growing body part. Each body size step scales it by
 * EveryTimeScaleUpValue more than SizeScale and moves it by one more Offset from where it started.
 */
using UnityEngine;

public class DressPointInfo
{
    private readonly DressJointEntity data;
    private readonly Transform point;
    private readonly Vector3 startPosition;

    public DressPointInfo(DressJointEntity data, Transform point)
    {
        this.data = data;
        this.point = point;
        startPosition = point.localPosition;
    }

    public void ChangeClothesToMatchBodySize(BodySize bodySize)
    {
        int step = (int)bodySize;
        point.localScale = new Vector3(data.SizeScaleX + data.EveryTimeScaleUpValueX * step, data.SizeScaleY + data.EveryTimeScaleUpValueY * step, 1);
        point.localPosition = startPosition + new Vector3(data.OffsetX * step, data.OffsetY * step, 0);
    }
}
