/*
 * Lets AIMemory choose a skill and target, and tries to cast on every tick while a target exists.
 * Thinking runs at most once per m_skillFreq seconds. After a successful cast, the whole node
 * sleeps for the interval listed for the cast skill. Lists are parallel by index, and On_Enter
 * registers each configured skill that has a config.
 */
using System.Collections.Generic;

using UnityEngine;

namespace AI
{
	public class Action_UseSkill_Group : BTNode<EntityBase>
	{
		public List<int> m_skillIdList;
		public List<int> m_skillLvList;
		public List<float> m_intervalList;
		public int m_moveStop;
		public float m_skillFreq;
		public int m_skillingType;

		private float m_nextSkillTime = 0;
		private float m_nextActiveTime = 0;

		public override void Init(params object[] list)
		{
			this.m_skillIdList = (List<int>)list[0];
			this.m_skillLvList = (List<int>)list[1];
			this.m_intervalList = (List<float>)list[2];
			this.m_moveStop = (int)list[3];
			this.m_skillFreq = (float)list[4];
			this.m_skillingType = (int)list[5];
		}
		
		public override bool Run(EntityBase obj)
		{
			float time = Time.time;
			// Sleep gate that is set only after a successful cast.
			if(time < m_nextActiveTime)
            {
				return true;
            }

			AIMemory aiInfo = obj.GetAIMemory();
			EntityBase target = aiInfo.GetCurTarget(0);

			if(target != null)
            {
				if (time >= this.m_nextSkillTime)
				{
					this.m_nextSkillTime = time + this.m_skillFreq;
					// An m_skillingType of 0 passes true as the second argument.
					aiInfo.ThinkAboutSkillAndTarget(null, this.m_skillingType == 0);
				}
				// Only a successful cast starts the sleep; an interval of 2.5 for the cast skill
				// blocks Run for 2.5 s.
				if (obj.AIUseSkill(this.m_moveStop == 1))
				{
					//使用技能进入冷却
					m_nextActiveTime = time + GetInActiveTime(aiInfo.curSkillId);
				}
			}
			return true;
		}
		
		/// <summary>
		/// Finds the sleep for skillId by linear search; a skill missing from the list yields 0,
		/// meaning no sleep.
		/// </summary>
		private float GetInActiveTime(int skillId)
        {
			for(int i = 0; i != m_skillIdList.Count; i++)
            {
				if(skillId == this.m_skillIdList[i])
                {
					return this.m_intervalList[i];
				}
			}
			return 0;
		}
		
		public override void On_Enter(EntityBase obj)
		{
			AIMemory aiInfo = obj.GetAIMemory();
			for(int i = 0; i != m_skillIdList.Count; i++)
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
