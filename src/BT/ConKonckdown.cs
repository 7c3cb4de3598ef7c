/*
 * Behaviour-tree condition node whose tips text asks whether the unit has been knocked airborne or
 * knocked down. Its Init copies isTrue, readParams and paramsName and nothing more.
 */
using BT;

namespace BT {
    public class ConKonckdown : ConditionNode {

        public bool readParams = false;

        public string tips = "是否被击飞,击倒?";
        public string paramsName = string.Empty;

        public void ConKonckdownInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
