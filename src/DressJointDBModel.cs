/// <summary>
/// DressJointDBModel.cs
/// </summary>
public class DressJointDBModel : AbstractDBModel<DressJointDBModel, DressJointEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override DressJointEntity MakeEntity(GameDataTableParser parse)
    {
        // Reads one record's columns by name. name stays text, while the size scale, the offset
        // and the per-step scale-up values, each as an X/Y pair, go through StringUtil.ToFloat.
        // Every key string must equal its column header exactly as written.
        return new DressJointEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            SizeScaleX = StringUtil.ToFloat(parse.GetFieldValue("SizeScaleX")),
	            SizeScaleY = StringUtil.ToFloat(parse.GetFieldValue("SizeScaleY")),
	            OffsetX = StringUtil.ToFloat(parse.GetFieldValue("OffsetX")),
	            OffsetY = StringUtil.ToFloat(parse.GetFieldValue("OffsetY")),
	            EveryTimeScaleUpValueX = StringUtil.ToFloat(parse.GetFieldValue("EveryTimeScaleUpValueX")),
	            EveryTimeScaleUpValueY = StringUtil.ToFloat(parse.GetFieldValue("EveryTimeScaleUpValueY")),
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
            return "DressJoint.data";
        }
    }
}
	
/// <summary>
/// One joint row: a base size scale and offset, plus EveryTimeScaleUpValueX and
/// EveryTimeScaleUpValueY as separate X and Y amounts.
/// </summary>
public class DressJointEntity : AbstractEntity
{
    /// <summary>
    /// name
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// SizeScaleX
    /// </summary>
    public float SizeScaleX { get; set; }
    /// <summary>
    /// SizeScaleY
    /// </summary>
    public float SizeScaleY { get; set; }
    /// <summary>
    /// OffsetX
    /// </summary>
    public float OffsetX { get; set; }
    /// <summary>
    /// OffsetY
    /// </summary>
    public float OffsetY { get; set; }
    /// <summary>
    /// EveryTimeScaleUpValueX
    /// </summary>
    public float EveryTimeScaleUpValueX { get; set; }
    /// <summary>
    /// EveryTimeScaleUpValueY
    /// </summary>
    public float EveryTimeScaleUpValueY { get; set; }
}
