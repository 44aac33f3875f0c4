/// <summary>
/// Loads the shop table into ShopEntity objects, converting ID, costType and costValue to integers
/// and keeping the other columns as text.
/// </summary>
public class ShopDBModel : AbstractDBModel<ShopDBModel, ShopEntity> {
	protected override string FileName {
		get { return "Shop.data" ; }
	}

	protected override ShopEntity MakeEntity(GameDataTableParser parse) {
		

        return new ShopEntity() 
			{   
				ID = StringUtil.ToInt (parse.GetFieldValue ("ID")),
				 name = parse.GetFieldValue("name"),
				 des = parse.GetFieldValue("des"),
				 item = parse.GetFieldValue("item"),
				 costType = StringUtil.ToInt (parse.GetFieldValue ("costType")),
				 costValue = StringUtil.ToInt (parse.GetFieldValue ("costValue")),
				 image = parse.GetFieldValue("image"),
				 beizhu = parse.GetFieldValue("beizhu"),
			};
     
	}
}
