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
            // Assigning to its Value, rather than to the shared variable itself, keeps the
            // reference shared with other tasks.
            result.Value = entity.GetRealFinalAttr(attrId);
            return TaskStatus.Success;
        }
    }
}
