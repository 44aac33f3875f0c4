/// <summary>
/// ClothesDBModel.cs
/// </summary>
public class ClothesDBModel : AbstractDBModel<ClothesDBModel, ClothesEntity>
{
    /// <summary>
    /// 数据表数据项构造
    /// </summary>
    /// <param name="parse">数据表解析对象</param>
    /// <returns></returns>
    protected override ClothesEntity MakeEntity(GameDataTableParser parse)
    {
        return new ClothesEntity
        {
            ID = StringUtil.ToInt(parse.GetFieldValue("ID")),
            	name = parse.GetFieldValue("name"),
	            dressType = StringUtil.ToInt(parse.GetFieldValue("dressType")),
	            methodBuff = StringUtil.ToInt(parse.GetFieldValue("methodBuff")),
	            buffType = StringUtil.ToInt(parse.GetFieldValue("buffType")),
	            buffValue = StringUtil.ToFloat(parse.GetFieldValue("buffValue")),
	            costMoney = StringUtil.ToInt(parse.GetFieldValue("costMoney")),
	            image = parse.GetFieldValue("image"),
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
            return "Clothes.data";
        }
    }
}
	
public class ClothesEntity : AbstractEntity
{
    /// <summary>
    /// name
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 脱搭表
    /// </summary>
    public int dressType { get; set; }
    /// <summary>
    /// 增益加成方法
    /// </summary>
    public int methodBuff { get; set; }
    /// <summary>
    /// 增益加成类型
    /// </summary>
    public int buffType { get; set; }
    /// <summary>
    /// 增益加成
    /// </summary>
    public float buffValue { get; set; }
    /// <summary>
    /// costMoney
    /// </summary>
    public int costMoney { get; set; }
    /// <summary>
    /// image
    /// </summary>
    public string image { get; set; }
    /// <summary>
    /// beizhu
    /// </summary>
    public string beizhu { get; set; }
}
