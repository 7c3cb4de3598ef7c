/*
 * Drives one entity's movement toward or away from its current target on each behaviour-tree tick.
 * It tries these in order: a sideways step after being hit, a walk to a nearby collectable, a flee
 * to a navigable point when the target is too close, and then chasing or holding position within
 * skill range. Init caches half-angle sines and cosines so Run can build Y-axis rotation
 * quaternions without trig calls per tick. Flee destination, flee end time and target visibility
 * live in the shared AIMemory, while the raycast, dodge and aim timers live on the node itself.
 * Run returns true on every path.
 */
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.AI;

namespace AI
{
	public class Action_SimpleMove : BTNode<EntityBase>
	{
		/// <summary>
		/// Fraction of the current skill range inside which the entity flees, and 0 disables
		/// fleeing; with range 10 and rate 0.5 it flees once within 5.
		/// </summary>
		public float m_fleeRate = 0f;
		/// <summary>
		/// Seconds a flee episode lasts; it also scales the flee distance, never by less than one
		/// Speed multiple.
		/// </summary>
		public float m_fleeTime = 0f;
		//注:这是顺时针转动角度
		public double m_fleeAngle = 0;

		/// <summary>
		/// Enables the sideways step taken within 0.75 s of being hit.
		/// </summary>
		public bool m_bHitedMove = false;
		public double m_hitedMoveAngle = 0;

		/// <summary>
		/// Radius passed to Wander at most once per CONST_DODGE_INTERVAL while in range; 0 disables
		/// it.
		/// </summary>
		public float  m_dodgeradius = 0;
		/// <summary>
		/// Seconds between AIAimAt calls while in range; 0 disables aiming.
		/// </summary>
		public float  m_aimRate = 0;

		//预先计算 数值变化的固定的数值 减少运行时的sin计算
		private float QuaY_HitedMove;
		private float QuaW_HitedMove;
		/// <summary>
		/// One entry per flee attempt: entry i rotates by m_fleeAngle + 36*i degrees, so the 10
		/// attempts cover a full circle.
		/// </summary>
		private float[] QuaY_Flee;
		private float[] QuaW_Flee;
		private int m_fleeTryN = 10;

		private const float CONST_RAYCAST_INTERVAL = 1f;
		private const float CONST_DODGE_INTERVAL = 1f;//闪烁间隔

		/// <summary>
		/// Throttles compared against Time.time; starting at 0 lets the first tick act at once.
		/// </summary>
		private float m_nextRaycastTime = 0;
		private float m_nextDodgeTime = 0;
        private float m_nextAimTime = 0;
		
		public override void Init(object[] list)
		{
			m_fleeRate = (float)list[0];
			m_fleeTime = (float)list[1];
			m_fleeAngle = (double)list[2];
			m_bHitedMove = (bool)list[3];
			m_hitedMoveAngle = (double)list[4];
			m_dodgeradius = (float)list[5];
			m_aimRate = (float)list[6];

			// Angle * PI / 360 is half the angle in radians, so (0, sin, 0, cos) is a unit
			// quaternion turning about Y by the full angle; 90 gives about (0, 0.707, 0, 0.707).
			this.QuaY_HitedMove = (float)Math.Sin(m_hitedMoveAngle * Math.PI / 360);
			this.QuaW_HitedMove = (float)Math.Cos(m_hitedMoveAngle * Math.PI / 360);
			this.QuaY_Flee = new float[m_fleeTryN];
			this.QuaW_Flee = new float[m_fleeTryN];
			for (int i = 0; i != m_fleeTryN; i++)
			{
				this.QuaY_Flee[i] = (float)Math.Sin((m_fleeAngle + 36 * i) * Math.PI / 360);
				this.QuaW_Flee[i] = (float)Math.Cos((m_fleeAngle + 36 * i) * Math.PI / 360);
			}
		}
		
