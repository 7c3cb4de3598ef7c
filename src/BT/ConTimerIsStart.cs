/*
 * Behaviour-tree condition node whose tips text asks whether a counter has started.
 * ConTimerIsStartInit stores an integer timerId, without checking it, along with isTrue,
 * readParams and paramsName.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConTimerIsStart : ConditionNode {

        public bool readParams = false;
        public int timerId;

        public string tips = "计数器是否开始?";
        public string paramsName = string.Empty;

        public void ConTimerIsStartInit(bool isTrue, bool readParams, string paramsName, int timerId) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
            this.timerId = timerId;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
