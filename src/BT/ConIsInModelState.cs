/*
 * Behaviour-tree condition node whose tips text asks whether the unit is currently in vehicle
 * state. Its Init copies isTrue, readParams and paramsName, and it has no other settings.
 */
using BT;

namespace BT {
    public class ConIsInModelState :ConditionNode{

        public bool readParams = false;

        public string tips = "当前是否处于载具状态?";
        public string paramsName = string.Empty;

        public void ConIsInModelStateInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
