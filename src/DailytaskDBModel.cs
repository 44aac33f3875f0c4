/// <summary>
/// DailytaskDBModel.cs
/// </summary>
public class DailytaskDBModel : AbstractDBModel<DailytaskDBModel, DailytaskEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override DailytaskEntity MakeEntity(GameDataTableParser parse)
    {
        return new DailytaskEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            des = parse.GetFieldValue("des"),
	            taskType = StringUtil.ToInt(parse.GetFieldValue("taskType")),
	            value1 = StringUtil.ToInt(parse.GetFieldValue("value1")),
	            value2 = StringUtil.ToInt(parse.GetFieldValue("value2")),
	            reward = StringUtil.ToInt(parse.GetFieldValue("reward")),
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
            return "Dailytask.data";
        }
    }
}
	
public class DailytaskEntity : AbstractEntity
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
    /// taskType
    /// </summary>
    public int taskType { get; set; }
    /// <summary>
    /// value1
    /// </summary>
    public int value1 { get; set; }
    /// <summary>
    /// value2
    /// </summary>
    public int value2 { get; set; }
    /// <summary>
    /// reward
    /// </summary>
    public int reward { get; set; }
    /// <summary>
    /// beizhu
    /// </summary>
    public string beizhu { get; set; }
}
