/*
 * Compares this entity's HP with the HP of the target held in AI memory and succeeds only when its
 * own HP is higher by more than diff.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// 与目标HP的差值大于一定值
    /// </summary>
    [TaskDescription("与目标HP的差值大于一定值")]
    [TaskCategory("Robot")]
    public class IsHPDiffTarget : EntityConditional
    {
        public float diff;
        public override TaskStatus OnUpdate()
        {
            EntityBase ret = mem.GetCurTarget();
            // With no current target the check fails.
            if (ret == null)
            {
                return TaskStatus.Failure;
            }
            // HP values are read as integers and compared strictly. Self 500, target 300 and diff
            // 150 gives 200 > 150, which is Success; a diff of 200 fails.
            if (entity.GetRealFinalAttrAsInt(E_BaseAttr.HP) - ret.GetRealFinalAttrAsInt(E_BaseAttr.HP) > diff)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
        }
    }
}
