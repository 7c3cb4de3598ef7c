/*
 * Behaviour-tree condition node whose tips text asks whether the base is under attack. It has no
 * numeric settings, and its Init sets only isTrue, readParams and paramsName from the arguments.
 */
using BT;

namespace BT {
    public class ConBaseBeAttack : ConditionNode {
        public bool readParams = false;

        public string tips = "基地是否受到袭击?";
        public string paramsName = string.Empty;

        public void ConBaseBeAttackInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
