/// <summary>
/// NpcNameDBModel.cs
/// </summary>
public class NpcNameDBModel : AbstractDBModel<NpcNameDBModel, NpcNameEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override NpcNameEntity MakeEntity(GameDataTableParser parse)
    {
        return new NpcNameEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
        };
    }

    /// <summary>
    /// 访问数据文件名字
    /// </summary>
    protected override string FileName
    {
        get
        {
            return "NpcName.data";
        }
    }
}
	
public class NpcNameEntity : AbstractEntity
{
    /// <summary>
    /// name
    /// </summary>
    public string name { get; set; }
}
