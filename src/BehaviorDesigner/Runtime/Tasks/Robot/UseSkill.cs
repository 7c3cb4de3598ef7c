//
// UseSkill.cs
// 使用技能
//

using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// Runs a four-state loop kept in m_staus, which starts at 0. State 0 waits for the next skill
    /// time while landing normal attacks. State 1 casts mem's skills in index order. State 2 waits
    /// m_interval_swap while attacking normally. State 3 pauses 1 s, then restarts at index 0. The
    /// task always succeeds.
    /// </summary>
    [TaskCategory("Robot")]
    public class UseSkill : EntityAction
    {
        public float m_interval_skill;
        public float m_interval_swap;
        public global::BehaviorDesigner.Runtime.SharedFloat normalAttackInterval;

        int m_staus;
        int m_nextSkillIndex;
        float m_nextSkillTime;
        float m_nextSwapTime;
        float m_giveupTime;
        float normalNextTime;

        float m_interval_skillnormal;

        public override void OnAwake()
        {
            base.OnAwake();
            // The first skill comes m_interval_skill after awake. For example, 5 at t 0 means it
            // is tried at t 5.
            m_nextSkillTime = Time.time + m_interval_skill;

            int sk_id = 0, sk_lvl = 0;
            float sk_cd = 0;
            entity.GetDefaultSkillInfo(out sk_id, out sk_lvl, out sk_cd);
            m_interval_skillnormal = DataEntry.skillModel.GetSkillCD(sk_id, sk_lvl);
            // Normal attacks are spaced by normalAttackInterval plus the default skill's CD. For
            // example, 1 plus 0.5 gives one every 1.5 s.
            normalNextTime = Time.time + normalAttackInterval.Value + m_interval_skillnormal;
        }

        public override TaskStatus OnUpdate()
        {
            float now = Time.time;

            switch (m_staus)
            {
                case 0:

                    if (now >= m_nextSkillTime)
                    {
                        m_staus = 1;
                        // Gives state 1 three seconds to land the skill before skipping to the
                        // next index.
                        m_giveupTime = now + 3.0f;
                    }
                    //普通攻击
                    else if (now >= normalNextTime)
                    {
                        // With an interval of 0 or less, normalNextTime stays in the past, so a
                        // normal attack fires on every tick.
                        if (normalAttackInterval.Value > 0)
                        {
                            normalNextTime = Time.time + normalAttackInterval.Value + m_interval_skillnormal;
                        }

                        // BT_REALZ is removed before normal attacks in state 0 and when the skill
                        // list runs out, but not in state 2.
                        Buff.BuffMgr.Instance.RemoveBuff(entity, (int)Buff.aBuff.BuffType.BT_REALZ, true);

                        mem.SetToDefaultSkill();
                        entity.AIUseSkill(false);
                    }

                    break;

                case 1:

                    int skillId;
                    int skillSub;

                    if (mem.GetSkillByIndex(m_nextSkillIndex, out skillId, out skillSub))
                    {
                        mem.SetCurSkill(skillId, skillSub);

                        // On success it peeks at the next index. If that index exists, it goes
                        // back to waiting m_interval_skill; if not, it clears the buff and starts
                        // the swap wait.
                        if (entity.AIUseSkill(false))
                        {
                            m_nextSkillIndex++;

                            if (mem.GetSkillByIndex(m_nextSkillIndex, out skillId, out skillSub))
                            {
                                m_staus = 0;
                                m_nextSkillTime = now + m_interval_skill;
                            }
                            else
                            {
                                Buff.BuffMgr.Instance.RemoveBuff(entity, (int)Buff.aBuff.BuffType.BT_REALZ, true);
                                m_staus = 2;
                                m_nextSwapTime = now + m_interval_swap;
                                mem.SetToDefaultSkill();
                            }
                        }
                        else if (now >= m_giveupTime)
                        {
                            // A skill that keeps failing for 3 s is skipped rather than retried.
                            m_staus = 0;
                            m_nextSkillIndex++;
                            m_nextSkillTime = now + m_interval_skill;
                        }
                    }
                    else
                    {
                        // An index with no skill, including index 0 of an empty list, goes
                        // straight to the swap wait.
                        m_staus = 2;
                        m_nextSwapTime = now + m_interval_swap;
                        mem.SetToDefaultSkill();
                    }
                    break;

                case 2:

                    if (now >= m_nextSwapTime)
                    {
                        // lastEngageTime is stamped when the swap wait ends.
                        mem.lastEngageTime = now;
                        m_staus = 3;
                        m_giveupTime = now + 1.0f;
                    }
                    //普通攻击
                    else if (now >= normalNextTime)
                    {
                        if (normalAttackInterval.Value > 0)
                        {
                            normalNextTime = Time.time + normalAttackInterval.Value + m_interval_skillnormal;
                        }
                        mem.SetToDefaultSkill();
                        entity.AIUseSkill(false);
                    }
                    break;

                case 3:

                    if (now >= m_giveupTime)
                    {
                        m_staus = 0;
                        m_nextSkillIndex = 0;
                        m_nextSkillTime = now + m_interval_skill;
                    }

                    break;
            }

            return TaskStatus.Success;
        }

    }
}
