/*
 * Casts the configured skills in order, each a set number of successful times, then waits that
 * skill's interval before the next, looping without end. m_status drives it: 0 waits for
 * m_nextTime and picks the next index cyclically, 1 casts until the repeat count is met, and 2
 * schedules the wait. With repeats [2, 1] and intervals [3, 5], it casts skill 0 twice, waits 3 s,
 * casts skill 1 once, waits 5 s, then repeats.
 */
using System.Collections.Generic;

using UnityEngine;

namespace AI
{
	public class Action_UseSkill_Sequence : BTNode<EntityBase>
	{
		public List<int> m_skillIdList;
		public List<int> m_skillLvList;
		public List<float> m_intervalList;
		public List<int> m_repeatNumList;
		public int m_moveStop;

		private int m_status;
		private float m_nextTime;
		private int m_count;
		/// <summary>
		/// Starts at -1 so the first advance selects index 0; m_nextTime starts at 0, so that pick
		/// happens on the first tick.
		/// </summary>
		private int m_skillIndex = -1;

		public override void Init(params object[] list)
		{
			this.m_skillIdList = (List<int>)list[0];
			this.m_skillLvList = (List<int>)list[1];
			this.m_intervalList = (List<float>)list[2];
			this.m_repeatNumList = (List<int>)list[3];
			this.m_moveStop = (int)list[4];
		}
		
		public override bool Run(EntityBase obj)
		{
			AIMemory aiInfo = obj.GetAIMemory();
			switch (this.m_status)
			{
				case 0:
					float curTime = Time.time;
					if (curTime >= this.m_nextTime)
					{
						this.m_status = 1;
						this.m_count = 0;
						//取下一个技能释放
						this.m_skillIndex = (m_skillIndex + 1) % m_skillIdList.Count;
						int skillId = m_skillIdList[m_skillIndex];
						int skillLv = m_skillLvList[m_skillIndex];
						aiInfo.SetCurSkill(skillId, skillLv);
					}
					break;
				case 1:
					// Failed casts are retried each tick without being counted.
					if (obj.AIUseSkill(this.m_moveStop == 1))
					{
						this.m_count += 1;
						if (this.m_count >= this.m_repeatNumList[m_skillIndex])
						{
							this.m_status = 2;
						}
					}
					break;
				case 2:
					this.m_nextTime = Time.time + m_intervalList[m_skillIndex];
					//注意顺序切换不应等待 所以切换到继续检测冷却时间的状态
					this.m_status = 0;
					break;
			}
			return true;
		}
		
		public override void On_Enter(EntityBase obj)
		{
			AIMemory aiInfo = obj.GetAIMemory();
			for (int i = 0; i != m_skillIdList.Count; i++)
			{
				int skillId = m_skillIdList[i];
				int skillLv = this.m_skillLvList[i];
				if (DataEntry.skillModel.GetSkillConfig(skillId, skillLv) != null)
				{
					aiInfo.availableSkillDic[skillId] = skillLv;
				}
			}
		}
	}
}
