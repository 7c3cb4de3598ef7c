/*
 * Calls entity.WanderTo with the shared expectPos and radius at most once per interval seconds; a
 * radius of 0 or less turns it off. Each tick also copies m_targetPos into mem.veryPos, and the
 * task always succeeds. GetWanderPos passes a random point near an entity through IsPosAvailable.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks.Actions;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class WanderTo : EntityAction
    {
        public SharedVector3 expectPos;
        public float radius = 3.0f;
        public float interval = 1.0f;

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

                    // expectPos is read at each call, so a value written by another task takes
                    // effect at the next interval.
                    entity.WanderTo(expectPos.Value, radius);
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
