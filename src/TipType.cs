/// <summary>
/// The kinds of floating tip that TipPanel shows, each with its own template.
/// </summary>
public enum TipType
{
    MessageTip,
    ClickAddMuscleTip,
    MuscleValueChangeTip,
}
