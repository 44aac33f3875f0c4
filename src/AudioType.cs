/// <summary>
/// The UI sounds that AudioManager.PlayAudio plays: a panel opening, a panel closing, a success.
/// </summary>
public enum AudioType
{
    OpenUI,
    HideUI,
    Successful,
}
