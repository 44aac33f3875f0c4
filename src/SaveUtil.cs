/// <summary>
/// An empty class: it declares no members and holds no state.
/// </summary>
public class SaveUtil
{
}
