namespace AI
{
    /// <summary>
    /// Succeeds when there is a target within the current skill's range times m_rate (a skill range of 0 has no
    /// limit).
    /// </summary>
    public class Condition_TargetInSkillRange : BTNode<EntityBase>
    {
        public float m_rate;

        public override void Init(params object[] list)
        {
            this.m_rate = (float)list[0];
        }

        public override bool Run(EntityBase obj)
        {
            AIMemory aiInfo = obj.GetAIMemory();
            EntityBase target = aiInfo.GetCurTarget(0);
            bool result = target != null && (aiInfo.curSkillRange <= 0 || obj.GetShootingDisToTarget(target) <= aiInfo.curSkillRange * this.m_rate);
            return Result(result);
        }
    }
}
