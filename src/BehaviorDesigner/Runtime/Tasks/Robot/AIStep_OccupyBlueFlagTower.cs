//
// AIStep_OccupyBlueFlagTower.cs
//

using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class AIStep_OccupyBlueFlagTower : EntityAction
    {
        /// <summary>
        /// Holds the tower once a lookup has found it. A failed cast leaves it null, so the lookup
        /// runs again on the next tick.
        /// </summary>
        EntityFlagTower tower;
        /// <summary>
        /// Gives the movement hysteresis: the entity walks until it is under 1 unit from the tower,
        /// then waits until it is beyond tower.m_range. For example, with m_range 5 it holds still
        /// anywhere between 1 and 5 units away.
        /// </summary>
        bool moving = true;

        float timer = 0;
        float checkTimer = 0;

        public override void OnAwake()
        {
            moving = true;
        }

        public override TaskStatus OnUpdate()
        {
            // The tower ID depends on the camp: camp 0 uses one ID and every other camp uses the
            // other.
            int _tower_local_id = (entity.camp == 0) ? -10002 : -10003;

            if (tower == null)
            {
                tower = EntityManager.Instance.GetEntity(_tower_local_id) as EntityFlagTower;
            }

            var dis = UtilsExtends.DistanceOnXZ(entity.position, tower.position);
            if (dis > tower.m_range)
            {
                moving = true;
            }

            if (moving && dis < 1.0f)
            {
                moving = false;
            }

            if (moving)
            {
                entity.MoveTo(tower.position);
            }

            // Once the tower's camp matches the entity's, the occupy step ends. The task succeeds
            // either way.
            if (tower.camp == entity.camp)
            {
                mem.aiStep = AIMemory.AIStep.None;
                return TaskStatus.Success;
            }

            return TaskStatus.Success;
        }
    }
}
