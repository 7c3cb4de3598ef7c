/*
 * Registers a skill as available when the node is entered, and makes it the current skill when Run
 * is called.
 */
namespace AI
{
    public class Action_SetSkill : BTNode<EntityBase>
    {
        public int m_skillId;
        public int m_skillLv;
        public int m_onlyonce;
        private int m_count;
        public override void Init(object[] list)
        {
            this.m_skillId = (int)list[0];
            this.m_skillLv = (int)list[1];
            this.m_onlyonce = (int)list[2];
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            // m_count belongs to the node and is never reset. With m_onlyonce nonzero the skill is
            // set on the first Run only; with 0 it is set on every Run.
            if (this.m_onlyonce == 0 || this.m_count < 1)
            {
                this.m_count++;
                aIMemory.SetCurSkill(this.m_skillId, this.m_skillLv);
            }
            return true;
        }
        /// <summary>
        /// The skill enters availableSkillDic only when DataEntry.skillModel has a config for that
        /// id and level. An existing entry for the id is overwritten with this level.
        /// </summary>
        public override void On_Enter(EntityBase obj)
        {
            SkillVo skillConfig = DataEntry.skillModel.GetSkillConfig(this.m_skillId, this.m_skillLv);
            if (skillConfig == null)
            {
                return;
            }
            AIMemory aIMemory = obj.GetAIMemory();
            aIMemory.availableSkillDic[this.m_skillId] = this.m_skillLv;
        }
    }
}
