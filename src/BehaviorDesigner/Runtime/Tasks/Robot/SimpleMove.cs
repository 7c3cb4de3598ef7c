//
// SimpleMove.cs
// 寻路
//

using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// Runs a per-tick movement policy against mem's current target, checked in this order: a
    /// random sidestep just after a hit, moving to a nearby collect entity at full HP, fleeing when
    /// too close, closing in when out of range, and otherwise keeping line of sight while
    /// optionally wandering and aiming. Every path returns Success.
    /// </summary>
    [TaskCategory("Robot")]
    public class SimpleMove : EntityAction
    {
        /// <summary>
        /// Spaces the line-of-sight tests 0.5 s apart. Multiplied by 1.5, it also gives the 0.75 s
        /// window after a hit in which a sidestep can trigger.
        /// </summary>
        private const float CONST_RAYCAST_INTERVAL = 0.5f;
        private const float CONST_DODGE_INTERVAL = 1.0f;
        /// <summary>
        /// These times are compared with Time.time. They start at 0, so each throttled action runs
        /// on the first tick that reaches it.
        /// </summary>
        private float m_nextRaycastTime;
        private float m_nextDodgeTime;
        private float m_nextAimTime;

        [Tooltip("逃离时相对目标的偏移角度")]
        public float m_fleeAngle = 120f;

        [Tooltip("被攻击是否蠕动")]
        public bool m_HitedMove = true;
        [Tooltip("蠕动时相对目标的偏移角度")]
        public float m_hitedMoveAngle = 90f;

        [Tooltip("距离太近逃离，距离是自己射程的比例,小数,若配0.0f表示不逃离")]
        public SharedFloat m_fleeRate;
        [Tooltip("绝对逃离时间,一旦触发逃离,这段时间内将不还击,若配0.0f表示没有绝对逃离时间,一旦可以还击立即还击")]
        public float m_fleeTime;

        [Tooltip("攻击CD时徘徊半径, 0表示不徘徊")]
        public float m_dodgeradius;

        [Tooltip("瞄准朝向频率, 0表示不瞄准")]
        public float m_aimRate;

        /// <summary>
        /// The number of flee directions tried. QuaY_Flee and QuaW_Flee hold one entry per try.
        /// </summary>
        private int m_fleeTryN = 10;
        private float QuaY_HitedMove;
        private float QuaW_HitedMove;
        private float[] QuaY_Flee;
        private float[] QuaW_Flee;

        public override void OnStart()
        {
            // Multiplying degrees by PI/360 gives half the angle in radians, so (0, sin, 0, cos)
            // is a unit quaternion turning m_hitedMoveAngle degrees about Y. For example, 90 gives
            // about 0.707 for both parts.
            QuaY_HitedMove = Mathf.Sin((m_hitedMoveAngle) * Mathf.PI / 360);
            QuaW_HitedMove = Mathf.Cos((m_hitedMoveAngle) * Mathf.PI / 360);

            QuaY_Flee = new float[m_fleeTryN];
            QuaW_Flee = new float[m_fleeTryN];

            // Candidate i is offset 36·i degrees from m_fleeAngle, so the ten tries cover a full
            // circle. With 120 they are 120, 156, and so on up to 444 (that is, 84) degrees.
            for (int i = 0; i != m_fleeTryN; ++i)
            {
                QuaY_Flee[i] = Mathf.Sin((m_fleeAngle + 36 * i) * Mathf.PI / 360);
                QuaW_Flee[i] = Mathf.Cos((m_fleeAngle + 36 * i) * Mathf.PI / 360);
            }
        }

        public override TaskStatus OnUpdate()
        {
            // When IsPlayerControlMove is true for a real player, this task leaves movement alone.
            if (entity.entityType == (int)EntityType.RealPlayer && entity.IsPlayerControlMove())
            {
                return TaskStatus.Success;
            }

            // This local variable hides the inherited mem for the rest of this method.
            AIMemory mem = entity.GetAIMemory();

            EntityBase target = mem.GetCurTarget();

            if (target == null)
            {
                // With no target only the main role is moved, via MoveToNavPos; other entities get
                // no move order.
                if (entity == EntityMainRole.Instance)
                {
                    EntityMainRole.Instance.MoveToNavPos();
                }

                return TaskStatus.Success;
            }

            Quaternion qua;
            Vector3 delta = target.position - entity.position;
            delta.y = 0f;

            // When the entity stands exactly on the target, it uses 3 units along Vector3.back
            // instead. This keeps the rotations and normalization below working on a non-zero
            // direction.
            if (delta == Vector3.zero)
            {
                delta = Vector3.back * 3.0f;
            }

            qua = new Quaternion();

            float curTime = Time.time;

            // A sidestep happens only after any forced flee has ended and within 0.75 s of
            // mem.lastHitedTime. Clearing lastHitedTime stops the same hit from being reused on
            // later ticks.
            if ((curTime >= mem.fleeEndTime) && m_HitedMove && curTime <= mem.lastHitedTime + CONST_RAYCAST_INTERVAL * 1.5f)
            {
                //扭头蠕动，去掉被攻击标记
                mem.lastHitedTime = 0;
                //概率蠕动
                int ran = Random.Range(1, 10000);
                // The integer Random.Range excludes its upper bound, so ran falls between 1 and
                // 9999. A value of 5000 gives about a 50% chance, and real players' 10000 makes
                // the sidestep certain.
                int probability = 5000;

                if (entity.entityType == (int)EntityType.RealPlayer)
                {
                    probability = 10000;
                }

                if (ran <= probability)
                {
                    // The lower half of the chance uses the positive angle and the rest the
                    // negative one. For example, ran up to 2500 picks positive when the
                    // probability is 5000.
                    if (ran <= probability * 0.5)
                    {
                        qua.Set(0f, QuaY_HitedMove, 0, QuaW_HitedMove);
                    }
                    else
                    {
                        qua.Set(0f, -1.0f * QuaY_HitedMove, 0, QuaW_HitedMove);
                    }

                    // Rotates the offset to the target and halves it, giving a point beside the
                    // entity. For example, with the target 8 units ahead and 90°, the point lands
                    // 4 units to the side.
                    Vector3 v31 = qua * delta;
                    Vector3 v32 = v31 / 2f;
                    Vector3 v33 = v32 + entity.position;

                    // IsPosAvailable writes its point into v33. If it reports false there is no
                    // move, but the tick still ends here.
                    if ((UtilsExtends.IsPosAvailable(v33, out v33, entity.navMeshAreaMask)))
                    {
                        entity.MoveTo(v33);
                    }

                    return TaskStatus.Success;
                }
            }

            EntityBase cEntity = mem.GetClosestCollect(6.0f);
            // At full HP, a collect entity within 6 units takes precedence over combat movement,
            // unless its ProtoId is 104.
            if (cEntity != null && cEntity.ProtoId != 104 && entity.IsFullHp)
            {
                entity.MoveTo(cEntity.position);
                return TaskStatus.Success;
            }

            // Fleeing starts when the shooting distance is at most curSkillRange times m_fleeRate.
            // For example, a range of 10 and a rate of 0.3 flee inside 3 units.
            float shootingDis = entity.GetShootingDisToTarget(target);

            //是否要逃离
            if (m_fleeRate.Value > 0f && shootingDis <= mem.curSkillRange * m_fleeRate.Value)
            {
                mem.canSeeTarget = true;
                bool needReflesh = true;
                // Vector3.zero means no flee point is in progress. An existing flee point is
                // walked to until the entity is within 0.5 units of it.
                if (mem.fleeToPos != Vector3.zero)
                {
                    float distanceT = Vector3.Distance(entity.position, mem.fleeToPos);

                    if (distanceT > 0.5f)
                    {
                        entity.MoveTo(mem.fleeToPos);
                        return TaskStatus.Success;
                    }
                    else
                    {
                        // On arrival the point is cleared. A new point is picked only while the
                        // forced flee time is still running. Otherwise fleeEndTime resets and this
                        // tick falls through to normal movement; with m_fleeTime 0, it always
                        // falls through.
                        mem.fleeToPos = Vector3.zero;
                        
                        if (curTime >= mem.fleeEndTime)
                        {
                            mem.fleeEndTime = 0f;
                            needReflesh = false;
                        }
                        else
                        {
                            needReflesh = true;
                        }
                    }
                }

                //一段时间内只出一次位置
                if (needReflesh)
                {
                    Vector3 interPoint = Vector3.zero;
                    // The flee distance is 0.6 × Speed × the larger of a random 0.75 to 1.5 and
                    // m_fleeTime. For example, speed 5 with m_fleeTime 2 gives 6 units.
                    float fleeDis = (entity.Speed * Mathf.Max(UnityEngine.Random.Range(0.75f, 1.5f), m_fleeTime)) * 0.6f;

                    //偏移概率
                    int ran = Random.Range(1, 10000);
                    // One coin flip per refresh mirrors every candidate angle, so all ten tries
                    // turn the same way.
                    int aixs_y = (ran <= 5000) ? 1 : -1;

                    for (int j = 0; j != m_fleeTryN; ++j)
                    {
                        // Rotates the direction toward the target by candidate j. With m_fleeAngle
                        // 120, the first try points 120° off the line to the target.
                        qua.Set(0, aixs_y * QuaY_Flee[j], 0, QuaW_Flee[j]);
                        // 逃跑目的地不能落在怪物身上
                        Vector3 v31 = (qua * delta).normalized;
                        interPoint = v31 * fleeDis + entity.position;

                        Vector3 ckPoint = v31 * (fleeDis + 1.0f) + entity.position;

                        // Both interPoint and a point 1 unit further out must pass IsPosAvailable.
                        // The first candidate where both pass is kept, as adjusted by
                        // IsPosAvailable.
                        if ((UtilsExtends.IsPosAvailable(interPoint, out interPoint, entity.navMeshAreaMask)) &&
                            (UtilsExtends.IsPosAvailable(ckPoint, out ckPoint, entity.navMeshAreaMask)))
                        {
                            break;
                        }
                        else if (j + 1 >= m_fleeTryN)
                        {
                            // If no candidate passes, the target's own position becomes the
                            // destination.
                            interPoint = target.position;
                        }
                    }

                    // Stores the point so that later ticks keep walking to it instead of picking
                    // again.
                    mem.fleeToPos = interPoint;
                    entity.MoveTo(interPoint);

                    if (m_fleeTime > 0f)
                    {
                        // fleeEndTime is set only once per flee, so picking a new point does not
                        // extend it. For example, m_fleeTime 2 starting at t 10 holds until t 12.
                        if (mem.fleeEndTime == 0f)
                        {
                            mem.fleeEndTime = curTime + m_fleeTime;
                        }
                    }

                    return TaskStatus.Success;
                }
            }

            // Outside the flee case the flee state is cleared, so the next flee starts fresh.
            mem.fleeToPos = Vector3.zero;
            mem.fleeEndTime = 0f;

            if (shootingDis > mem.curSkillRange)
            {
                // With a skill range of 0 or less, nothing is done while out of range.
                if (mem.curSkillRange > 0)
                {
                    if (entity == EntityMainRole.Instance)
                    {
                        entity.Pursuit(target, false);
                    }
                    else
                    {
                        // With ran between 1 and 9999: 1 to 1800 (about 18%) heads for the
                        // predicted position, 1801 to 8250 (about 64.5%) pursues, and the rest
                        // (about 17.5%) stops in place.
                        int ran = Random.Range(1, 10000) ;
                        if ( ran <= 8250)
                        {
                            if (ran <= 1800)
                            {
                                Vector3 target_forcast_pos = target.GetForcastPos(entity);
                                // A zero prediction falls back to the current position. A
                                // prediction equal to the current position issues no move at all.
                                if (target_forcast_pos == Vector3.zero)
                                {
                                    entity.MoveTo(target.position);
                                }
                                else if (target_forcast_pos != target.position)
                                {
                                    entity.MoveTo(target_forcast_pos);
                                }
                            }
                            else
                            {
                                entity.Pursuit(target, false);
                            }
                        }
                        else//原地逗留
                        {
                            entity.MoveStop(true);
                        }
                    }
                }
            }
            else//不需要靠近
            {
                // Line of sight is tested at most every 0.5 s. Between tests, the last result in
                // mem.canSeeTarget is reused.
                if (curTime >= m_nextRaycastTime)
                {
                    // The next check is one interval from now.
                    m_nextRaycastTime = curTime + CONST_RAYCAST_INTERVAL;
                   
                    //范围内寻视线
                    Vector3 v7;
                    if (!entity.CanSee(target.position, out v7))
                    {
                        mem.canSeeTarget = false;
                        entity.Pursuit(target, true);
                        return TaskStatus.Success;
                    }
                    else
                    {
                        mem.canSeeTarget = true;
                    }
                }

                // After sight was lost, ran up to 6000 of 1 to 9999 (about 60%) pursues with true.
                // The rest pursue with false and may then wander and aim.
                if (!mem.canSeeTarget && Random.Range(1, 10000) <= 6000)
                {
                    entity.Pursuit(target, true);
                }
                else
                {
                    entity.Pursuit(target, false);

                    // Wanders at most once every 0.75 to 1 s, and only when m_dodgeradius is
                    // positive.
                    if (m_dodgeradius > 0f && curTime >= m_nextDodgeTime)
                    {
                        // The dodge schedule is set from the current time plus a random
                        // 0.75 to 1 s.
                        m_nextDodgeTime = curTime + Random.Range(0.75f, 1.0f);

                        entity.Wander(m_dodgeradius);
                    }
                    // Aims once per m_aimRate seconds; for example, 0.5 aims at most twice a
                    // second.
                    if (m_aimRate > 0f && curTime >= m_nextAimTime)
                    {
                        m_nextAimTime = curTime + m_aimRate;

                        //瞄准打击目标
                        entity.AIAimAt(target, null);
                    }
                }
            }

            return TaskStatus.Success;
        }
    }
}
