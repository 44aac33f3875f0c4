/// <summary>
/// BodyPartDBModel.cs
/// </summary>
public class BodyPartDBModel : AbstractDBModel<BodyPartDBModel, BodyPartEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override BodyPartEntity MakeEntity(GameDataTableParser parse)
    {
        // Maps one parsed record by column name. The three scale amounts and the six offsets, one
        // X/Y pair for each of the small, middle and big sizes, are parsed as floats, while name
        // and beizhu stay plain strings. Each key string equals its property name, so renaming
        // either the column or the property means changing the matching string here too.
        return new BodyPartEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            ChangeHowMuchtoSmallScale = StringUtil.ToFloat(parse.GetFieldValue("ChangeHowMuchtoSmallScale")),
	            ChangeHowMuchtoMiddleScale = StringUtil.ToFloat(parse.GetFieldValue("ChangeHowMuchtoMiddleScale")),
	            ChangeHowMuchtoBigScale = StringUtil.ToFloat(parse.GetFieldValue("ChangeHowMuchtoBigScale")),
	            offsetX_small = StringUtil.ToFloat(parse.GetFieldValue("offsetX_small")),
	            offsetY_small = StringUtil.ToFloat(parse.GetFieldValue("offsetY_small")),
	            offsetX_middle = StringUtil.ToFloat(parse.GetFieldValue("offsetX_middle")),
	            offsetY_middle = StringUtil.ToFloat(parse.GetFieldValue("offsetY_middle")),
	            offsetX_big = StringUtil.ToFloat(parse.GetFieldValue("offsetX_big")),
	            offsetY_big = StringUtil.ToFloat(parse.GetFieldValue("offsetY_big")),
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
            // Data file name handed to the base model for this table; it must match the data
            // file's name exactly.
            return "BodyPart.data";
        }
    }
}
	
/// <summary>
/// One body part row. Each of the small, middle and big tiers has its own scale change and its own
/// X/Y offset pair, and name and beizhu carry text.
/// </summary>
public class BodyPartEntity : AbstractEntity
{
    /// <summary>
    /// name
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// ChangeHowMuchtoSmallScale
    /// </summary>
    public float ChangeHowMuchtoSmallScale { get; set; }
    /// <summary>
    /// ChangeHowMuchtoMiddleScale
    /// </summary>
    public float ChangeHowMuchtoMiddleScale { get; set; }
    /// <summary>
    /// ChangeHowMuchtoBigScale
    /// </summary>
    public float ChangeHowMuchtoBigScale { get; set; }
    /// <summary>
    /// offsetX_small
    /// </summary>
    public float offsetX_small { get; set; }
    /// <summary>
    /// offsetY_small
    /// </summary>
    public float offsetY_small { get; set; }
    /// <summary>
    /// offsetX_middle
    /// </summary>
    public float offsetX_middle { get; set; }
    /// <summary>
    /// offsetY_middle
    /// </summary>
    public float offsetY_middle { get; set; }
    /// <summary>
    /// offsetX_big
    /// </summary>
    public float offsetX_big { get; set; }
    /// <summary>
    /// offsetY_big
    /// </summary>
    public float offsetY_big { get; set; }
    /// <summary>
    /// beizhu
    /// </summary>
    public string beizhu { get; set; }
}
