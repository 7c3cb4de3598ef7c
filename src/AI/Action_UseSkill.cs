/*
 * Casts a skill each tick, chosen in one of three ways: AIMemory thinks it out, the remembered
 * skill is kept (falling back to the default) when the configured id is 0, or the configured id
 * and level are forced. On_Enter registers the configured skill in availableSkillDic when a config
 * exists for it.
 */
using UnityEngine;

namespace AI
{
	public class Action_UseSkill : BTNode<EntityBase>
	{
		public int m_skillId = 0;
		public int m_skillLv = 0;
		public bool m_bMoveStop = false;
		public bool m_bThink = false;

		public override void Init(object[] list)
		{
			this.m_skillId = (int)list[0];
			this.m_skillLv = (int)list[1];
			this.m_bMoveStop = (bool)list[2];
			this.m_bThink = (bool)list[3];
		}
		
		public override bool Run(EntityBase obj)
		{
			// Yields with true while IsPlayerSelfUsingSkill reports true.
			if(obj.IsPlayerSelfUsingSkill())
            {
				return true;
            }

			AIMemory aiInfo = obj.GetAIMemory();
			if(m_bThink)
            {
				aiInfo.ThinkAboutSkillAndTarget(null, true);
			}
			else if(this.m_skillId == 0)
            {
				//考虑记忆最后一次施放的技能
				if(aiInfo.curSkillId == 0)
                {
					//没有考虑出来 就取默认的技能
					aiInfo.SetToDefaultSkill();
				}
			}
			else
            {
				//选择本次释放的技能
				aiInfo.SetCurSkill(this.m_skillId, this.m_skillLv);
			}
			obj.AIUseSkill(m_bMoveStop);
			return true;
		}
		
		public override void On_Enter(EntityBase obj)
		{
			if(DataEntry.skillModel.GetSkillConfig(this.m_skillId, m_skillLv) == null)
            {
				return;
			}
			AIMemory aiInfo = obj.GetAIMemory();
			aiInfo.availableSkillDic[this.m_skillId] = this.m_skillLv;
		}
	}
}
