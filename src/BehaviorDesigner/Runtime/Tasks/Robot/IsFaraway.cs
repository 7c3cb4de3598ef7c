/*
 * Succeeds when the entity's XZ distance to the shared pos is at least m_dis. Exactly equal counts
 * as far.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class IsFaraway : EntityConditional
    {
        public SharedVector3 pos;
        public SharedFloat m_dis;

        public override TaskStatus OnUpdate()
        {
            return (UtilsExtends.DistanceOnXZ(entity.position, pos.Value) >= m_dis.Value)
                ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
