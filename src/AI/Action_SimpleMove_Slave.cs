/*
 * Moves a follower relative to its master. With no target it holds a free formation slot. With a
 * target it either holds a battle formation slot or, while close enough to the master, chases and
 * shoots its own target. Follow turns formation distance and angle into a point through the master
 * and scales extra speed with the gap. Raycasts run at most once per second, and the result is
 * cached in AIMemory.canSeeTarget.
 */
using System;

using UnityEngine;

namespace AI
{
	public class Action_SimpleMove_Slave : BTNode<EntityBase>
	{
		public float m_free_moveFreq;
		public float m_free_followDis;
		public int m_free_followDisType;
		public float m_free_followAngle;

		public float m_battle_moveFreq;
		/// <summary>
		/// 1 selects the battle formation; any other value selects the stay-near-master-and-fight
		/// mode.
		/// </summary>
		public int m_battle_movetype;
		/// <summary>
		/// In the fight mode, the master distance at or beyond which the follower returns toward
		/// the master instead of fighting.
		/// </summary>
		public float m_battle_pursuitDis;
		public float m_battle_followDis;
		public int m_battle_followDisType;
		public float m_battle_followAngle;

		private const float CONST_RAYCAST_INTERVAL = 1f;
		
		private float m_nextRaycastTime = 0;

		private Quaternion rote_free;
		private Quaternion rote_battle;
		private Quaternion rote_zero;

		/// <summary>
		/// Reads ten values in a fixed order, so the list must match that order exactly.
		/// </summary>
		public override void Init(object[] list)
		{
			int index = 0;
			this.m_free_moveFreq = (float)list[index++];
			this.m_free_followDis = (float)list[index++];
			this.m_free_followDisType = (int)list[index++];
			this.m_free_followAngle = (float)list[index++];

			this.m_battle_moveFreq = (float)list[index++];
			this.m_battle_movetype = (int)list[index++];
			this.m_battle_pursuitDis = (float)list[index++];
			this.m_battle_followDis = (float)list[index++];
			this.m_battle_followDisType = (int)list[index++];
			this.m_battle_followAngle = (float)list[index++];

			rote_free = Quaternion.Euler(0, m_free_followAngle, 0);
			rote_battle = Quaternion.Euler(0, m_battle_followAngle, 0);
			rote_zero = new Quaternion(0, 0, 0, 1);
		}

		/// <summary>
		/// Moves only when at least 0.3 from the slot, and sets extra speed in tiers of the XZ gap:
		/// 4 or more adds 2x Speed, 1.5 or more adds 1x, above 0.65 adds 0.5x, otherwise 0. A gap
		/// of 2 moves with extra speed equal to Speed.
		/// </summary>
		private void Follow(EntityBase master, EntityBase slave, float followDis, int followDisType, Quaternion rote, float angle)
		{
			Vector3 forcastPoint = master.GetFormatPos(slave, angle, followDis, true);
			float curDis = UtilsExtends.DistanceOnXZ(slave.position, forcastPoint);
			if (curDis >= 0.3f)
			{
				slave.MoveTo(forcastPoint);
			}
			if (curDis >= 4)
			{
				slave.SetExtraSpeed(slave.Speed * 2);
			}
			else if (curDis >= 1.5f)
			{
				slave.SetExtraSpeed(slave.Speed);
			}
			else if (curDis > 0.65f)
			{
				slave.SetExtraSpeed(slave.Speed * 0.5f);
			}
			else
			{
				slave.SetExtraSpeed(0);
			}
		}
		
		public override bool Run(EntityBase obj)
		{
			// Movement is skipped entirely during a skill cast.
			if(obj.SkillCtrl.isUsingSkill())
            {
				return true;
            }
			//和主人的距离不能太大
			AIMemory aiInfo = obj.GetAIMemory();
			EntityBase master = aiInfo.master;
			if(master == null)
            {
				return true;
            }

			EntityBase target = aiInfo.GetCurTarget(0);
			//没锁定目标则返回
			if (null == target)
			{
				Follow(master, obj, this.m_free_followDis, this.m_free_followDisType, rote_free, m_free_followAngle);
				// Aims at the master's slot-0 target rather than this follower's own.
				obj.AIAimAt(master.GetAIMemory().GetCurTarget(0), null);
				return true;
			}
			else
            {
				if(this.m_battle_movetype == 1)
                {
					//跟随到战斗队形位置去
					Follow(master, obj, this.m_battle_followDis, this.m_battle_followDisType, rote_battle, m_battle_followAngle);
					//转向主人的目标
					obj.AIAimAt(master.GetAIMemory().GetCurTarget(0), null);
					return true;
				}
				else
                {
					//跟随到主人身边
					float dis = Vector3.Distance(obj.position, master.position);
					if(dis >= m_battle_pursuitDis)
                    {
						// The distance check is in 3D, while Follow measures on XZ; the formation
						// point uses pursuitDis as its distance together with
						// m_battle_followAngle.
						Follow(master, obj, m_battle_pursuitDis, 1, rote_zero, m_battle_followAngle);
						return true;
                    }
					else
                    {
						//直接对自己的目标方向射线攻击
						float shootingDis = obj.GetShootingDisToTarget(target);
						if (shootingDis > aiInfo.curSkillRange)
						{
							obj.Pursuit(target);
							return true;
						}
						else
						{
							//需要射线检测
							float curTime = Time.time;
							// Raycasts at most once per second; between casts the cached
							// canSeeTarget decides.
							if (curTime >= m_nextRaycastTime)
							{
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
							
							// When the target is visible, the follower stops and aims rather than
							// moving.
							if (aiInfo.canSeeTarget == false && UnityEngine.Random.Range(1, 10000) <= 5000)
							{
								obj.Pursuit(target, true);
								return true;
							}
							else
							{
								//停住 等待目标可见
								obj.MoveStop(true);
								obj.AIAimAt(target, null);
							}
						}
					}
				}
			}
			return true;
		}
	}
}
