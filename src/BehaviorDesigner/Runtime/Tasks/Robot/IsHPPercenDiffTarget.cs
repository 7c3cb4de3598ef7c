/*
 * Compares HpRate with the target's HpRate and succeeds only when its own rate is ahead by more
 * than diff.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// 与目标HP相比的差数大于一定值
    /// </summary>
    [TaskCategory("Robot")]
    public class IsHPPercenDiffTarget : EntityConditional
    {
        public float diff;
        public override TaskStatus OnUpdate()
        {
            EntityBase ret = mem.GetCurTarget();
            if (ret == null)
            {
                return TaskStatus.Failure;
            }
            // Strict comparison. Self 0.9, target 0.5 and diff 0.4 gives Failure, because 0.4 is
            // not greater than 0.4.
            if (entity.HpRate - ret.HpRate > diff)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
        }
    }
}
