/*
 * Behaviour-tree condition node whose tips text asks whether the current facing matches the
 * summoner's facing. ConIsAwardFrdInit sets only isTrue, readParams and paramsName from its
 * arguments.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConIsAwardFrd : ConditionNode {

        public bool readParams = false;

        public string tips = "当前朝向是否朝向召唤者朝向?";
        public string paramsName = string.Empty;

        public void ConIsAwardFrdInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
