/*
 * Buff leaf that adds a cooldown rate for one skill type to an entity on each Run and removes the
 * summed amount on quit.
 */
namespace Buff
{
    /// <summary>
    /// 减cd
    /// </summary>
    public class Action_UpdateCDRate : BTNode<BuffEventContext>
    {
        public int m_who;
        public int m_skillType;
        public float m_percentval;

        private float m_count;

        public Action_UpdateCDRate()
        {
        }
        public override void Init(params object[] list)
        {
            m_who = (int)list[0];
            m_skillType = (int)list[1];
            m_percentval = (float)list[2];
        }
        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            if (entity != null)
            {
                entity.AddSkillCDRate(m_skillType, m_percentval);

                // Summed only when the entity exists, so On_Quit undoes exactly what was applied;
                // two Runs of 0.1 store 0.2.
                m_count += m_percentval;
            }
            return true;
        }


        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            if (entity != null)
            {
                entity.AddSkillCDRate(m_skillType, -1 * m_count);
            }
            // Reset even when the entity is gone, so a later activation starts from zero.
            m_count = 0;
        }

    }
}
