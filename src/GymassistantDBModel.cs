/// <summary>
/// GymassistantDBModel.cs
/// </summary>
public class GymassistantDBModel : AbstractDBModel<GymassistantDBModel, GymassistantEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override GymassistantEntity MakeEntity(GameDataTableParser parse)
    {
        return new GymassistantEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            des = parse.GetFieldValue("des"),
	            rewardType = StringUtil.ToInt(parse.GetFieldValue("rewardType")),
	            rewardValue = StringUtil.ToInt(parse.GetFieldValue("rewardValue")),
	            cost = StringUtil.ToInt(parse.GetFieldValue("cost")),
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
            return "Gymassistant.data";
        }
    }
}
	
public class GymassistantEntity : AbstractEntity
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
    /// rewardType
    /// </summary>
    public int rewardType { get; set; }
    /// <summary>
    /// rewardValue
    /// </summary>
    public int rewardValue { get; set; }
    /// <summary>
    /// cost
    /// </summary>
    public int cost { get; set; }
    /// <summary>
    /// beizhu
    /// </summary>
    public string beizhu { get; set; }
}
