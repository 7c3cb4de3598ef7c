/*
 * Buff leaf that blocks one skill type on an entity while active, calling DenySkillType on Run and
 * UnDenySkillType on quit.
 */
namespace Buff
{
    public class Action_UpdateSkillDenyType : BTNode<BuffEventContext>
    {
        //屏蔽哪类技能
        public int m_skillType;
        //谁屏蔽技能
        public int m_who;
        public Action_UpdateSkillDenyType()
        {
        }
        public override void Init(params object[] list)
        {
            // list[0] is the skill type and list[1] the entity selector, both boxed ints.
            m_skillType = (int)list[0];
            m_who = (int)list[1];
        }
        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            entity.DenySkillType(m_skillType);

            return true;
        }
        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            entity.UnDenySkillType(m_skillType, false);
        }
    }
}
