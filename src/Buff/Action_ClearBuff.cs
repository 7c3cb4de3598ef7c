/*
 * When run, asks BuffMgr to clear buffs of the kind m_nice from the entity in slot m_who; On_Quit
 * restores nothing, so the clearing stays.
 */
using UnityEngine;

namespace Buff {
    public class Action_ClearBuff : BTNode<BuffEventContext>
    {
        public int m_who;
        public int m_nice;

        public Action_ClearBuff()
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
            BuffMgr.Instance.ClearBuff(entity, m_nice);
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            //do nothing
        }
    }
}
