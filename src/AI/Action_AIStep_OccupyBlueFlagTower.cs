/*
 * Moves the entity to a flag tower and ends the step once the tower's camp matches the entity's
 * camp. The tower is looked up once and cached in the node.
 */
using UnityEngine;
namespace AI
{
    public class Action_AIStep_OccupyBlueFlagTower : BTNode<EntityBase>
    {
        private EntityFlagTower tower;
        private float timer;
        private float checkTimer;
        private bool moving = true;
        public override void Init(object[] list)
        {
            this.moving = true;
        }
        public override void On_Enter(EntityBase obj)
        {
            base.On_Enter(obj);
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            // Camp 0 looks up entity id -10002; any other camp looks up -10003 (-10000 minus 2 or
            // 3).
            int num = (obj.camp == 0) ? 2 : 3;
            if (this.tower == null)
            {
                this.tower = (EntityManager.Instance.GetEntity(-10000 - num) as EntityFlagTower);
            }
            float num2 = UtilsExtends.DistanceOnXZ(obj.position, this.tower.position);
            // The moving flag gives hysteresis. Leaving the tower's m_range turns moving on.
            // Getting within 1 unit turns it off, and it stays off while the entity remains inside
            // the range, so MoveTo is not reissued there.
            if (num2 > this.tower.m_range)
            {
                this.moving = true;
            }
            if (this.moving && num2 < 1f)
            {
                this.moving = false;
            }
            if (this.moving)
            {
                obj.MoveTo(this.tower.position);
            }
            if (this.tower.camp == obj.camp)
            {
                aIMemory.aiStep = AIMemory.AIStep.None;
                return true;
            }
            return true;
        }
    }
}
