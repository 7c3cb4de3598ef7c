/*
 * Checks whether the current target is within the current skill range scaled by m_rate. It uses
 * the same visibility test and the same shooting-distance measure as IsTargetInRange.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// 目标是否在施法范围
    /// </summary>
    [TaskName("目标是否在施法范围内")]
    [TaskCategory("Robot")]
    public class IsTargetInSkillRange : EntityConditional
    {
        public float m_rate;

        public override TaskStatus OnUpdate()
        {
            bool flag = false;
            // When curSkillRange is zero or less, the task succeeds without looking at any target.
            // A positive range with no target fails.
            if (mem.curSkillRange > 0)
            {
                EntityBase target = mem.GetCurTarget();
                if (target != null)
                {
                    if (Singleton<EntityFovManager>.Instance.IsInVisibleGrass(target, entity.camp) == false)
                    {
                        return TaskStatus.Failure;
                    }
                    float dis = entity.GetShootingDisToTarget(target);
                    // The reach is curSkillRange times m_rate. With a range of 10 and m_rate 0.8,
                    // targets up to 8 away succeed, and 8.5 fails.
                    flag = dis <= mem.curSkillRange * m_rate;
                }
            }
            else
            {
                flag = true;
            }
            return flag ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
