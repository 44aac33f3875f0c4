/// <summary>
/// One tutorial row: type and label text, integer click, animation, UpID and mask fields, and
/// beizhu.
/// </summary>
public class TutorialEntity : AbstractEntity { 
	public string TutorialType { get; set ; }
	public string TutorialLabel { get; set ; }
	public int NeedClickTime { get; set ; }
	public int HandAnimationWay { get; set ; }
	public int UpID { get; set ; }
	public int NeedMask { get; set ; }
	public string beizhu { get; set ; }
}
