/// <summary>
/// Loads the settings table into SettingEntity objects; only ID is converted to a number, and every
/// other column stays text.
/// </summary>
public class SettingDBModel : AbstractDBModel<SettingDBModel, SettingEntity> {
	protected override string FileName {
		get { return "Setting.data" ; }
	}

	protected override SettingEntity MakeEntity(GameDataTableParser parse) {
		

        return new SettingEntity() 
			{   
				ID = StringUtil.ToInt (parse.GetFieldValue ("ID")),
				 Name = parse.GetFieldValue("Name"),
				 TypeName = parse.GetFieldValue("TypeName"),
				 Des1 = parse.GetFieldValue("Des1"),
				 Value1 = parse.GetFieldValue("Value1"),
				 Des2 = parse.GetFieldValue("Des2"),
				 Value2 = parse.GetFieldValue("Value2"),
				 Des3 = parse.GetFieldValue("Des3"),
				 Value3 = parse.GetFieldValue("Value3"),
			};
     
	}
}
