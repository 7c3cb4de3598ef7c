/*
 * Asks the entity's AIMemory to pick a target and succeeds only if one was found.
 */
namespace AI
{
    public class Action_ChooseTarget : BTNode<EntityBase>
    {
        public int m_who;
        public int m_from;
        public int m_type;
        public int m_update;
        public int[] m_priorList;
        public override void Init(object[] list)
        {
            this.m_who = (int)list[0];
            this.m_from = (int)list[1];
            this.m_type = (int)list[2];
            this.m_update = (int)list[3];
            // The fifth entry is optional. When it is absent, m_priorList stays null and null is
            // what ChooseTarget receives.
            if (list.Length >= 5)
            {
                this.m_priorList = (int[])list[4];
            }
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            if (aIMemory == null)
            {
                return false;
            }
            EntityBase entityBase = aIMemory.ChooseTarget(this.m_who, this.m_from, this.m_type, this.m_update == 1, this.m_priorList);
            // Fails at once when the entity has no AIMemory. Otherwise an m_update value of
            // exactly 1 is passed as true.
            return base.Result(entityBase != null);
        }
    }
}
