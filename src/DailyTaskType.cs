/// <summary>
/// A task row's taskType (Dailytask and Starttask): 1 muscle level-ups, 2 instrument level-ups,
/// 3 part-time jobs started.
/// </summary>
public enum DailyTaskType
{
    Up_MuscleLevel = 1,
    Up_Instrument = 2,
    Up_JianZhi = 3,
}
