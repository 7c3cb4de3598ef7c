/*
 * Behaviour-tree condition node whose tips text asks whether a skill is waiting to be cast. It has
 * no numeric settings, and ConHaveSkillInit sets only isTrue, readParams and paramsName.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConHaveSkill : ConditionNode {

        public bool readParams = false;

        public string tips = "是否有待释放的技能?";
        public string paramsName = string.Empty;

        public void ConHaveSkillInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
