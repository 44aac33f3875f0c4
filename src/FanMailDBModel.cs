/// <summary>
/// FanMailDBModel.cs
/// </summary>
public class FanMailDBModel : AbstractDBModel<FanMailDBModel, FanMailEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override FanMailEntity MakeEntity(GameDataTableParser parse)
    {
        return new FanMailEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            icon = parse.GetFieldValue("icon"),
	            buffType = StringUtil.ToInt(parse.GetFieldValue("buffType")),
	            upInstrument = StringUtil.ToInt(parse.GetFieldValue("upInstrument")),
	            upValue = StringUtil.ToInt(parse.GetFieldValue("upValue")),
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
            return "FanMail.data";
        }
    }
}
	
public class FanMailEntity : AbstractEntity
{
    /// <summary>
    /// name
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// icon
    /// </summary>
    public string icon { get; set; }
    /// <summary>
    /// buffType
    /// </summary>
    public int buffType { get; set; }
    /// <summary>
    /// upInstrument
    /// </summary>
    public int upInstrument { get; set; }
    /// <summary>
    /// upValue
    /// </summary>
    public int upValue { get; set; }
    /// <summary>
    /// beizhu
    /// </summary>
    public string beizhu { get; set; }
}
