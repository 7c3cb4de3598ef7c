/*
 * Buff leaf that makes one entity cast a skill on one or more targets. Target mode 3 gathers
 * mates, enemies or both within m_dis all around the entity from Who(2); any other mode targets
 * the single entity Who(m_towho). Run succeeds when at least one cast succeeds.
 */
using Engine;
using System.Collections.Generic;
using UnityEngine;

namespace Buff
{
    // 放技能
    public class Action_UseSkill : BTNode<BuffEventContext>
    {
        public int m_whouse;
        public int m_towho;
        public int m_skillId;
        public int m_skillLv;
        public int m_who;
        public float m_dis; 
        private float m_skillSpeed;
        private List<EntityBase> mates = new List<EntityBase>();
        private List<EntityBase> enemys = new List<EntityBase>();
        private List<EntityBase> victims = new List<EntityBase>();

        public Action_UseSkill()
        {
        }
        public override void Init(params object[] list)
        {
            m_whouse = (int)list[0];
            m_towho = (int)list[1];
            m_skillId = (int)list[2];
            m_skillLv = (int)list[3];
            m_who = (int)list[4];
            m_dis = (float)list[5];
            // Looked up once per node, from the skill id and level.
            m_skillSpeed = DataEntry.skillsModel.GetSkillSpeed(m_skillId, m_skillLv);
        }
        public override bool Run(BuffEventContext context)
        {
            EntityBase whouse = context.Who(m_whouse);
            if (m_towho == 3)
            {
                EntityBase handle = context.Who(2);
                handle.GetObjsInView(360,m_dis,out mates,out enemys);
                // Selector 1 keeps mates, 2 keeps enemies, and any other value takes both.
                if (m_who == 1)
                {
                    victims = mates;
                }
                else if (m_who == 2)
                {
                    victims = enemys;
                }
                else
                {
                    victims.AddRange(mates);
                    victims.AddRange(enemys);
                }
            }
            else
            {
                victims.Add(context.Who(m_towho));
            }
            bool useskill = false;
            for (int i = 0; i < victims.Count; i++)
            {
                // UseSkill sits before the OR, so every target gets a cast even after one has
                // succeeded.
                useskill = whouse.UseSkill(m_skillId, m_skillLv, whouse.camp, victims[i], null, null, null, 0)||useskill;
            }
            // The lists are emptied after each Run so targets do not carry over to the next one.
            mates.Clear();
            enemys.Clear();
            victims.Clear();
            return useskill;
        }

        public override void On_Quit(BuffEventContext context)
        {
        }
    }
}
