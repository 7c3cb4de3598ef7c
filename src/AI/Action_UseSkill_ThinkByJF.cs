/*
 * Scores the skills that are off cooldown, have a config and reach the target, then casts the
 * lowest scorer, or the default skill if none qualify. Below an HP rate threshold, a second pair
 * of lists is used. Per-skill use counts persist in m_skillCount for the node's lifetime, so
 * repeated picks raise a skill's score and rotate the choices. On_Enter registers only the normal
 * lists in availableSkillDic.
 */
using System.Collections.Generic;

using UnityEngine;

namespace AI
{
    public class Action_UseSkill_ThinkByJF : BTNode<EntityBase>
	{
		public List<int> m_skillIdList;
		public List<int> m_skillLvList;
		public List<int> m_skillIdList_hp;
		public List<int> m_skillLvList_hp;

		public float m_hppercent;
		public bool m_bMoveStop;

		private List<int> m_calcSkillIdList;
		private List<int> m_calcSkillLvList;


		private Dictionary<int, int> m_skillCount;

		public override void Init(params object[] list)
		{
			this.m_skillIdList = (List<int>)list[0];
			this.m_skillLvList = (List<int>)list[1];
			this.m_skillIdList_hp = (List<int>)list[2];
			this.m_skillLvList_hp = (List<int>)list[3];
			this.m_hppercent = (float)list[4];
			this.m_bMoveStop = (bool)list[5];

			this.m_calcSkillIdList = new List<int>();
			this.m_calcSkillLvList = new List<int>();
			this.m_skillCount = new Dictionary<int, int>();
		}
		
		public override bool Run(EntityBase obj)
		{
			List<int> tmplist = this.m_skillIdList;
			List<int> tmplvlist = this.m_skillLvList;

			// Inclusive: an HpRate equal to m_hppercent already switches to the low-HP lists.
			if(obj.HpRate <= this.m_hppercent)
            {
				tmplist = this.m_skillIdList_hp;
				tmplvlist = this.m_skillLvList_hp;
			}

			AIMemory aiInfo = obj.GetAIMemory();
			EntityBase target = aiInfo.GetCurTarget(0);
			if(target == null)
            {
				return true;
            }
			float dis = obj.GetShootingDisToTarget(target);
			
			//筛选技能
			SkillVo skillVo = null;
			SkillModel skillModel = DataEntry.skillModel;

			// Upper bound so any real score wins; the strict < below keeps the earlier skill on
			// ties.
			float minCalcCode = 9999999f;
			int skillId = 0;
            int skillLv = 0;

            for (int i = 0; i != tmplist.Count; i++)
            {
				int tmpskillId = tmplist[i];
				int tmpskillLv = tmplvlist[i];
                if (obj.SkillCDCoolDown(tmpskillId))
                {
					//检测冷却
					skillVo = skillModel.GetSkillConfig(tmpskillId, tmpskillLv);
                    //找不到该技能继续遍历
                    if (skillVo == null)
                    {
						continue;
                    }

					//检查施法距离
					if (skillVo.range < dis)
					{
						continue;
					}

					//已使用次数 * 加权重系数
					int skillCount = 0;
					m_skillCount.TryGetValue(tmpskillId, out skillCount);
					float countCode = skillCount * 10f;
					//远害技能 * 加权重系数
					float nearCode = skillVo.nearFar == 1 ? -20f : 0;
					//基础冷却 * 加权修正

					float cdCode = skillVo.cd * 4f;
					// Score = uses*10 + (nearFar 1 ? -20 : 0) + cd*4. Skill A with cd 2, used
					// once, nearFar 0 scores 18; skill B with cd 5, unused, nearFar 1 scores 0, so
					// B is cast.
					float calCode = countCode + nearCode + cdCode;
					if (calCode < minCalcCode)
					{
						minCalcCode = calCode;
						skillId = tmpskillId;
						skillLv = tmpskillLv;
					}
				}
            }
			// A skillId of 0 means no candidate; the use count rises only for an actual pick.
			if(skillId > 0)
            {
				int tmpskillCount = 0;
				m_skillCount.TryGetValue(skillId, out tmpskillCount);
				m_skillCount[skillId] = tmpskillCount + 1;

				aiInfo.SetCurSkill(skillId, skillLv);
			}
			else
            {
				//如果没有满足条件的技能 使用默认攻击技能
				aiInfo.SetToDefaultSkill();
			}
			// Casts whatever was selected, including the default.
			obj.AIUseSkill(this.m_bMoveStop);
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
