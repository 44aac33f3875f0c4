/// <summary>
/// GemhouseDBModel.cs
/// </summary>
public class GemhouseDBModel
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    public static GemhouseEntity MakeEntity(GameDataTableParser parse)
    {
        return new GemhouseEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            des = parse.GetFieldValue("des"),
	            costMoney = StringUtil.ToInt(parse.GetFieldValue("costMoney")),
	            beizhu = parse.GetFieldValue("beizhu"),
        };
    }

    /// <summary>
    /// 访问数据文件名字
    /// </summary>
    public static string FileName
    {
        get
        {
            return "Gemhouse.data";
        }
    }
}
	
public class GemhouseEntity : AbstractEntity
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
    /// costMoney
    /// </summary>
    public int costMoney { get; set; }
    /// <summary>
    /// beizhu
    /// </summary>
    public string beizhu { get; set; }
}
