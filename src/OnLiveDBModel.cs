/// <summary>
/// OnLiveDBModel.cs
/// </summary>
public class OnLiveDBModel : AbstractDBModel<OnLiveDBModel, OnLiveEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override OnLiveEntity MakeEntity(GameDataTableParser parse)
    {
        return new OnLiveEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            des = parse.GetFieldValue("des"),
	            Per = StringUtil.ToInt(parse.GetFieldValue("Per")),
	            minValue = StringUtil.ToInt(parse.GetFieldValue("minValue")),
	            maxValue = StringUtil.ToInt(parse.GetFieldValue("maxValue")),
	            Pic = parse.GetFieldValue("Pic"),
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
            return "OnLive.data";
        }
    }
}
	
public class OnLiveEntity : AbstractEntity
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
    /// Per
    /// </summary>
    public int Per { get; set; }
    /// <summary>
    /// minValue
    /// </summary>
    public int minValue { get; set; }
    /// <summary>
    /// maxValue
    /// </summary>
    public int maxValue { get; set; }
    /// <summary>
    /// Pic
    /// </summary>
    public string Pic { get; set; }
    /// <summary>
    /// beizhu
    /// </summary>
    public string beizhu { get; set; }
}
