/*
 * Buff leaf that sets an entity's skill spread type to a configured value while active and sets it
 * to 0 on quit.
 */
namespace Buff
{
    public class Action_ShotSkillSpread : BTNode<BuffEventContext>
    {
        public int m_who;
        public int m_type;
        public Action_ShotSkillSpread()
        {
        }
        public override void Init(params object[] list)
        {
            m_who = (int)list[0];
            m_type = (int)list[1];
        }
        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            entity.skillSpreadType = m_type;
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            // Resets to 0, not to the value held before Run.
            entity.skillSpreadType = 0;
        }
    }
}
