/*
 * Buff leaf that pushes an AI onto an entity when run and pops it on quit; AIMgr builds the AI
 * from an id and a parameter list.
 */
using AI;
using System.Collections.Generic;

namespace Buff
{
    public class Action_PushAI : BTNode<BuffEventContext>
    {
        public int m_who;
        public int m_aiid;
        public List<object> m_aiparams;

        public Action_PushAI()
        {
        }
        public override void Init(params object[] list)
        {
            m_who = (int)list[0];
            m_aiid = (int)list[1];
            // list[2] must be a List<object>; its items become the parameters passed to CreateAI.
            m_aiparams = (List<object>)list[2];
        }
        public override bool Run(BuffEventContext context)
        {
            // An id of zero or less turns the node off, and On_Quit checks the same condition, so
            // nothing is popped when nothing was pushed.
            if (m_aiid > 0)
            {
                EntityBase entity = context.Who(m_who);

                AIBase ai = AIMgr.Instance.CreateAI(m_aiid, m_aiparams.ToArray());
                entity.PushAI(ai);
            }

            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            if (m_aiid > 0)
            {
                EntityBase entity = context.Who(m_who);
                entity.PopAI();
            }
        }
    }

}
