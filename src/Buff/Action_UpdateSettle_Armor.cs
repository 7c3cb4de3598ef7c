/*
 * Buff leaf that adds twelve armor-related settlement values to the shared SkillSettle singleton.
 * Init reads them from a fixed-order list and, as soon as the node is built, sets the singleton's
 * vampire and counter armor flags from this node's own values. Each Run adds every value again, so
 * repeated Runs accumulate, and On_Quit removes nothing.
 */
using UnityEngine;
using Engine;

namespace Buff
{
    public class Action_UpdateSettle_Armor : BTNode<BuffEventContext>
    {
        public float m_fBaseArmorFactor;
        public float m_fBaseArmorFix;
        public float m_fBaseArmorCriticalFactor;
        public float m_fBaseArmorVampireFactor;
        public float m_fBaseArmorVampireFix;
        public float m_fFinalArmorVampireFactor;
        public float m_fBaseArmorCounterFactor;
        public float m_fBaseArmorCounterFix;
        public float m_fFinalArmorCounterFactor;

        /// <summary>
        /// These three default to 1, but Init always overwrites them.
        /// </summary>
        public float m_fFinalArmorFactor = 1.0f;
        public float m_fArmorSkillFactor = 1.0f;
        public float m_fArmorOtherFactor = 1.0f;

        public Action_UpdateSettle_Armor()
        {
        }
        public override void Init(params object[] list)
        {
            // List order differs from field order: indexes 2 to 4 hold the final, skill and other
            // factors, then 5 to 11 hold the critical, vampire and counter values.
            m_fBaseArmorFactor = (float)list[0];
            m_fBaseArmorFix = (float)list[1];
            m_fFinalArmorFactor = (float)list[2];
            m_fArmorSkillFactor = (float)list[3];
            m_fArmorOtherFactor = (float)list[4];
            m_fBaseArmorCriticalFactor = (float)list[5];
            m_fBaseArmorVampireFactor = (float)list[6];
            m_fBaseArmorVampireFix = (float)list[7];
            m_fFinalArmorVampireFactor = (float)list[8];
            // True when any of the three vampire values is non-zero; plain assignment replaces
            // whatever an earlier node set.
            Singleton<SkillSettle>.Instance.bVampireArmor = m_fBaseArmorVampireFactor != 0 || m_fBaseArmorVampireFix != 0 ||
                m_fFinalArmorVampireFactor != 0;
            m_fBaseArmorCounterFactor = (float)list[9];
            m_fBaseArmorCounterFix = (float)list[10];
            m_fFinalArmorCounterFactor = (float)list[11];
            // The counter flag follows the same rule.
            Singleton<SkillSettle>.Instance.bCounterArmor = m_fBaseArmorCounterFactor != 0 || m_fBaseArmorCounterFix != 0 ||
                m_fFinalArmorCounterFactor != 0;
        }

        public override bool Run(BuffEventContext context)
        {
            // For example, two Runs with a base fix of 5 raise fBaseArmorFix by 10 in total.
            Singleton<SkillSettle>.Instance.fBaseArmorFactor += m_fBaseArmorFactor;
            Singleton<SkillSettle>.Instance.fBaseArmorFix += m_fBaseArmorFix;
            Singleton<SkillSettle>.Instance.fFinalArmorFactor += m_fFinalArmorFactor; ;
            Singleton<SkillSettle>.Instance.fArmorSkillFactor += m_fArmorSkillFactor;
            Singleton<SkillSettle>.Instance.fArmorOtherFactor += m_fArmorOtherFactor;
            Singleton<SkillSettle>.Instance.fBaseArmorCriticalFactor += m_fBaseArmorCriticalFactor;
            Singleton<SkillSettle>.Instance.fBaseArmorVampireFactor += m_fBaseArmorVampireFactor;
            Singleton<SkillSettle>.Instance.fBaseArmorVampireFix += m_fBaseArmorVampireFix;
            Singleton<SkillSettle>.Instance.fFinalArmorVampireFactor += m_fFinalArmorVampireFactor;
            Singleton<SkillSettle>.Instance.fBaseArmorCounterFactor += m_fBaseArmorCounterFactor;
            Singleton<SkillSettle>.Instance.fBaseArmorCounterFix += m_fBaseArmorCounterFix;
            Singleton<SkillSettle>.Instance.fFinalArmorCounterFactor += m_fFinalArmorCounterFactor;
            return true;
        }
        public override void On_Quit(BuffEventContext context)
        {
        }
    }
}
