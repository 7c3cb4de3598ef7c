/*
 * A minimal monster AI. Under a Parallel root it refreshes a 360-degree view on m_viewFreq, runs
 * Action_SimpleMove once per second with a fixed 1.75f in the last slot, and runs Action_UseSkill
 * with the configured skill.
 */
using UnityEngine;
namespace AI
{
    public class AI_TestMonster : AIBase
    {
        private float m_moveFreq = 1f;
        public int m_skillId;
        public float m_viewFreq;
        public float m_viewDis;
        /// <summary>
        /// Needs at least three entries: the skill id as a boxed int, then the view frequency and
        /// view distance as boxed floats.
        /// </summary>
        public override void SetParams(params object[] list)
        {
            this.m_skillId = (int)list[0];
            this.m_viewFreq = (float)list[1];
            this.m_viewDis = (float)list[2];
        }
        /// <summary>
        /// The skill leaf gets level 1 and true in the slot that AI_Sweep_Monster fills from
        /// m_stopToAtt, so this monster passes the opposite of AI_Slave's false.
        /// </summary>
        protected override BTNode<EntityBase> BT()
        {
            return base.Parallel(new BTNode<EntityBase>[]
            {
                base.Sequence(new BTNode<EntityBase>[]
                {
                    base.Leaf<Condition_Timer>(new object[]
                    {
                        this.m_viewFreq,
                        false
                    }),
                    base.Leaf<Action_UpdateView>(new object[]
                    {
                        360,
                        this.m_viewDis,
                        2,
                        true,
                        0,
                        1f
                    })
                }),
                base.Sequence(new BTNode<EntityBase>[]
                {
                    base.Leaf<Condition_Timer>(new object[]
                    {
                        this.m_moveFreq,
                        false
                    }),
                    base.Leaf<Action_SimpleMove>(new object[]
                    {
                        0f,
                        0f,
                        0.0,
                        true,
                        35.0,
                        0f,
                        1.75f
                    })
                }),
                base.Leaf<Action_UseSkill>(new object[]
                {
                    this.m_skillId,
                    1,
                    true,
                    false
                })
            });
        }
    }
}
