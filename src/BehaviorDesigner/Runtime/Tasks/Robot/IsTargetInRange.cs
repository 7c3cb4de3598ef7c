/*
 * Checks whether the current target is within the fixed m_range, measured as shooting distance.
 * The check runs only while AI memory holds a positive current skill range.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// 目标距离是否不超过指定范围
    /// </summary>
    [TaskCategory("Robot")]
    public class IsTargetInRange : EntityConditional
    {
        public SharedFloat m_range;
        public override TaskStatus OnUpdate()
        {
            bool flag = false;
            // A skill range of zero or less skips every target check and returns Success, even
            // when there is no target.
            if (mem.curSkillRange > 0)
            {
                EntityBase target = mem.GetCurTarget();
                if (target != null)
                {
                    // A target that EntityFovManager does not report as visible to this entity's
                    // camp fails at once.
                    if (Singleton<EntityFovManager>.Instance.IsInVisibleGrass(target, entity.camp) == false)
                    {
                        return TaskStatus.Failure;
                    }
                    float dis = entity.GetShootingDisToTarget(target);
                    // The limit is inclusive and does not depend on the skill range. With m_range
                    // 6, a distance of 6 passes.
                    flag = dis <= m_range.Value;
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
