/// <summary>
/// One size reward row with float start, max and per-reward sizes, an integer money reward and text
/// names.
/// </summary>
public class SizeRewardEntity : AbstractEntity { 
	public string Name { get; set ; }
	public string TargetName { get; set ; }
	public float StartSize { get; set ; }
	public float MaxSize { get; set ; }
	public float EachRewardSize { get; set ; }
	public int MoneyReward { get; set ; }
	public string SpriteName { get; set ; }
	public string beizhu { get; set ; }
}
