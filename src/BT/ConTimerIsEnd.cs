/*
 * Behaviour-tree condition node whose tips text asks whether a counter has finished.
 * ConTimerIsEndInit stores the integer timerId and timeCount together with isTrue, readParams and
 * paramsName. Neither integer is range-checked, so negative values are kept as given.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConTimerIsEnd :ConditionNode {

        public bool readParams = false;
        public int timerId;
        public int timeCount;

        public string tips = "计数器是否结束?";
        public string paramsName = string.Empty;

        public void ConTimerIsEndInit(bool isTrue, bool readParams, string paramsName,int timerId,int timeCount) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.timerId = timerId;
            this.paramsName = paramsName;
            this.timeCount = timeCount;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
