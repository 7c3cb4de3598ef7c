/*
 * Switches the entity into OccupyBlueFlagTower when the tower it tracks belongs to another camp,
 * returning the raw bool rather than going through Result. The tower is looked up once and cached:
 * camp 0 uses id -10002, any other camp uses -10003. It returns false while the entity is already
 * in either occupy step.
 */
using UnityEngine;

namespace AI
{
    public class Condition_CheckFlagTower : BTNode<EntityBase>
    {
		private EntityFlagTower tower;
        public override void Init(params object[] list)
        {
        }

        public override bool Run(EntityBase obj)
        {
            bool result = false;
            AIMemory info = obj.GetAIMemory();
			int opposite = obj.camp == 0 ? 2 : 3;
			if (tower == null)
			{
				tower = EntityManager.Instance.GetEntity(-10000 - opposite) as EntityFlagTower;
			}
			if (info.aiStep == AIMemory.AIStep.OccupyBlueFlagTower ||
				info.aiStep == AIMemory.AIStep.OccupyFlagTower)
            {
                return false;
            }
            if (tower.camp != obj.camp)
            {
                info.aiStep = AIMemory.AIStep.OccupyBlueFlagTower;
                return true;
            }
            return false;
        }
    }
}
