/*
 * Configures a monster that picks its skill by distance. Under a Parallel root it runs three
 * branches: a timed 360-degree view refresh, a once-per-second move that carries flee settings,
 * and Action_UseSkill_ByDis, which receives three lists read from the parameters. SetParams must
 * run before BT, because BT copies the field values into new leaves when it builds them.
 */
using System.Collections.Generic;
using UnityEngine;
namespace AI
{
    public class AI_SkillOnDistance : AIBase
    {
        public float m_viewFreq;
        public float m_viewDis;
        public float m_fleeRate;
        public float m_fleeTime;
        public List<float> m_disList;
        public List<int> m_skillIdList;
        public List<int> m_skillLvList;
        public int m_moveStop;
        public float m_dodgeradius;
        private float m_moveFreq = 1f;
        /// <summary>
        /// Expects at least nine entries: view frequency, view distance, flee rate, flee time, then
        /// three List&lt;object&gt; values for distances, skill ids and skill levels, then the
        /// move-stop int and the dodge radius. Each element is unboxed directly, so its boxed type
        /// must match exactly (float or int). Otherwise the cast throws.
        /// </summary>
        public override void SetParams(params object[] list)
        {
            this.m_viewFreq = (float)list[0];
            this.m_viewDis = (float)list[1];
            this.m_fleeRate = (float)list[2];
            this.m_fleeTime = (float)list[3];
            this.m_disList = new List<float>();
            this.m_skillIdList = new List<int>();
            this.m_skillLvList = new List<int>();
            ((List<object>)list[4]).ForEach(delegate(object X)
            {
                this.m_disList.Add((float)X);
            });
            ((List<object>)list[5]).ForEach(delegate(object X)
            {
                this.m_skillIdList.Add((int)X);
            });
            ((List<object>)list[6]).ForEach(delegate(object X)
            {
                this.m_skillLvList.Add((int)X);
            });
            this.m_moveStop = (int)list[7];
            this.m_dodgeradius = (float)list[8];
        }
        protected override BTNode<EntityBase> BT()
        {
            // Compared with AI_Sequence_Monster, the move leaf here gets m_fleeRate and m_fleeTime
            // instead of zeros, the constants 145.0 and 60.0, and a fixed 0.5f where that class
            // passes its aim rate.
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
                        this.m_fleeRate,
                        this.m_fleeTime,
                        145.0,
                        true,
                        60.0,
                        this.m_dodgeradius,
                        0.5f
                    })
                }),
                base.Leaf<Action_UseSkill_ByDis>(new object[]
                {
                    this.m_skillIdList,
                    this.m_skillLvList,
                    this.m_disList,
                    this.m_moveStop
                })
            });
        }
    }
}
