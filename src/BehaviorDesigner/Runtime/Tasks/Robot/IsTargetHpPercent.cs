/*
 * Succeeds when the current target's HpRate lies between m_rateMin and m_rateMax inclusive. It
 * fails when there is no target.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// 目标HP百分比是否在指定范围内
    /// </summary>
    [TaskCategory("Robot")]
    public class IsTargetHPPercent : EntityConditional
    {
        public float m_rateMin;
        public float m_rateMax;
        public override TaskStatus OnUpdate()
        {
            EntityBase target = mem.GetCurTarget();
            if (target == null)
            {
                return TaskStatus.Failure;
            }
            // Unlike IsHPPercent, a maximum of 0 is not taken as unbounded here. It limits the
            // range to rates at or below 0.
            if (target.HpRate >= m_rateMin && target.HpRate <= m_rateMax)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
        }
    }
}
