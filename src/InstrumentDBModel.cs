/// <summary>
/// InstrumentDBModel.cs
/// </summary>
public class InstrumentDBModel : AbstractDBModel<InstrumentDBModel, InstrumentEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override InstrumentEntity MakeEntity(GameDataTableParser parse)
    {
        return new InstrumentEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            des = parse.GetFieldValue("des"),
	            power = StringUtil.ToFloat(parse.GetFieldValue("power")),
	            equipintadd = parse.GetFieldValue("equipintadd"),
	            costMuscle = parse.GetFieldValue("costMuscle"),
	            equipneedlv = StringUtil.ToInt(parse.GetFieldValue("equipneedlv")),
	            spriteName = parse.GetFieldValue("spriteName"),
	            beizhu = parse.GetFieldValue("beizhu"),
        };
    }

    /// <summary>
    /// 访问数据文件名字
    /// </summary>
    protected override string FileName
    {
        get
        {
            return "Instrument.data";
        }
    }
}
	
public class InstrumentEntity : AbstractEntity
{
    /// <summary>
    /// name
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// des
    /// </summary>
    public string des { get; set; }
    /// <summary>
    /// power
    /// </summary>
    public float power { get; set; }
    /// <summary>
    /// equipintadd
    /// </summary>
    public string equipintadd { get; set; }
    /// <summary>
    /// costMuscle
    /// </summary>
    public string costMuscle { get; set; }
    /// <summary>
    /// equipneedlv
    /// </summary>
    public int equipneedlv { get; set; }
    /// <summary>
    /// spriteName
    /// </summary>
    public string spriteName { get; set; }
    /// <summary>
    /// beizhu
    /// </summary>
    public string beizhu { get; set; }
}
