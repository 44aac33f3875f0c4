/// <summary>
/// A body part's size step, the same number as JointData's CurrentSizeIndex.
/// </summary>
public enum BodySize
{
    MinSize = 0,
    SmallSize = 1,
    MiddleSize = 2,
    BigSize = 3,
}
