/// <summary>
/// JianZhiNewDBModel.cs
/// </summary>
public class JianZhiNewDBModel : AbstractDBModel<JianZhiNewDBModel, JianZhiNewEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override JianZhiNewEntity MakeEntity(GameDataTableParser parse)
    {
        // Builds an entry from the parser. Name and SpriteName stay text, and NeedLevel, Reward
        // and VideoGiveRewardTime are parsed as ints. Hour alone goes through ToFloat, so
        // fractional hours in the table are kept while the other numeric columns hold whole
        // numbers.
        return new JianZhiNewEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	Name = parse.GetFieldValue("Name"),
	            NeedLevel = StringUtil.ToInt(parse.GetFieldValue("NeedLevel")),
	            Reward = StringUtil.ToInt(parse.GetFieldValue("Reward")),
	            Hour = StringUtil.ToFloat(parse.GetFieldValue("Hour")),
	            VideoGiveRewardTime = StringUtil.ToInt(parse.GetFieldValue("VideoGiveRewardTime")),
	            SpriteName = parse.GetFieldValue("SpriteName"),
        };
    }

    /// <summary>
    /// 访问数据文件名字
    /// </summary>
    protected override string FileName
    {
        get
        {
            // Data file name supplied to the base model for this table.
            return "JianZhiNew.data";
        }
    }
}
	
/// <summary>
/// Row type whose Hour is its only fractional field; the others are ints or strings.
/// </summary>
public class JianZhiNewEntity : AbstractEntity
{
    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// NeedLevel
    /// </summary>
    public int NeedLevel { get; set; }
    /// <summary>
    /// Reward
    /// </summary>
    public int Reward { get; set; }
    /// <summary>
    /// Hour
    /// </summary>
    public float Hour { get; set; }
    /// <summary>
    /// VideoGiveRewardTime
    /// </summary>
    public int VideoGiveRewardTime { get; set; }
    /// <summary>
    /// SpriteName
    /// </summary>
    public string SpriteName { get; set; }
}
