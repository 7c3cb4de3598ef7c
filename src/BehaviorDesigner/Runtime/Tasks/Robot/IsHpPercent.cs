/*
 * Succeeds when the entity's own HpRate lies in the shared range from m_rateMin to m_rateMax, both
 * ends inclusive.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// 自身HP百分比
    /// </summary>
    [TaskCategory("Robot")]
    public class IsHPPercent : EntityConditional
    {
        public SharedFloat m_rateMin;
        public SharedFloat m_rateMax;
        public override TaskStatus OnUpdate()
        {
            // A maximum of zero or less means no upper bound. With min 0.3 and max 0, any HpRate
            // of 0.3 or above passes.
            if (entity.HpRate >= m_rateMin.Value && (entity.HpRate <= m_rateMax.Value || m_rateMax.Value <= 0))
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
        }
    }
}
