/// <summary>
/// Loads the work skill table into WorkSkillEntity objects; it reads the same buff columns as
/// PlaceDBModel, plus spend and cost columns.
/// </summary>
public class WorkSkillDBModel : AbstractDBModel<WorkSkillDBModel, WorkSkillEntity> {
	protected override string FileName {
		get { return "WorkSkill.data" ; }
	}

	protected override WorkSkillEntity MakeEntity(GameDataTableParser parse) {
		

        return new WorkSkillEntity() 
			{   
				ID = StringUtil.ToInt (parse.GetFieldValue ("ID")),
				 name = parse.GetFieldValue("name"),
				 des = parse.GetFieldValue("des"),
				 methodBuff = StringUtil.ToInt (parse.GetFieldValue ("methodBuff")),
				 buffType = StringUtil.ToInt (parse.GetFieldValue ("buffType")),
				 buffValue = StringUtil.ToFloat (parse.GetFieldValue ("buffValue")),
				 SpendType = StringUtil.ToInt (parse.GetFieldValue ("SpendType")),
				 costMuscle = parse.GetFieldValue("costMuscle"),
				 CostMoney = StringUtil.ToInt (parse.GetFieldValue ("CostMoney")),
				 CostVideo = StringUtil.ToInt (parse.GetFieldValue ("CostVideo")),
			};
     
	}
}
