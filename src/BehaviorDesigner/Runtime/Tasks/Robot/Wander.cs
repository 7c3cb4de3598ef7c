/*
 * Calls entity.Wander(radius) at most once per interval seconds; a radius of 0 or less turns it
 * off. Each tick also copies m_targetPos into mem.veryPos, and the task always succeeds.
 * GetWanderPos passes a random point within radius of an entity through IsPosAvailable and returns
 * what that writes back.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks.Actions;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class Wander : EntityAction
    {
        public float radius = 3.0f;
        public float interval = 1.0f;

        /// <summary>
        /// nextTime starts at 0, so the first tick wanders at once. For example, interval 1 at t
        /// 3.2 schedules the next wander for t 4.2.
        /// </summary>
        private float nextTime = 0f;

        private Vector3 m_targetPos;
        public override TaskStatus OnUpdate()
        {
            float curTime = Time.time;

            mem.veryPos = m_targetPos;

            if (radius > 0)
            {
                if (curTime >= nextTime)
                {
                    nextTime = curTime + interval;

                    entity.Wander(radius);
                }
            }

            return TaskStatus.Success;
        }

        private Vector3 GetWanderPos(EntityBase obj)
        {
            Vector3 resultPos = UtilsExtends.RandomPos(obj.position, radius);
            UtilsExtends.IsPosAvailable(resultPos, out resultPos, obj.navMeshAreaMask);
            return resultPos;
        }
    }
}
