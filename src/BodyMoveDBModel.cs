/// <summary>
/// BodyMoveDBModel.cs
/// </summary>
public class BodyMoveDBModel : AbstractDBModel<BodyMoveDBModel, BodyMoveEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override BodyMoveEntity MakeEntity(GameDataTableParser parse)
    {
        return new BodyMoveEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            MoveX = StringUtil.ToFloat(parse.GetFieldValue("MoveX")),
	            MoveY = StringUtil.ToFloat(parse.GetFieldValue("MoveY")),
        };
    }

    /// <summary>
    /// 访问数据文件名字
    /// </summary>
    protected override string FileName
    {
        get
        {
            // Data file name supplied to the base model through the FileName override.
            return "BodyMove.data";
        }
    }
}
	
public class BodyMoveEntity : AbstractEntity
{
    /// <summary>
    /// name
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// MoveX
    /// </summary>
    public float MoveX { get; set; }
    /// <summary>
    /// MoveY
    /// </summary>
    public float MoveY { get; set; }
}
	
public abstract class AbstractEntity
{
    /// <summary>
    /// Numeric key shared by the entity types; each shown MakeEntity fills it from the ID column
    /// with StringUtil.ToInt.
    /// </summary>
    public int ID { get; set; }
}
