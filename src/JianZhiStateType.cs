/// <summary>
/// Whether a part-time job is running, as StatePanel shows it.
/// </summary>
public enum JianZhiStateType
{
    InWork,
    NotWork,
}
