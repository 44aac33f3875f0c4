/// <summary>
/// One tier of LevelUpDayTimes: the minutes to wait and the level-up chances it then gives.
/// </summary>
[System.Serializable]
public struct LevelUpDayStruct
{
    public int needMintues;
    public int givePoint;
}
