/*
 * Sets buff deny type m_nice on the entity in slot m_who while the action runs, and resets it on
 * quit.
 */
using UnityEngine;

namespace Buff {
    public class Action_DenyBuff : BTNode<BuffEventContext>
    {
        public int m_who;
        public int m_nice;

        public Action_DenyBuff()
        {
        }

        public override void Init(params object[] list)
        {
            m_who = (int)list[0];
            m_nice = (int)list[1];
        }

        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            entity.SetBuffDenyType(m_nice);
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            // Quitting writes 0 rather than any earlier deny type, so a value set before Run is
            // not restored.
            entity.SetBuffDenyType(0);
        }
    }
}
