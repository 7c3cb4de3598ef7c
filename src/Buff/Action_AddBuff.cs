/*
 * When run, creates buff m_buffid (passing the entity in context slot 1 to CreateBuff) and adds it
 * to the entity in slot m_who; quitting undoes nothing.
 */
using UnityEngine;

namespace Buff {
    public class Action_AddBuff : BTNode<BuffEventContext>
    {
        public int m_who;
        public int m_buffid;
        public float m_life;

        public Action_AddBuff()
        {
        }

        public override void Init(params object[] list)
        {
            // Positional arguments must be boxed exactly as int, int, float, or these unboxing
            // casts throw.
            m_who = (int)list[0];
            m_buffid = (int)list[1];
            m_life = (float)list[2];
        }

        public override bool Run(BuffEventContext context)
        {
            if (m_buffid > 0)
            {
                EntityBase entity = context.Who(m_who);
                BuffBase b = BuffMgr.Instance.CreateBuff(m_buffid, context.Who(1), string.Empty, new object[0]);
                // Lifetime becomes an absolute time: 5 at Time.time 100 gives 105, while zero or
                // less skips SetLifeTime.
                if (m_life > 0)
                {
                    b.SetLifeTime(m_life + Time.time);
                }
                BuffMgr.Instance.AddBuff(entity, b, true);
            }
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
        }
    }
}
