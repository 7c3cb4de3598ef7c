/*
 * Drives a patrolling monster as a small state machine keyed on the AI step stored in AIMemory.
 * The root Selector holds three Sequences, guarded by Condition_AIStep with 0, 1 and 2. The first
 * sweeps along m_points and watches for targets, the second uses the skill or pursues, and the
 * third walks back to the memory's very position. Inside this tree, steps change only through
 * Action_AIStep leaves. That makes the stored step the state that carries the monster from one
 * branch to another across ticks.
 */
using System.Collections.Generic;
using UnityEngine;
namespace AI
{
    public class AI_Sweep_Monster : AIBase
    {
        public List<Vector3> m_points;
        public int m_skillId;
        public int m_skillLv;
        public int m_pursuitType;
        public int m_loopType;
        public float m_viewDis;
        public float m_viewFreq;
        public int m_stopToAtt;
        public float m_veryDis;
        public int m_attacktype;
        /// <summary>
        /// list[0] is a flat List&lt;object&gt; of floats, read three at a time as x, y, z. The
        /// next nine entries are, in order: skill id, level, pursuit type, loop type, view
        /// distance, view frequency, stop-to-attack flag, the very-distance limit and the attack
        /// type.
        /// </summary>
        public override void SetParams(params object[] list)
        {
            int count = 0;
            float x = 0f;
            float y = 0f;
            float z = 0f;
            this.m_points = new List<Vector3>();
            ((List<object>)list[0]).ForEach(delegate(object X)
            {
                // count is captured from the method, so it keeps growing across lambda calls and
                // count % 3 cycles through 1, 2, 0. Value 1 sets x, value 2 sets y, and 0 sets z
                // and completes a point. For [1, 2, 3, 4, 5, 6] this yields (1,2,3) and (4,5,6). A
                // trailing one or two values that never reach a z are dropped.
                count++;
                int num = count % 3;
                if (num == 0)
                {
                    z = (float)X;
                    this.m_points.Add(new Vector3(x, y, z));
                    return;
                }
                if (num == 1)
                {
                    x = (float)X;
                    return;
                }
                if (num != 2)
                {
                    return;
                }
                y = (float)X;
            });
            this.m_skillId = (int)list[1];
            this.m_skillLv = (int)list[2];
            this.m_pursuitType = (int)list[3];
            this.m_loopType = (int)list[4];
            this.m_viewDis = (float)list[5];
            this.m_viewFreq = (float)list[6];
            this.m_stopToAtt = (int)list[7];
            this.m_veryDis = (float)list[8];
            this.m_attacktype = (int)list[9];
        }
        /// <summary>
        /// Step 0 does two things in parallel. It sweeps along m_points with m_loopType behind a
        /// 0.5 s timer, and it runs a Selector. The Selector first checks for a target; if there is
        /// one, it sets the skill just once (the third argument is 1) and, only when m_attacktype
        /// is nonzero, switches the step to Attack. If that fails, it refreshes the 360-degree view
        /// on m_viewFreq, but only when m_attacktype is 1. So with m_attacktype 0 this branch never
        /// moves to Attack, and only type 1 scans for targets here.
        /// </summary>
        protected override BTNode<EntityBase> BT()
        {
            // Step 1 uses the skill when Condition_TargetInSkillRange(1f) holds, passing
            // m_stopToAtt == 1 as the stop flag. Otherwise, with m_pursuitType 1, it runs
            // Action_SimpleMove once per second. If Condition_FarawayFromVeryPos(m_veryDis) then
            // passes, it clears the target and sets Back. When that sequence fails at any leaf,
            // the fallback clears the target and sets None. Step 2 calls Action_BackVeryPos every
            // 0.33 s; once the monster is within 0.5 units, it stops and sets None.
            return base.Selector(new BTNode<EntityBase>[]
            {
                base.Sequence(new BTNode<EntityBase>[]
                {
                    base.Leaf<Condition_AIStep>(new object[]
                    {
                        0
                    }),
                    base.Parallel(new BTNode<EntityBase>[]
                    {
                        base.Sequence(new BTNode<EntityBase>[]
                        {
                            base.Leaf<Condition_Timer>(new object[]
                            {
                                0.5f,
                                true
                            }),
                            base.Leaf<Action_Sweep>(new object[]
                            {
                                this.m_points,
                                this.m_loopType
                            })
                        }),
                        base.Selector(new BTNode<EntityBase>[]
                        {
                            base.Sequence(new BTNode<EntityBase>[]
                            {
                                base.Leaf<Condition_HasTarget>(new object[0]),
                                base.Leaf<Action_SetSkill>(new object[]
                                {
                                    this.m_skillId,
                                    this.m_skillLv,
                                    1
                                }),
                                base.Leaf<Condition_Depends>(new object[]
                                {
                                    this.m_attacktype != 0
                                }),
                                base.Leaf<Action_AIStep>(new object[]
                                {
                                    AIMemory.AIStep.Attack
                                })
                            }),
                            base.Sequence(new BTNode<EntityBase>[]
                            {
                                base.Leaf<Condition_Depends>(new object[]
                                {
                                    this.m_attacktype == 1
                                }),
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
                            })
                        })
                    })
                }),
                base.Sequence(new BTNode<EntityBase>[]
                {
                    base.Leaf<Condition_AIStep>(new object[]
                    {
                        1
                    }),
                    base.Selector(new BTNode<EntityBase>[]
                    {
                        base.Sequence(new BTNode<EntityBase>[]
                        {
                            base.Leaf<Condition_TargetInSkillRange>(new object[]
                            {
                                1f
                            }),
                            base.Leaf<Action_UseSkill>(new object[]
                            {
                                this.m_skillId,
                                this.m_skillLv,
                                this.m_stopToAtt == 1,
                                false
                            })
                        }),
                        base.Selector(new BTNode<EntityBase>[]
                        {
                            base.Sequence(new BTNode<EntityBase>[]
                            {
                                base.Leaf<Condition_Depends>(new object[]
                                {
                                    this.m_pursuitType == 1
                                }),
                                base.Leaf<Condition_Timer>(new object[]
                                {
                                    1f,
                                    false
                                }),
                                base.Leaf<Action_SimpleMove>(new object[]
                                {
                                    0f,
                                    0f,
                                    0.0,
                                    false,
                                    0.0,
                                    0f,
                                    0f
                                }),
                                base.Leaf<Condition_FarawayFromVeryPos>(new object[]
                                {
                                    this.m_veryDis
                                }),
                                base.Leaf<Action_MemClearTarget>(new object[0]),
                                base.Leaf<Action_AIStep>(new object[]
                                {
                                    AIMemory.AIStep.Back
                                })
                            }),
                            base.Sequence(new BTNode<EntityBase>[]
                            {
                                base.Leaf<Action_MemClearTarget>(new object[0]),
                                base.Leaf<Action_AIStep>(new object[]
                                {
                                    AIMemory.AIStep.None
                                })
                            })
                        })
                    })
                }),
                base.Sequence(new BTNode<EntityBase>[]
                {
                    base.Leaf<Condition_AIStep>(new object[]
                    {
                        2
                    }),
                    base.Leaf<Condition_Timer>(new object[]
                    {
                        0.33f,
                        false
                    }),
                    base.Leaf<Action_BackVeryPos>(new object[0]),
                    base.Leaf_Not<Condition_FarawayFromVeryPos>(new object[]
                    {
                        0.5f
                    }),
                    base.Leaf<Action_MoveStop>(new object[0]),
                    base.Leaf<Action_AIStep>(new object[]
                    {
                        AIMemory.AIStep.None
                    })
                })
            });
        }
    }
}
