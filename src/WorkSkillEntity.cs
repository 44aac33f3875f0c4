/// <summary>
/// One work skill row: buff fields as in PlaceEntity, an integer spend type, text costMuscle and
/// integer money and video costs.
/// </summary>
public class WorkSkillEntity : AbstractEntity { 
	public string name { get; set ; }
	public string des { get; set ; }
	public int methodBuff { get; set ; }
	public int buffType { get; set ; }
	public float buffValue { get; set ; }
	public int SpendType { get; set ; }
	public string costMuscle { get; set ; }
	public int CostMoney { get; set ; }
	public int CostVideo { get; set ; }
}
