/*
 * Buff leaf that adds thirteen hp-related settlement values, including a buff damage factor, to
 * the shared SkillSettle singleton on every Run. The vampire and counter hp flags are not summed;
 * each Run reassigns them from this node's values alone. Init reads every value from a fixed-order
 * list, and On_Quit removes nothing, so repeated Runs keep adding.
 */
using UnityEngine;
using Engine;

namespace Buff
{
    public class Action_UpdateSettle_Hp : BTNode<BuffEventContext>
    {
        public float m_fBaseHpFactor;
        public float m_fBaseHpFix;
        public float m_fBaseHpCriticalFactor;
        public float m_fBaseHpVampireFactor;
        public float m_fBaseHpVampireFix;
        public float m_fFinalHpVampireFactor;
        public float m_fBaseHpCounterFactor;
        public float m_fBaseHpCounterFix;
        public float m_fFinalHpCounterFactor;
        public float m_buffDamFactor;

        /// <summary>
        /// Defaults of 1 that Init always overwrites.
        /// </summary>
        public float m_fFinalHpFactor = 1.0f;
        public float m_fHpSkillFactor = 1.0f;
        public float m_fHpOtherFactor = 1.0f;

        public Action_UpdateSettle_Hp()
        {
        }
        public override void Init(params object[] list)
        {
            // Thirteen boxed floats are required: indexes 2 to 4 are the final, skill and other
            // factors, and index 12 is the buff damage factor.
            m_fBaseHpFactor = (float)list[0];
            m_fBaseHpFix = (float)list[1];
            m_fFinalHpFactor = (float)list[2];
            m_fHpSkillFactor = (float)list[3];
            m_fHpOtherFactor = (float)list[4];
            m_fBaseHpCriticalFactor = (float)list[5];
            m_fBaseHpVampireFactor = (float)list[6];
            m_fBaseHpVampireFix = (float)list[7];
            m_fFinalHpVampireFactor = (float)list[8];
            m_fBaseHpCounterFactor = (float)list[9];
            m_fBaseHpCounterFix = (float)list[10];
            m_fFinalHpCounterFactor = (float)list[11];
            m_buffDamFactor = (float)list[12];
        }

        public override bool Run(BuffEventContext context)
        {
            Singleton<SkillSettle>.Instance.fBaseHpFactor += m_fBaseHpFactor;
            Singleton<SkillSettle>.Instance.fBaseHpFix += m_fBaseHpFix;
            Singleton<SkillSettle>.Instance.fFinalHpFactor += m_fFinalHpFactor;
            Singleton<SkillSettle>.Instance.fHpSkillFactor += m_fHpSkillFactor;
            Singleton<SkillSettle>.Instance.fHpOtherFactor += m_fHpOtherFactor;

            Singleton<SkillSettle>.Instance.fBaseHpCriticalFactor += m_fBaseHpCriticalFactor;

            Singleton<SkillSettle>.Instance.fBaseHpVampireFactor += m_fBaseHpVampireFactor;
            Singleton<SkillSettle>.Instance.fBaseHpVampireFix += m_fBaseHpVampireFix;
            Singleton<SkillSettle>.Instance.fFinalHpVampireFactor += m_fFinalHpVampireFactor;
            // Set by assignment, not by OR, so a node whose vampire values are all zero turns the
            // flag off even if an earlier node turned it on.
            Singleton<SkillSettle>.Instance.bVampireHp = m_fBaseHpVampireFactor != 0 || m_fBaseHpVampireFix != 0 ||
            m_fFinalHpVampireFactor != 0;

            Singleton<SkillSettle>.Instance.fBaseHpCounterFactor += m_fBaseHpCounterFactor;
            Singleton<SkillSettle>.Instance.fBaseHpCounterFix += m_fBaseHpCounterFix;
            Singleton<SkillSettle>.Instance.fFinalHpCounterFactor += m_fFinalHpCounterFactor;
            // The counter flag follows the same rule as the vampire flag.
            Singleton<SkillSettle>.Instance.bCounterHp = m_fBaseHpCounterFactor != 0 || m_fBaseHpCounterFix != 0 ||
                m_fFinalHpCounterFactor != 0;
            // For example, three Runs with 0.2 add 0.6 to buffDamFactor.
            Singleton<SkillSettle>.Instance.buffDamFactor += m_buffDamFactor;
            return true;
        }
        public override void On_Quit(BuffEventContext context)
        {
        }
    }

}
