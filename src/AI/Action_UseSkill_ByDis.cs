/*
 * Picks a skill by shooting distance to the current target and casts it. The three lists are
 * parallel, so entry i pairs an id, a level and a maximum distance. On_Enter registers every entry
 * whose config exists.
 */
using System.Collections.Generic;

using UnityEngine;

namespace AI
{
	public class Action_UseSkill_ByDis : BTNode<EntityBase>
	{
		public List<int> m_skillIdList;
		public List<int> m_skillLvList;
		public List<float> m_disList;
		public int m_moveStop;
		
		public override void Init(params object[] list)
		{
			this.m_skillIdList = (List<int>)list[0];
			this.m_skillLvList = (List<int>)list[1];
			this.m_disList = (List<float>)list[2];
			this.m_moveStop = (int)list[3];
		}
		
		public override bool Run(EntityBase obj)
		{
			AIMemory aiInfo = obj.GetAIMemory();
			EntityBase target = aiInfo.GetCurTarget(0);
			if(target != null)
			{
				float dis = obj.GetShootingDisToTarget(target);
				// The first entry whose threshold covers the distance wins, so order matters. With
				// distances [3, 8] and a distance of 5, the second skill is cast; beyond every
				// threshold nothing is cast.
				for(int i = 0; i != m_skillIdList.Count; i++)
				{
					if(dis <= this.m_disList[i])
					{
						int skillId = m_skillIdList[i];
						int skillLv = this.m_skillLvList[i];
						aiInfo.SetCurSkill(skillId, skillLv);
						// An m_moveStop of 1 asks AIUseSkill to stop movement.
						obj.AIUseSkill(this.m_moveStop == 1);
						break;
					}
				}
			}
			return true;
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
