/*
 * Configures a summoned follower. Its tree runs three branches in parallel: a timed 360-degree
 * view refresh, an Action_SimpleMove_Slave leaf that receives both the free-state and battle-state
 * movement settings, and a skill leaf. The move branch has no Condition_Timer. Instead, the free
 * and battle move frequencies are handed to the move leaf itself.
 */
namespace AI
{
    public class AI_Slave : AIBase
    {
        public int m_skillId;
        public float m_viewFreq;
        public float m_viewDis;
        public float m_free_moveFreq;
        public float m_free_followDis;
        public float m_free_followAngle;
        public float m_battle_moveFreq;
        public int m_battle_movetype;
        private float m_moveFreq = 0.2f;
        public float m_battle_pursuitDis;
        public float m_battle_followDis;
        public float m_battle_followAngle;
        /// <summary>
        /// Reads eleven values through a running index. Inserting or removing one shifts every
        /// later field. The order is: skill id, view frequency, view distance, three free-state
        /// values, battle move frequency and type, then battle pursuit distance, follow distance
        /// and follow angle.
        /// </summary>
        public override void SetParams(params object[] list)
        {
            int num = 0;
            this.m_skillId = (int)list[num++];
            this.m_viewFreq = (float)list[num++];
            this.m_viewDis = (float)list[num++];
            this.m_free_moveFreq = (float)list[num++];
            this.m_free_followDis = (float)list[num++];
            this.m_free_followAngle = (float)list[num++];
            this.m_battle_moveFreq = (float)list[num++];
            this.m_battle_movetype = (int)list[num++];
            this.m_battle_pursuitDis = (float)list[num++];
            this.m_battle_followDis = (float)list[num++];
            this.m_battle_followAngle = (float)list[num++];
        }
        protected override BTNode<EntityBase> BT()
        {
            // The skill leaf gets level 1, and false in the slot that AI_Sweep_Monster fills from
            // its m_stopToAtt flag. The two literal 1 values inside the move leaf's parameters are
            // passed as they stand.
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
                    base.Leaf<Action_SimpleMove_Slave>(new object[]
                    {
                        this.m_free_moveFreq,
                        this.m_free_followDis,
                        1,
                        this.m_free_followAngle,
                        this.m_battle_moveFreq,
                        this.m_battle_movetype,
                        this.m_battle_pursuitDis,
                        this.m_battle_followDis,
                        1,
                        this.m_battle_followAngle
                    })
                }),
                base.Leaf<Action_UseSkill>(new object[]
                {
                    this.m_skillId,
                    1,
                    false,
                    false
                })
            });
        }
    }
}
