using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Actions
{
    [TaskCategory("Robot")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}MoveTowardsIcon.png")]
    public class GetAttr : EntityAction
    {
        public int attrId;
        public SharedFloat result;

        public override TaskStatus OnUpdate()
        {
            // Assigning to the shared variable itself, rather than to its Value, rebinds the
            // reference for this task.
            result = entity.GetRealFinalAttr(attrId);
            return TaskStatus.Success;
        }
    }
}
