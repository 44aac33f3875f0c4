/// <summary>
/// Holds one place row as loaded by PlaceDBModel; ID comes from AbstractEntity, and buffValue is
/// the only fractional field.
/// </summary>
public class PlaceEntity : AbstractEntity { 
	public string name { get; set ; }
	public string des { get; set ; }
	public int methodBuff { get; set ; }
	public int buffType { get; set ; }
	public float buffValue { get; set ; }
	public int costMoney { get; set ; }
	public string spriteName { get; set ; }
	public string beizhu { get; set ; }
}
