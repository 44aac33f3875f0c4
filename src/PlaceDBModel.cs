/// <summary>
/// Turns each row of the place table into a PlaceEntity, converting numeric columns and copying
/// text columns as they are read.
/// </summary>
public class PlaceDBModel : AbstractDBModel<PlaceDBModel, PlaceEntity> {
	protected override string FileName {
		get { return "Place.data" ; }
	}

	protected override PlaceEntity MakeEntity(GameDataTableParser parse) {
		

        return new PlaceEntity() 
			{   
				ID = StringUtil.ToInt (parse.GetFieldValue ("ID")),
				 name = parse.GetFieldValue("name"),
				 des = parse.GetFieldValue("des"),
				 methodBuff = StringUtil.ToInt (parse.GetFieldValue ("methodBuff")),
				 buffType = StringUtil.ToInt (parse.GetFieldValue ("buffType")),
				 buffValue = StringUtil.ToFloat (parse.GetFieldValue ("buffValue")),
				 costMoney = StringUtil.ToInt (parse.GetFieldValue ("costMoney")),
				 spriteName = parse.GetFieldValue("spriteName"),
				 beizhu = parse.GetFieldValue("beizhu"),
			};
     
	}
}
