//
// CheckFlagTower.cs
//

using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class CheckFlagTower : EntityConditional
    {
        EntityFlagTower tower;

        /// <summary>
        /// Looks up the tower once per start, using the same camp-based ID rule as the occupy step.
        /// The `as` cast leaves tower null if the entity found is not an EntityFlagTower.
        /// </summary>
        public override void OnStart()
        {
            int _tower_local_id = (entity.camp == 0) ? -10002 : -10003;
            tower = EntityManager.Instance.GetEntity(_tower_local_id) as EntityFlagTower;
        }

        public override TaskStatus OnUpdate()
        {

            // Fails while either occupy step is already running, so that step is not entered
            // again.
            if (mem.aiStep == AIMemory.AIStep.OccupyBlueFlagTower ||
                mem.aiStep == AIMemory.AIStep.OccupyFlagTower)
            {
                return TaskStatus.Failure;
            }

            if (tower == null)
            {
                return TaskStatus.Failure;
            }

            // If another camp holds the tower, this switches mem into the blue-tower occupy step
            // and succeeds. A tower held by the entity's own camp makes the task fail.
            if (tower.camp != entity.camp)
            {
                mem.aiStep = AIMemory.AIStep.OccupyBlueFlagTower;

                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }
    }
}
