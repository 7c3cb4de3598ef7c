/*
 * Moves the entity in slot m_who to another camp while the action lasts: Run records the old camp
 * and applies the new one, On_Quit puts the old camp back, and both clear the entity's AI target.
 */
using UnityEngine;

namespace Buff {
    public class Action_Camp : BTNode<BuffEventContext>
    {
        public int m_who;
        public int m_changetype;//1:changecamp to 1   2:camp to 2  3: unique camp
        private int m_oldcamp;
        /// <summary>
        /// Counter reset to 100 by Init; each unique-camp Run takes its value and then increments
        /// it, so the first gives 100 and the next 101.
        /// </summary>
        private int m_uniqcamp;

        public Action_Camp()
        {
        }

        public override void Init(params object[] list)
        {
            m_who = (int)list[0];
            m_changetype = (int)list[1];
            m_uniqcamp = 100;
        }

        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            int newcamp = entity.camp;
            if (m_changetype == 1)
            {
                newcamp = context.Who(1).camp;
            }
            else if (m_changetype == 2)
            {
                newcamp = context.Who(2).camp;
            }
            else
            {
                newcamp = m_uniqcamp++;
            }
            m_oldcamp = entity.camp;
            entity.camp = newcamp;
            entity.GetAIMemory().ClearTarget();
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            entity.camp = m_oldcamp;
            entity.GetAIMemory().ClearTarget();
        }
    }
}
