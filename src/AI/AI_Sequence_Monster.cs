/*
 * Configures a monster whose behavior tree runs three branches side by side under a Parallel root:
 * a timed 360-degree view refresh, a timed simple move that uses the dodge radius and aim rate,
 * and a skill-sequence leaf fed with four lists. SetParams has to run before BT, because BT reads
 * the fields at the moment it builds the leaves. The lists are reference types, so the leaf
 * receives the same list objects that this class holds. m_moveFreq is fixed at one second and is
 * not read from the parameters.
 */
using System.Collections.Generic;
using UnityEngine;
namespace AI
{
    public class AI_Sequence_Monster : AIBase
    {
        public float m_viewFreq;
        public float m_viewDis;
        public List<int> m_skillIdList;
        public List<int> m_skillLvList;
        public List<float> m_intervalList;
        public List<int> m_repeatNumList;
        public float m_dodgeradius;
        public int m_moveStop;
        public float m_aimRate;
        private float m_moveFreq = 1f;
        /// <summary>
        /// Expects at least nine entries in a fixed order: view frequency, view distance, four
        /// List&lt;object&gt; values for skill ids, levels, intervals and repeat counts, then dodge
        /// radius, move-stop value and aim rate. Every cast is an unbox, so a boxed double where a
        /// float is expected, or a boxed long where an int is expected, throws
        /// InvalidCastException.
        /// </summary>
        public override void SetParams(params object[] list)
        {
            this.m_viewFreq = (float)list[0];
            this.m_viewDis = (float)list[1];
            // New lists are created on every call, so calling SetParams again replaces the earlier
            // values instead of appending to them.
            this.m_skillIdList = new List<int>();
            this.m_skillLvList = new List<int>();
            this.m_intervalList = new List<float>();
            this.m_repeatNumList = new List<int>();
            ((List<object>)list[2]).ForEach(delegate(object X)
            {
                this.m_skillIdList.Add((int)X);
            });
            ((List<object>)list[3]).ForEach(delegate(object X)
            {
                this.m_skillLvList.Add((int)X);
            });
            ((List<object>)list[4]).ForEach(delegate(object X)
            {
                this.m_intervalList.Add((float)X);
            });
            ((List<object>)list[5]).ForEach(delegate(object X)
            {
                this.m_repeatNumList.Add((int)X);
            });
            this.m_dodgeradius = (float)list[6];
            this.m_moveStop = (int)list[7];
            this.m_aimRate = (float)list[8];
        }
        protected override BTNode<EntityBase> BT()
        {
            // The view and move actions each sit in a Sequence behind their own Condition_Timer.
            // The skill leaf hangs directly under the Parallel and has no timer of its own, so its
            // pacing comes from the interval and repeat lists it receives.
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
                        this.m_dodgeradius,
                        this.m_aimRate
                    })
                }),
                base.Leaf<Action_UseSkill_Sequence>(new object[]
                {
                    this.m_skillIdList,
                    this.m_skillLvList,
                    this.m_intervalList,
                    this.m_repeatNumList,
                    this.m_moveStop
                })
            });
        }
    }
}
