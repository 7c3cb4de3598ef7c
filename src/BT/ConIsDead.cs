/*
 * Behaviour-tree condition node whose tips text asks whether this unit is already dead. Its Init
 * copies isTrue, readParams and paramsName, and it has no other settings.
 */
using BT;

namespace BT {
    public class ConIsDead :ConditionNode {
        public bool readParams = false;

        public string tips = "是否已经死亡?";
        public string paramsName = string.Empty;

        public void ConIsDeadInit(bool isTrue, bool readParams, string paramsName){
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return false;
        }
    }
}
