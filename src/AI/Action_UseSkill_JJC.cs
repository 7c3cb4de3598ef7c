/*
 * Runs a timed combo cycle as a four-state machine in m_staus. State 0 keeps default attacks until
 * the next skill is due, and state 1 casts the skill at m_nextSkillIndex with a 3 s give-up
 * window. State 2 keeps default attacks until the swap time, and state 3 pauses 1 s before
 * restarting from index 0. Skills come from AIMemory.GetSkillByIndex, so running out of indices
 * moves the cycle to state 2.
 */
using UnityEngine;

namespace AI
{
	public class Action_UseSkill_JJC : BTNode<EntityBase>
	{
		public float m_interval_skill;
		public float m_interval_swap;
		
		private int m_staus;
		private int m_nextSkillIndex;
		private float m_nextSkillTime;
		private float m_nextSwapTime;
		private float m_giveupTime;

		public override void Init(params object[] list)
		{
			int i = 0;
			this.m_interval_skill = (float)list[i++];
			this.m_interval_swap = (float)list[i++];
			// The first skill becomes due one skill interval after Init.
			this.m_nextSkillTime = Time.time + m_interval_skill;
		}
		
		public override bool Run(EntityBase obj)
		{
			float time = Time.time;
			AIMemory aiInfo = obj.GetAIMemory();
			switch(this.m_staus)
			{
				//准备技能
				case 0:
					if(time >= this.m_nextSkillTime)
					{
						this.m_staus = 1;
						this.m_giveupTime = time + 3;
					}
					else
					{
						aiInfo.SetToDefaultSkill();
						obj.AIUseSkill(false);
					}
					break;
				case 1:
					int skillId;
					int skillLv;
					// A successful cast advances the index. If another skill exists, the cycle
					// waits m_interval_skill; otherwise it enters the swap phase. A failure that
					// outlasts the 3 s window skips that skill.
					if (aiInfo.GetSkillByIndex(m_nextSkillIndex, out skillId, out skillLv, false))
					{
						aiInfo.SetCurSkill(skillId, skillLv);
						if (obj.AIUseSkill(false))
						{
							this.m_nextSkillIndex++;
							//如果没有下一个技能则进入换姿态
							if (aiInfo.GetSkillByIndex(m_nextSkillIndex, out skillId, out skillLv, false))
							{
								this.m_staus = 0;
								this.m_nextSkillTime = time + m_interval_skill;
							}
							else
							{
								this.m_staus = 2;
								this.m_nextSwapTime = time + m_interval_swap;
								//切换姿态的时候用默认攻击技能
								aiInfo.SetToDefaultSkill();
							}
						}
						else
						{
							//如果释放技能失败 超过一定时间放弃
							if (time >= this.m_giveupTime)
							{
								this.m_staus = 0;
								this.m_nextSkillIndex++;
								this.m_nextSkillTime = time + m_interval_skill;
							}
						}
					}
					else
					{
						//如果没有下一个技能则进入换姿态
						this.m_staus = 2;
						this.m_nextSwapTime = time + m_interval_swap;
						//切换姿态的时候用默认攻击技能
						aiInfo.SetToDefaultSkill();
					}

					break;
				case 2:
					if(time >= this.m_nextSwapTime)
					{
						// Entering the pause records the engage time in the shared memory.
						aiInfo.lastEngageTime = time;

						this.m_staus = 3;
						this.m_giveupTime = time + 1;
					}
					else
					{
						//继续默认攻击技能
						aiInfo.SetToDefaultSkill();
						obj.AIUseSkill(false);
					}
					break;
				case 3:
					if(time >= this.m_giveupTime)
					{
						this.m_staus = 0;
						this.m_nextSkillIndex = 0;
						this.m_nextSkillTime = time + m_interval_skill;
					}
					break;
			}
			return true;
		}

		public override void On_Enter(EntityBase obj)
		{
			
		}
	}
}
