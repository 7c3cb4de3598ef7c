/*
 * Sets the entity's current target. It starts from an entity fetched by index, then may replace
 * that according to m_type, and always succeeds.
 */
namespace AI
{
    public class Action_SetTarget : BTNode<EntityBase>
    {
        public int m_index;
        public int m_type;
        private EntityBase m_focusTarget;
        public override void Init(object[] list)
        {
            this.m_index = (int)list[0];
            this.m_type = (int)list[1];
        }
        public override bool Run(EntityBase obj)
        {
            // The index lookup is retried on every run until it returns a non-null entity, which
            // is then cached in the node.
            if (this.m_focusTarget == null)
            {
                this.m_focusTarget = EntityManager.Instance.GetEntityByIndex(this.m_index);
            }
            AIMemory aIMemory = obj.GetAIMemory();
            if (aIMemory.curTrg == null)
            {
                aIMemory.curTrg = this.m_focusTarget;
            }
            // The default target fills curTrg only when it is empty. Type 1 then switches to
            // mostDamageTarget, but only if CheckTarget with 2 accepts it.
            if (this.m_type == 1)
            {
                if (aIMemory.CheckTarget(aIMemory.mostDamageTarget, 2) != null)
                {
                    aIMemory.curTrg = aIMemory.mostDamageTarget;
                }
            }
            else if (this.m_type == 2)
            {
                // Type 2 tries PickTargetByType(2, 41) first and falls back to PickTargetByType(2,
                // 1). curTrg changes only when one of them returns an entity.
                EntityBase entityBase = aIMemory.PickTargetByType(2, 41);
                if (entityBase == null)
                {
                    entityBase = aIMemory.PickTargetByType(2, 1);
                }
                if (entityBase != null)
                {
                    aIMemory.curTrg = entityBase;
                }
            }
            return base.Result(true);
        }
    }
}
