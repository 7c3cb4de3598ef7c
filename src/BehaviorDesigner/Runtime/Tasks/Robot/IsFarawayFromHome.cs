/*
 * Succeeds once the entity is at least m_dis away from its birth position; otherwise it fails.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// 是否离自己的出生点太远了
    /// </summary>
    [TaskCategory("Robot")]
    public class IsFarawayFromHome : EntityConditional
    {
        public float m_dis;
        public override TaskStatus OnUpdate()
        {
            // The limit is inclusive. With m_dis 20, a distance of exactly 20 already succeeds.
            if (Vector3.Distance(entity.position, entity.BornPos) >= m_dis)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
        }
    }
}
