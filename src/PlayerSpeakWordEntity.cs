/// <summary>
/// One phrase row: the inherited ID plus its text name.
/// </summary>
public class PlayerSpeakWordEntity : AbstractEntity { 
	public string name { get; set ; }
}
