/// <summary>
/// A work skill row's SpendType: 1 learned with money, 2 with muscle, 3 after enough videos.
/// </summary>
public enum WorkSkillSpendType
{
    CostMoney = 1,
    CostMuscle = 2,
    CostVideo = 3,
}
