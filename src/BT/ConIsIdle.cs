/*
 * Behaviour-tree condition node whose tips text asks whether the unit is in its idle check.
 * ConIsIdleInit copies isTrue, readParams and paramsName, and it has no other settings.
 */
using BT;

namespace BT {
    public class ConIsIdle : ConditionNode {

        public bool readParams = false;

        public string tips = "是否在发呆判断?";
        public string paramsName = string.Empty;

        public void ConIsIdleInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
