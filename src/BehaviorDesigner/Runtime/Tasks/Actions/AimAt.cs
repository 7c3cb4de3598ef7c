/*
 * Turns the entity's aim toward the memory's current target if there is one and it is not
 * unavailable. With m_forcast equal to 1 it passes the target entity itself; any other value
 * passes only the target's current position.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Actions
{
    [TaskCategory("Robot")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}MoveTowardsIcon.png")]
    public class AimAt : EntityAction
    {
        [Tooltip("是否预测走位 0否1是")]
        public int m_forcast;

        public override TaskStatus OnUpdate()
        {
            var target = mem.GetCurTarget();
            if (target != null && !target.IsUnAvailable())
            {
                if (m_forcast == 1)
                {
                    entity.AIAimAt(target, null);
                }
                else
                {
                    //瞄准打击目标
                    entity.AIAimAt(target.position, null);
                }
            }
            // The task succeeds even when there is no usable target, so it never stops its parent.
            return TaskStatus.Success;
        }
    }
}
