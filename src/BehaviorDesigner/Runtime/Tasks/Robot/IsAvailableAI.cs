/*
 * Gates the AI: succeeds only when MoveController reports isSendMoveProto, the entity exists,
 * CanDoAI is true and IsUnAvailable is false. The null check comes before the entity calls.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class IsAvailableAI : EntityConditional
    {

        public override TaskStatus OnUpdate()
        {
            if (MoveController.Instance.isSendMoveProto
                && entity != null
                && entity.CanDoAI()
                && !entity.IsUnAvailable())
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }
    }
}
