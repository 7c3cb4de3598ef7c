/*
 * Starts a ghost effect on the entity in slot m_who when run and removes that entity's special
 * effect on quit; a missing entity is skipped and Run still returns true.
 */
using UnityEngine;



namespace Buff {
    public class Action_Effect_ShadowBlur : BTNode<BuffEventContext>
    {
        public int m_who;
        public float m_radius;
        public float m_interval;
        public float m_lifetime;

        public Action_Effect_ShadowBlur()
        {

        }

        public override void Init(params object[] list)
        {
            // Reads who (int), then radius, interval and lifetime (floats), in that order.
            int index = 0;
            m_who = (int)list[index++];
            m_radius = (float)list[index++];
            m_interval = (float)list[index++];
            m_lifetime = (float)list[index++];
        }

        public override bool Run(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            if (entity != null)
            {
                // AddGhostEffect takes interval, lifetime, radius, an order different from Init's
                // arguments.
                Singleton<BuffEffectMgr>.Instance.AddGhostEffect(entity, m_interval, m_lifetime, m_radius);
            }

            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(m_who);
            if (entity != null)
            {
                Singleton<BuffEffectMgr>.Instance.RemoveSpecialEffect(entity);
            }
        }
    }
}
