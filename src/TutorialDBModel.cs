/// <summary>
/// Loads the tutorial table into TutorialEntity objects, one per row.
/// </summary>
public class TutorialDBModel : AbstractDBModel<TutorialDBModel, TutorialEntity> {
	protected override string FileName {
		get { return "Tutorial.data" ; }
	}

	protected override TutorialEntity MakeEntity(GameDataTableParser parse) {
		

        return new TutorialEntity() 
			{   
				ID = StringUtil.ToInt (parse.GetFieldValue ("ID")),
				 TutorialType = parse.GetFieldValue("TutorialType"),
				 TutorialLabel = parse.GetFieldValue("TutorialLabel"),
				 NeedClickTime = StringUtil.ToInt (parse.GetFieldValue ("NeedClickTime")),
				 HandAnimationWay = StringUtil.ToInt (parse.GetFieldValue ("HandAnimationWay")),
				 UpID = StringUtil.ToInt (parse.GetFieldValue ("UpID")),
				 NeedMask = StringUtil.ToInt (parse.GetFieldValue ("NeedMask")),
				 beizhu = parse.GetFieldValue("beizhu"),
			};
     
	}
}