		public override bool Run(EntityBase obj)
		{
			// Entity type 41 under player movement control is left alone entirely.
			if(obj.entityType == 41 && obj.IsPlayerControlMove())
            {
				return true;
            }

			AIMemory aiInfo = obj.GetAIMemory();
			EntityBase target = aiInfo.GetCurTarget(0);
			//没锁定目标则返回
			if (null == target)
            {
				// Without a target, only the main role moves, using its own navigation
				// destination.
				if(obj == EntityMainRole.Instance)
                {
					EntityMainRole.Instance.MoveToNavPos();
				}
				return true;
			}
			
			Vector3 curDir = target.position - obj.position;
			// Flattened to the XZ plane; if the entity stands exactly on the target, a fixed
			// backward vector is used instead so the rotations below still have a direction.
			curDir.y = 0;
			if(curDir == Vector3.zero)
            {
				curDir = Vector3.back * 3;
			}
			
			Quaternion quat = new Quaternion();
			float curTime = Time.time;

			//被击退
			if (curTime >= aiInfo.fleeEndTime && m_bHitedMove
				&& curTime <= aiInfo.lastHitedTime + 0.75f)
			{
				// Clearing lastHitedTime makes the step fire at most once per hit.
				aiInfo.lastHitedTime = 0;

                // Range(1, 10000) yields 1..9999. With times 5000, values up to 2500 step by
                // +angle, 2501..5000 step by -angle, and the rest fall through. For type 41 every
                // roll steps, with 5000 as the split.
                int rand = UnityEngine.Random.Range(1, 10000);
                int times = 5000;
                if(obj.entityType == 41)
                {
                    times = 10000;
                }
                if (rand <= times)
                {
                    if (rand <= times * 0.5f)
                    {
                        quat.Set(0, QuaY_HitedMove, 0, QuaW_HitedMove);
                    }
                    else
                    {
                        quat.Set(0, -1 * QuaY_HitedMove, 0, QuaW_HitedMove);
                    }
                    // Moves half the distance to the target along the rotated direction; the tick
                    // ends even if the point is off the navmesh.
                    Vector3 dir = quat * curDir / 2f;
                    Vector3 moveTo = dir + obj.position;
                    if (UtilsExtends.IsPosAvailable(moveTo, out moveTo, obj.navMeshAreaMask))
                    {
                        obj.MoveTo(moveTo);
                    }
                    return true;
                }
			}
			
			EntityBase collectNpc = aiInfo.GetClosestCollect(6f, 1);
			// Only at full HP, only within 6 units, and never toward ProtoId 104.
			if (collectNpc != null && collectNpc.ProtoId != 104 && obj.IsFullHp)
			{
				obj.MoveTo(collectNpc.position);
				return true;
			}
			
			//下面是有锁定目标时的AI
			float dis = obj.GetShootingDisToTarget(target);
			
			//闪烁逻辑 (仅远程)
			if (m_fleeRate > 0 && dis <= aiInfo.curSkillRange * m_fleeRate)
			{
				aiInfo.canSeeTarget = true;
				
				//如果fleeToPos不为零说明 此时已经有逃跑目的地点了
				bool processFlee = true;
				// Vector3.zero marks "no destination". While more than 0.5 from an existing
				// destination the entity keeps walking there. On arrival it either ends the
				// episode, if time is up, or picks a new point.
				if (aiInfo.fleeToPos != Vector3.zero)
				{
					float toTeleportDis = Vector3.Distance(obj.position, aiInfo.fleeToPos);
					if (toTeleportDis > 0.5f)
					{
						obj.MoveTo(aiInfo.fleeToPos);
						return true;
					}
					else
					{
						aiInfo.fleeToPos = Vector3.zero;
						if (curTime >= aiInfo.fleeEndTime)
						{
							//时间到了
							aiInfo.fleeEndTime = 0;
							processFlee = false;
						}
						else
						{
							processFlee = true;
						}
					}
				}
				
				if (processFlee)
				{
					Vector3 moveToPos = Vector3.zero;
					NavMeshPath tempPath = new NavMeshPath();
					// Flee distance = Speed * max(1, m_fleeTime) * 0.6; Speed 5 and fleeTime 2
					// give 6 units.
					float curFleeSpeed = obj.Speed * Math.Max(1, m_fleeTime) * 0.6f;
					
					int ranValue = UnityEngine.Random.Range(1, 10000);
					// A random sign mirrors all attempts to the other rotation direction about
					// half the time.
					int symbol = ranValue <= 5000 ? 1 : -1;
					
					for (int i = 0; i != m_fleeTryN; i++)
					{
						quat.Set(0, symbol * QuaY_Flee[i], 0, QuaW_Flee[i]);
						Vector3 tempDir = (quat * curDir).normalized;
						
						moveToPos = tempDir * curFleeSpeed + obj.position;
						// A second probe one unit farther must also resolve on the navmesh before
						// the point is accepted.
						Vector3 tempPos = tempDir * (curFleeSpeed + 1) + obj.position;
						//寻路检测
						if (UtilsExtends.IsPosAvailable(moveToPos, out moveToPos, obj.navMeshAreaMask) &&
							UtilsExtends.IsPosAvailable(tempPos, out tempPos, obj.navMeshAreaMask))
						{
							break;
						}
						else if (i + 1 >= m_fleeTryN)
						{
							//最后的尝试也没能寻路 直接去怪身后
							moveToPos = target.position;
						}
					}
					
					aiInfo.fleeToPos = moveToPos;
					obj.MoveTo(moveToPos);
					// fleeEndTime is set only when an episode starts, so later re-picks do not
					// extend the deadline.
					if(m_fleeTime > 0 && aiInfo.fleeEndTime == 0)
                    {
						aiInfo.fleeEndTime = curTime + m_fleeTime;
					}
					return true;
				}
			}
			
			// Reached when not fleeing or when a flee has just ended; clearing the flee state lets
			// the next close approach start fresh.
			aiInfo.fleeToPos = Vector3.zero;
			aiInfo.fleeEndTime = 0;
			
			if (dis > aiInfo.curSkillRange)
			{
				// A skill range of 0 leaves the entity idle when out of range.
				if(aiInfo.curSkillRange > 0)
                {
					if(obj == EntityMainRole.Instance)
					{
						//注意此时需要强制挂机的寻路走直线
						obj.Pursuit(target);
					}
					else
                    {
						// Rolls 1..1800 (about 18%) intercept at a forecast position, 1801..8250
						// (about 64%) pursue, and the rest (about 17%) stand still. A zero
						// forecast falls back to the target position, and a forecast equal to the
						// target position issues no move.
						int ranValue = UnityEngine.Random.Range(1, 10000);
						if (ranValue <= 8250)
						{
							if (ranValue <= 1800)
							{
								//正经挂机之类清理 集中 推进走 不动垫墙逼迫吃好多伤  和排轮流上 围殴
								//我的ai在强制追击的时候 同阵营的其他人会进入截击预测 导致本人随机站立 误伤自己
								Vector3 moveTo = target.GetForcastPos(obj);
								if (moveTo == Vector3.zero)
								{
									obj.MoveTo(target.position);
								}
								else if (moveTo != target.position)
								{
									obj.MoveTo(moveTo);
								}
							}
							else
							{
								obj.Pursuit(target);
							}
						}
						else
						{
							//静止
							//走位 毫无防备下遭遇 攻击等等  多数正经玩家会装发呆放意识
							obj.MoveStop(true);
						}
					}
				}
			}
			//寻路到攻击距离之后 还是射线不到 shootingDis和Atktype取同一个角色身上的值
			else
			{
				//需要射线检测
				if (curTime >= m_nextRaycastTime)
				{
					// Raycasts at most once per second; between casts the cached canSeeTarget
					// decides.
					m_nextRaycastTime = curTime + CONST_RAYCAST_INTERVAL;
					Vector3 hitPoint;
					bool result = obj.CanSee(target.position, out hitPoint);
					if (result == false)//有遮挡? 无法击中?
					{
						//不能拿射线的位置当目标点 会使得角色一直移动
						aiInfo.canSeeTarget = false;
						
						obj.Pursuit(target, true);
						return true;
					}
					aiInfo.canSeeTarget = true;
				}
				
				// When the target was last unseen, half the ticks pursue with the second argument
				// true and skip dodge and aim.
				if (aiInfo.canSeeTarget == false && UnityEngine.Random.Range(1, 10000) <= 5000)
				{
					obj.Pursuit(target, true);
					return true;
				}
				else
				{
					obj.Pursuit(target);
				}
				
				// Dodge and aim run only after the in-range pursuit above.
				if (m_dodgeradius > 0 && curTime >= m_nextDodgeTime)
				{
					m_nextDodgeTime = curTime + CONST_DODGE_INTERVAL;
					obj.Wander(m_dodgeradius);
				}
				
				//面向目标
				if (m_aimRate > 0 && curTime >= m_nextAimTime)
				{
					m_nextAimTime = curTime + m_aimRate;
					obj.AIAimAt(target, null);
				}
			}
			return true;
		}
	}
}
