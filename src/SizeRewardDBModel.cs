/// <summary>
/// Loads the size reward table into SizeRewardEntity objects; the three size columns are parsed as
/// floats and MoneyReward as an int.
/// </summary>
public class SizeRewardDBModel : AbstractDBModel<SizeRewardDBModel, SizeRewardEntity> {
	protected override string FileName {
		get { return "SizeReward.data" ; }
	}

	protected override SizeRewardEntity MakeEntity(GameDataTableParser parse) {
		

        return new SizeRewardEntity() 
			{   
				ID = StringUtil.ToInt (parse.GetFieldValue ("ID")),
				 Name = parse.GetFieldValue("Name"),
				 TargetName = parse.GetFieldValue("TargetName"),
				 StartSize = StringUtil.ToFloat (parse.GetFieldValue ("StartSize")),
				 MaxSize = StringUtil.ToFloat (parse.GetFieldValue ("MaxSize")),
				 EachRewardSize = StringUtil.ToFloat (parse.GetFieldValue ("EachRewardSize")),
				 MoneyReward = StringUtil.ToInt (parse.GetFieldValue ("MoneyReward")),
				 SpriteName = parse.GetFieldValue("SpriteName"),
				 beizhu = parse.GetFieldValue("beizhu"),
			};
     
	}
}
