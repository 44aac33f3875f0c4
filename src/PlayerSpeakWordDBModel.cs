/// <summary>
/// Loads the player phrase table, turning each row into a PlayerSpeakWordEntity that has only an
/// integer ID and a text name.
/// </summary>
public class PlayerSpeakWordDBModel : AbstractDBModel<PlayerSpeakWordDBModel, PlayerSpeakWordEntity> {
	protected override string FileName {
		get { return "PlayerSpeakWord.data" ; }
	}

	protected override PlayerSpeakWordEntity MakeEntity(GameDataTableParser parse) {
		

        return new PlayerSpeakWordEntity() 
			{   
				ID = StringUtil.ToInt (parse.GetFieldValue ("ID")),
				 name = parse.GetFieldValue("name"),
			};
     
	}
}
