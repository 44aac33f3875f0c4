/// <summary>
/// JianZhiDBModel.cs
/// </summary>
public class JianZhiDBModel : AbstractDBModel<JianZhiDBModel, JianZhiEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override JianZhiEntity MakeEntity(GameDataTableParser parse)
    {
        return new JianZhiEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	Label1 = parse.GetFieldValue("Label1"),
	            Label2 = parse.GetFieldValue("Label2"),
	            Label3 = parse.GetFieldValue("Label3"),
	            Reward1 = StringUtil.ToInt(parse.GetFieldValue("Reward1")),
	            Reward2 = StringUtil.ToInt(parse.GetFieldValue("Reward2")),
        };
    }

    /// <summary>
    /// 访问数据文件名字
    /// </summary>
    protected override string FileName
    {
        get
        {
            return "JianZhi.data";
        }
    }
}
	
public class JianZhiEntity : AbstractEntity
{
    /// <summary>
    /// Label1
    /// </summary>
    public string Label1 { get; set; }
    /// <summary>
    /// Label2
    /// </summary>
    public string Label2 { get; set; }
    /// <summary>
    /// Label3
    /// </summary>
    public string Label3 { get; set; }
    /// <summary>
    /// Reward1
    /// </summary>
    public int Reward1 { get; set; }
    /// <summary>
    /// Reward2
    /// </summary>
    public int Reward2 { get; set; }
}
