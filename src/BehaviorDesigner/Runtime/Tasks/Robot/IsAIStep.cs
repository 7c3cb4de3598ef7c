//
// IsAIStep.cs
//

using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class IsAIStep : EntityConditional
    {
        public AIMemory.AIStep m_aiStep;

        public override TaskStatus OnUpdate()
        {
            // Succeeds only while mem.aiStep equals this task's m_aiStep; steps are set by tasks
            // such as CheckFlagTower.
            return (mem.aiStep == m_aiStep) ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
