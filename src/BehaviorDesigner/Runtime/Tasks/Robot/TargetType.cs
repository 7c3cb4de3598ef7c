namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// How a target is picked, as AIMemory.ChooseTarget's type (1: the nearest).
    /// </summary>
    public enum TargetType
    {
        距离最近的 = 1,
    }

    /// <summary>
    /// Whose units are looked at, as AIMemory's who (0 all, 1 mates, 2 enemies).
    /// </summary>
    public enum TargetCamp
    {
        敌方 = 2,
    }
}
