//
// SaveHpPercent.cs
// 保存血量比例
//

using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class SaveHpPercent : EntityAction
    {
        public override TaskStatus OnUpdate()
        {
            mem.SaveHpPercent();
            // Always returns Failure after saving the HP percent, so a parent selector moves on to
            // its next child.
            return TaskStatus.Failure;
        }
    }
}
