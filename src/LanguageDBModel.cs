/// <summary>
/// LanguageDBModel.cs
/// </summary>
public class LanguageDBModel : AbstractDBModel<LanguageDBModel, LanguageEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override LanguageEntity MakeEntity(GameDataTableParser parse)
    {
        // Copies LANGUAGE_ID and LANGUAGE_VALUE as raw strings; only ID is converted, so the text
        // key stays separate from the numeric row ID.
        return new LanguageEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	LANGUAGE_ID = parse.GetFieldValue("LANGUAGE_ID"),
	            LANGUAGE_VALUE = parse.GetFieldValue("LANGUAGE_VALUE"),
        };
    }

    /// <summary>
    /// 访问数据文件名字
    /// </summary>
    protected override string FileName
    {
        get
        {
            // Data file name supplied to the base model.
            return "Language.data";
        }
    }
}
	
/// <summary>
/// Pairs a text key with its text value; the numeric ID inherited from AbstractEntity is a separate
/// field.
/// </summary>
public class LanguageEntity : AbstractEntity
{
    /// <summary>
    /// LANGUAGE_ID
    /// </summary>
    public string LANGUAGE_ID { get; set; }
    /// <summary>
    /// LANGUAGE_VALUE
    /// </summary>
    public string LANGUAGE_VALUE { get; set; }
}
