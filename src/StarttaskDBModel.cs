/// <summary>
/// Loads the start task table; each row becomes a StarttaskEntity whose fields, apart from ID, are
/// declared on DailytaskEntity.
/// </summary>
public class StarttaskDBModel : AbstractDBModel<StarttaskDBModel, StarttaskEntity> {
	protected override string FileName {
		get { return "Starttask.data" ; }
	}

	protected override StarttaskEntity MakeEntity(GameDataTableParser parse) {
		

        return new StarttaskEntity() 
			{   
				ID = StringUtil.ToInt (parse.GetFieldValue ("ID")),
				 name = parse.GetFieldValue("name"),
				 des = parse.GetFieldValue("des"),
				 taskType = StringUtil.ToInt (parse.GetFieldValue ("taskType")),
				 value1 = StringUtil.ToInt (parse.GetFieldValue ("value1")),
				 value2 = StringUtil.ToInt (parse.GetFieldValue ("value2")),
				 reward = StringUtil.ToInt (parse.GetFieldValue ("reward")),
				 beizhu = parse.GetFieldValue("beizhu"),
			};
     
	}
}
