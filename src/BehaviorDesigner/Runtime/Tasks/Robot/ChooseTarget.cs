//
// ChooseTarget.cs
// 选取目标
//

using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// *使用前应该确保视野是最新的
    /// 1.UpdateView
    /// 2.ChooseTarget
    /// </summary>
	[TaskDescription("选取目标")]
    [TaskCategory("Robot")]
    public class ChooseTarget : EntityAction
    {
        /// <summary>
        /// This list is passed unchanged to mem.ChooseTarget as its priority list.
        /// </summary>
        public int[] m_priorList;

        public TargetCamp m_who = TargetCamp.敌方;
        public TargetType m_type = TargetType.距离最近的;
        /// <summary>
        /// This field is private and is never reassigned, so every call passes 1.
        /// </summary>
        int m_from = 1; //1视野中 其他视野外

        public bool m_update = true;

        public override TaskStatus OnUpdate()
        {
            var target = mem.ChooseTarget((int)m_who, m_from, (int)m_type, m_update, m_priorList);
            // Succeeds only when a target comes back. The target itself is not stored here.
            return (target != null) ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
