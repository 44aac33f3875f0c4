/// <summary>
/// One settings row: a name, a type name and three description and value pairs, all stored as
/// strings.
/// </summary>
public class SettingEntity : AbstractEntity { 
	public string Name { get; set ; }
	public string TypeName { get; set ; }
	public string Des1 { get; set ; }
	public string Value1 { get; set ; }
	public string Des2 { get; set ; }
	public string Value2 { get; set ; }
	public string Des3 { get; set ; }
	public string Value3 { get; set ; }
}
