//
// UpdateView.cs
// 更新视野
//

using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// Refreshes mem's view using the configured angle, radius, camp and rate, and can optionally
    /// pick a target from it straight away.
    /// </summary>
    [TaskDescription("更新视野")]
    [TaskCategory("Robot")]
    public class UpdateView : EntityAction
    {
        [Tooltip("视野角度")]
        public int m_angle;

        [Tooltip("视野半径")]
        public SharedFloat m_radius;

        [Tooltip("目标类型 0全部 1友方 2敌方")]
        public TargetCamp m_type = TargetCamp.敌方;

        [Tooltip("更新视野后是否立即从中随机选取一个敌对目标")]
        public bool m_IsPickTarget = false;

        public TargetType m_picktype = TargetType.距离最近的;

        [Tooltip("当前攻击半径比例，当radius=0时，视野半径使用攻击半径*rate")]
        public float m_rate;

        public override TaskStatus OnUpdate()
        {
            // Without memory there is nothing to refresh, so the task fails.
            if (mem == null)
            {
                return TaskStatus.Failure;
            }

            // m_type serves both here and as the camp passed to ChooseTarget below.
            mem.UpdateView(m_angle, m_radius.Value, (int)m_type, m_rate);

            if (m_IsPickTarget)
            {
                // Picks from the in-view source 1. The result is not checked, so the task succeeds
                // whether or not a target was found.
                mem.ChooseTarget((int)m_type, 1, (int)m_picktype);
            }

            return TaskStatus.Success;
        }
    }
}
