/*
 * Behaviour-tree condition node whose tips text asks whether the skill-cast interval has been met.
 * ConFulfilSkillTimeInit stores interval with isTrue, readParams and paramsName. Any float is
 * accepted, including zero or a negative value.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConFulfilSkillTime : ConditionNode {
        public bool readParams = false;
        public float interval;

        public string tips = "是否满足技能释放间隔?";
        public string paramsName = string.Empty;

        public void ConFulfilSkillTimeInit(bool isTrue, bool readParams, string paramsName, float interval) {

            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
            this.interval = interval;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
