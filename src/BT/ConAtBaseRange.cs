/*
 * Behaviour-tree condition node whose tips text asks whether the target is inside the base range.
 * ConAtBaseRangeInit copies its four arguments unchanged into isTrue, baseRange, readParams and
 * paramsName.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConAtBaseRange : ConditionNode {

        public bool readParams = false;
        public float baseRange;

        public string tips = "目标是否在基地范围内?";
        public string paramsName = string.Empty;

        public void ConAtBaseRangeInit(bool isTrue,bool readParams, string paramsName, float baseRange) {
            this.isTrue = isTrue;
            this.baseRange = baseRange;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
