/// <summary>
/// How StatePanel's hide button leaves the character: shown with the status panel, or hidden with it.
/// </summary>
public enum ShowRoleWay
{
    Show,
    Hide,
}
