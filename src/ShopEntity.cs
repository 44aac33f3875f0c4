/// <summary>
/// One shop row: text fields plus integer costType and costValue.
/// </summary>
public class ShopEntity : AbstractEntity { 
	public string name { get; set ; }
	public string des { get; set ; }
	public string item { get; set ; }
	public int costType { get; set ; }
	public int costValue { get; set ; }
	public string image { get; set ; }
	public string beizhu { get; set ; }
}
