/// <summary>
/// A Tutorial row's TutorialType, by name: what the step waits for.
/// </summary>
public enum TutorialCheckType
{
    Speak,
    ClickMuscle,
    UpMuscle,
    ClickInstrument,
    UpInstrument,
    ClickAutoTimePanel,
    ClickAutoTime,
    ClickStartTaskPanel,
    ShowSuccessful,
}
