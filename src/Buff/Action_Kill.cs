/*
 * Buff leaf that plays the death of the entity chosen by list[0] on every Run; quitting has
 * nothing to undo.
 */
using Engine;
using Engine.Utility;

namespace Buff
{
    public class Action_Kill : BTNode<BuffEventContext>
    {
        public int m_who;
        public Action_Kill()
        {
        }
        public override void Init(params object[] list)
        {
            m_who = (int)list[0];
        }
        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            // Who(m_who) must resolve to an entity, as the result is used directly.
            entity.AniDie(null, true);
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            
        }
    }
}
